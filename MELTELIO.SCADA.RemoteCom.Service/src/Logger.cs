/*
 * Forwards every log call to the handlers subscribed to the static LogEvent. The class writes
 * nothing itself, and with no subscriber a call does nothing.
 */
namespace MELTELIO.SCADA.RemoteCom.Service
{
    using System.Diagnostics;

    /// <summary>
    /// Static service logger
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Occurs when [log event].
        /// </summary>
        public static event LogEventHandler LogEvent;

        /// <summary>
        /// Logs the specified trace level.
        /// </summary>
        /// <param name="traceLevel">The trace level.</param>
        /// <param name="message">The message.</param>
        public static void Log(TraceLevel traceLevel, string message)
        {
            LogEvent?.Invoke(traceLevel, message);
        }
    }
}
