/*
 * Passes each remote update call straight to the CryptoboxManager of the given box, using the
 * project name "Default" when projectGuid is null, and returns that manager's Task unchanged. The
 * box must be a Cryptobox, or the cast throws InvalidCastException before any Task exists.
 */
using System;
using System.Threading.Tasks;
using QuareLor.CBIOS;

namespace QuareLor.RFP
{
    /// <summary>
    /// Forwards the remote update requests to the manager of the box; error codes of the server
    /// arrive as RumsException.
    /// </summary>
    internal class RumsManager : IRumsManager
    {
        private const String DefaultProject = "Default";

        public Task<Boolean> IsGeneratedRequestAsync(ICryptobox box, String projectGuid)
        {
            var c = (Cryptobox) box;
            return c.CryptoboxManager.RumsIsGeneratedRequest(c, projectGuid ?? DefaultProject);
        }

        public Task<Byte[]> ReceiveRequestAsync(ICryptobox box, String projectGuid, String description)
        {
            // The short overload never asks the server to regenerate the request.
            return ReceiveRequestAsync(box, projectGuid, false, description);
        }

        public Task<Byte[]> ReceiveRequestAsync(ICryptobox box, String projectGuid, Boolean flRegenerate, String description)
        {
            var c = (Cryptobox) box;
            return c.CryptoboxManager.RumsReceiveRequest(c, projectGuid ?? DefaultProject, flRegenerate, description);
        }

        public Task ExecuteActivationAsync(ICryptobox box, String projectGuid, Byte[] data)
        {
            var c = (Cryptobox) box;
            return c.CryptoboxManager.RumsExecuteActivation(c, projectGuid ?? DefaultProject, data);
        }
    }
}
