/*
 * Severity levels, from most severe (1) to most detailed (4).
 */
namespace MELTELIO.SCADA.Commons.LogWrapper
{
    public enum LogLevel
    {
        ERROR   = 1,
        WARNING = 2,
        INFO    = 3,
        VERBOSE = 4
    };
}
