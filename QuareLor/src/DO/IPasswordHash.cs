using QuareLor.BellatraInternal;
using System.Runtime.InteropServices.WindowsRuntime;

namespace QuareLor.DO
{
    /// <summary>
    /// Represents the data object that stores output of the hash function. Used for one-way password storing.
    /// </summary>
    public interface IPasswordHash : IDataObject
    {
        /// <summary>
        /// Sets the password in the smart box using the specified builtin password.
        /// </summary>
        /// <param name="value">The value to set.</param>
        void Set(string value);
        /// <summary>
        /// Sets the password in the smart box using the specified user privilege password. This is primary used after the Login operation.
        /// </summary>
        /// <param name="value">The value to set.</param>
        /// <param name="password">The password, used to login to the specified partition.</param>
        [BellatraInternal.DefaultOverload]
        void Set(string value, [ReadOnlyArray]byte[] password);
        /// <summary>
        /// Sets the password in the smart box using the specified user privilege password.
        /// </summary>
        /// <param name="value">The value to set.</param>
        /// <param name="password">The password, used to login to the specified partition. It will be truncated to 16 characters or 32 bytes length.</param>
        void Set(string value, string password);

        /// <summary>
        /// Verifies the specified value against the password in the smart box by the builtin password.
        /// </summary>
        /// <param name="value">The value to test.</param>
        /// <remarks>If specified value does not match the password in the smart box, the exception will be raised.</remarks>
        /// <exception cref="System.Runtime.InteropServices.COMException">The value to test does not match the password in the smart box.</exception>
        void Verify(string value);
        /// <summary>
        /// Verifies the specified value against the password in the smart box by the user privilege password. This is primary used after the Login operation.
        /// </summary>
        /// <param name="value">The value to test.</param>
        /// <param name="password">The password, used to login to the specified partition.</param>
        /// <remarks>If specified value does not match the password in the smart box, the exception will be raised.</remarks>
        /// <exception cref="System.Runtime.InteropServices.COMException">The value to test does not match the password in the smart box.</exception>
        [BellatraInternal.DefaultOverload]
        void Verify(string value, [ReadOnlyArray]byte[] password);
        /// <summary>
        /// Verifies the specified value against the password in the smart box by the user privilege password.
        /// </summary>
        /// <param name="value">The value to test.</param>
        /// <param name="password">The password, used to login to the specified partition. It will be truncated to 16 characters or 32 bytes length.</param>
        /// <remarks>If specified value does not match the password in the smart box, the exception will be raised.</remarks>
        /// <exception cref="System.Runtime.InteropServices.COMException">The value to test does not match the password in the smart box.</exception>
        void Verify(string value, string password);
    } // interface IPasswordHash
} // namespace QuareLor.DO
