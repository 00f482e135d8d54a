using System;

namespace MELTELIO.SCADA.Commons.Enum.ScadaServer
{
    /// <summary>
    /// Only 0 and 1 describe a clock state. The high values 0xFE and 0xFF are markers for no data.
    /// </summary>
    public enum DaylightSavingStatus : byte
    {
        StandardTime = 0x00,           // Normal time
        DaylightSavingTime = 0x01,     // Daylight saving time
        Uninitialised = 0xFE,          // Uninitialised
        Inactive = 0xFF                // Inactive
    }
}
