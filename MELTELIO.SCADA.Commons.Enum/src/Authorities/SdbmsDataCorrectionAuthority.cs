/*
 * Byte-wide flag set of data-correction rights; BasicAccess and FileAdmin combine by OR.
 */
using System;

namespace MELTELIO.SCADA.Commons.Enum.Authorities
{
    [Flags]
    public enum SdbmsDataCorrectionAuthority : byte
    {
        BasicAccess = 0x0001,
        FileAdmin = 0x0002
    }
}
