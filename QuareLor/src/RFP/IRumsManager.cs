using System;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using QuareLor.CBIOS;

namespace QuareLor.RFP
{
    /// <summary>
    /// Rems/Alis remote field programming operations manager.
    /// </summary>
    public interface IRumsManager
    {
        /// <summary>
        /// Check if there is a request for the specified project available in the remote update system.
        /// </summary>
        /// <param name="box">The box to use in the remote field programming operations.</param>
        /// <param name="projectGuid">The project GUID. Default value - "Default".</param>
        /// <returns>True if a request is available.</returns>
        Task<Boolean> IsGeneratedRequestAsync(ICryptobox box, String projectGuid);
        /// <summary>
        /// Send a request to the remote update system.
        /// </summary>
        /// <param name="box">The box to use in the remote field programming operations.</param>
        /// <param name="projectGuid">The project GUID. Default value - "Default".</param>
        /// <param name="description">The description of the request.</param>
        /// <returns>The request data.</returns>
        Task<Byte[]> ReceiveRequestAsync(ICryptobox box, String projectGuid, String description);
        /// <summary>
        /// Send or regenerate a request to the remote update system.
        /// </summary>
        /// <param name="box">The box to use in the remote field programming operations.</param>
        /// <param name="projectGuid">The project GUID. Default value - "Default".</param>
        /// <param name="flRegenerate">The value that determines if request should be regenerated.</param>
        /// <param name="description">The description of the request.</param>
        /// <returns>The request data.</returns>
        /// <exception cref="arguments">
        /// Raised if a request should be regenerated and <c>description</c> is empty or if the number of operations 
        /// in the request exceeds 256.
        /// </exception>        
        Task<Byte[]> ReceiveRequestAsync(ICryptobox box, String projectGuid, Boolean flRegenerate, String description);
        /// <summary>
        /// Executes the activation of the response from the remote update system.
        /// </summary>
        /// <param name="box">The box to use in the remote field programming operations.</param>
        /// <param name="projectGuid">The project GUID. Default value - "Default".</param>
        /// <param name="data">The request data.</param>
        /// <returns>Async operations.</returns>
        Task ExecuteActivationAsync(ICryptobox box, String projectGuid, [ReadOnlyArray]Byte[] data);
    } // interface IRumsManager
} // namespace QuareLor.RFP
