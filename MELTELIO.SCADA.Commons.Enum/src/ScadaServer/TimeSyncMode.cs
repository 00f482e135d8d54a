using System;

namespace MELTELIO.SCADA.Commons.Enum.ScadaServer
{
    /// <summary>
    /// Backed by byte. A value outside 0 to 2 has no name here.
    /// </summary>
    public enum TimeSyncMode : byte
    {
        Scada = 0x00,        // Local time synchronisation 
        External = 0x01,     // External time synchronisation
        GPS = 0x02,          // External time synchronisation by GPS
    }
}
