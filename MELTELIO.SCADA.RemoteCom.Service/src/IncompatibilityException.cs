namespace MELTELIO.SCADA.RemoteCom.Service
{
    using System;

    /// <inheritdoc />
    /// <summary>
    /// Defines the custom exception type for an incompatibility
    /// </summary>
    public class IncompatibilityException : Exception
    {
        /// <inheritdoc />
        /// <summary>
        /// Initializes a new instance of the <see cref="IncompatibilityException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public IncompatibilityException(string message) : base(message)
        {
        }
    }
}
