/*
 * Plain user levels, not flags: Service0 is 0x07, equal to Supervisor1|Supervisor2|Developer, so
 * compare whole values rather than test bits.
 */
using System;

namespace MELTELIO.SCADA.Commons.Enum.Authorities
{
    public enum ScadaUserLevel
    {
        Supervisor1 = 0x01,
        Supervisor2 = 0x02,
        Developer = 0x04,
        Service0 = 0x07,
        Service1 = 0x08,
        Service2 = 0x10,
        Customer1 = 0x20,
        Customer2 = 0x40,
        Customer3 = 0x80,
        Undefined = 0xFF
    }
}
