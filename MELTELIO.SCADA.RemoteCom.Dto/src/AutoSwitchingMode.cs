/*
 * Byte-backed switching mode; Off is 0, so Active is 1 and Extern is 2.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public enum AutoSwitchingMode : byte
    {
        Off = 0,
        Active,
        Extern
    }
}
