/*
 * Byte mode codes held one at a time, though written in hex. The values 0x03, 0x0B to 0x0F and
 * 0x11 to 0x1E have no member, and DevPCtrl1 and DevPCtrl2 are decimal 31 and 32 (0x1F and 0x20).
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public enum ModusP : byte
    {
        PEqual100Percent        = 0x01,
        PCtrl                   = 0x02,
        P_F_CtrlType1           = 0x04,
        P_F_CtrlType2           = 0x05,
        P_F_CtrlType3           = 0x06,
        P_F_CtrlType3b          = 0x07,
        P_F_CtrlType4           = 0x08,
        P_F_CtrlType4_OL        = 0x09,
        P_F_CtrlType5           = 0x0A,
        P_OLC                   = 0x10,
        DevPCtrl1               = 31,
        DevPCtrl2               = 32,
    }
}
