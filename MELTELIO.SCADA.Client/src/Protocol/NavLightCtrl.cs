/*
 * Holds the illumination and visibility control masks with their averages; each error property
 * decodes its mask again on every read.
 */
namespace MELTELIO.SCADA.Client.Protocol
{
    public class NavLightCtrl
    {
        public NavLightCtrl()
        { }

        public byte BitMaskNavLightCtrlIllum { get; set; }
        public byte BitMaskNavLightCtrlVisibility { get; set; }
        public double IlluminationAvg { get; set; }
        public double VisibilityAvg { get; set; }
        public ErrorNavLightCtrl? ErrorNavLightCtrlIllum
        {
            get
            {
                return GetErrorNavLightCtrl(BitMaskNavLightCtrlIllum);
            }
        }
        public ErrorNavLightCtrl? ErrorNavLightCtrlVisibility
        {
            get
            {
                return GetErrorNavLightCtrl(BitMaskNavLightCtrlVisibility);
            }
        }

        public static ErrorNavLightCtrl? GetErrorNavLightCtrl(byte bBitMaskErrorNavLightCtrl)
        {
            ErrorNavLightCtrl? errorNavLightCtrl = null;
            // 0xFF yields null; any other value has its lowest bit cleared before the cast, so
            // 0x07 becomes 0x06.
            if (bBitMaskErrorNavLightCtrl != 0xFF)
            {
                errorNavLightCtrl = (ErrorNavLightCtrl)(byte)(bBitMaskErrorNavLightCtrl & 0xFE);
            }
            return errorNavLightCtrl;
        }
    }
}
