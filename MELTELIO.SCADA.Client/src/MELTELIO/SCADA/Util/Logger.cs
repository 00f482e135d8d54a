using MELTELIO.SCADA.Commons.LogWrapper;

namespace MELTELIO.SCADA.Util;

/// <summary>
/// The application's log: one <see cref="Commons.LogWrapper.LogWriter"/> that the application
/// sets at its start and every class writes to.
/// </summary>
public static class Logger
{
    public static LogWriter LogWriter { get; set; } = new LogWriter(typeof(Logger));
}
