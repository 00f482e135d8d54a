using System;

namespace MELTELIO.SCADA.Commons.Enum.ScadaServer
{
    /// <summary>
    /// Backed by uint. Any value other than 0 to 2 has no name here.
    /// </summary>
    public enum DaylightSavingSwitchMode : uint
    {
        Inactive = 0x00,               // Umschaltung inaktiv
        Active = 0x01,                 // Umschaltung aktiv
        External = 0x02                // Extern gesteuert
    }
}
