/*
 * Byte display codes: 1 to 5 are the basic forms, and 30 to 32 are the time-based ones.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public enum Presentation : byte
    {
        Decimal         = 1,
        Hexadecimal     = 2,
        Binary          = 3,
        Enum            = 4,
        CharCurve       = 5,
        MinuteOfDay     = 30,
        MinuteOfWeek    = 31,
        Date            = 32
    }
}
