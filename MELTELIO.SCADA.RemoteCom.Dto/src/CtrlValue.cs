/*
 * Byte-backed control value in which Start is 0, Stop is 1 and QuickStart is 2.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public enum CtrlValue : byte
    {
        Start,
        Stop,
        QuickStart
    }
}
