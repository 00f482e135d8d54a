/*
 * Byte mode in which 0x00 is Scada, also the type's default, and 0x01 is Extern.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public enum TimeSyncMode : byte
    {
        Scada = 0x00,
        Extern = 0x01
    }
}
