namespace MELTELIO.SCADA.RemoteCom.Service
{
    using System.Diagnostics;

    /// <summary>
    /// Handler of the <see cref="Logger.LogEvent"/>.
    /// </summary>
    /// <param name="traceLevel">The trace level.</param>
    /// <param name="message">The message.</param>
    public delegate void LogEventHandler(TraceLevel traceLevel, string message);
}
