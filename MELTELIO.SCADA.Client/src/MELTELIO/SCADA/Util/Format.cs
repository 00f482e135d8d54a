using System;

namespace MELTELIO.SCADA.Util;

public static class Format
{
    /// <summary>
    /// Builds a text time span in the format HH:mm:ss from a value in seconds.
    /// </summary>
    public static string BuildTextTimeSpan(this double seconds)
    {
        // Example: 93784 seconds gives "26:03:04"; hours beyond 24 are kept instead of rolling
        // into days.
        var time = TimeSpan.FromSeconds(seconds);
        var hours = (uint)time.TotalHours;

        return (hours < 10 ? hours.ToString("00") : hours.ToString("N0"))
            + time.ToString(@"\:mm\:ss");
    }
}
