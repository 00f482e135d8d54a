/*
 * Exception for an error reported by the server, carrying its ErrorCode alongside the message.
 * ServiceScada.RunActionAsync switches on that code to decide whether to close the connection and,
 * for CntMaxConnectionsReached, to wait before rethrowing.
 */
namespace MELTELIO.SCADA.RemoteCom.Service
{
    using System;

    using MELTELIO.SCADA.RemoteCom.Dto;

    /// <inheritdoc />
    /// <summary>
    /// Defines the custom exception type for an error on the service
    /// </summary>
    public class ServiceException : Exception
    {

        /// <inheritdoc />
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="errorCode">Error code from Server</param>
        public ServiceException(string message, ErrorCode errorCode) : base(message)
        {
            this.ErrorCode = errorCode;
        }

        /// <summary>
        /// Gets the error code
        /// </summary>
        /// <value>
        /// The error code.
        /// </value>
        public ErrorCode ErrorCode { get; private set; }
    }
}
