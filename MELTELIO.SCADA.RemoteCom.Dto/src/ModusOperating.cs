/*
 * Byte switch in which DpDtOff is 0 and DpDtOn takes the next value, 1.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public enum ModusOperating : byte
    {
        DpDtOff = 0,
        DpDtOn
    }
}
