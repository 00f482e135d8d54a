/*
 * Int values that are distinct bits 0x01 to 0x08, though no [Flags] attribute is declared.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public enum UpdateType
    {
        Parameter = 0x01,
        Software  = 0x02,
        Device    = 0x04,
        Hmi       = 0x08
    }
}
