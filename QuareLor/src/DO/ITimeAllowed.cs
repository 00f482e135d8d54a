using System;
using System.Runtime.InteropServices.WindowsRuntime;
using QuareLor.BellatraInternal;

namespace QuareLor.DO
{
    /// <summary>
    /// Represents the data object that stores amount of time allowed for a software using.
    /// </summary>
    public interface ITimeAllowed : IDOIntPartialBase
    {
        /// <summary>
        /// Verifies the time allowed.
        /// </summary>
        /// <param name="value">The amount of time to compare.</param>
        void Verify(Int32 value);
        /// <summary>
        /// Verifies the time allowed by the user privilege password. This is primary used after the Login operation.
        /// </summary>
        /// <param name="value">The amount of time to compare.</param>
        /// <param name="password">The password, used to login to the specified partition.</param>
        [DefaultOverload]
        void Verify(Int32 value, [ReadOnlyArray]byte[] password);
        /// <summary>
        /// Verifies the time allowed by the user privilege password.
        /// </summary>
        /// <param name="value">The amount of time to compare.</param>
        /// <param name="password">The password, used to login to the specified partition. It will be truncated to 16 characters or 32 bytes length.</param>
        void Verify(Int32 value, string password);
    } // interface ITimeAllowed
} // namespace QuareLor.DO
