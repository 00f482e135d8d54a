/*
 * Mode codes stored as a ushort and held one at a time. The hex-written codes run from 0x01 to
 * 0x14, with no member for 0x0A or 0x0B.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public enum ModusQ : ushort
    {
        VoltageCtrl                = 0x01,
        VCWithLDC                  = 0x02, 
        VDroopControl1_FromU       = 0x03, 
        VCAdditionalQ              = 0x04,
        QCtrl                      = 0x05,
        PhiCtrl                    = 0x06, 
        VDroopControl2_FromQ       = 0x07, 
        VDroopControl3_FromU       = 0x08,
        VCAutomaticQ               = 0x09,
        VoltageSubMode1            = 0x0C,
        VoltageLevelM              = 0x0D,
        Q_FromP_CurveCtrl          = 0x0E,
        PhiCtrl_OL                 = 0x0F,
        Q_OLC                      = 0x10,
        CosPhi_FromP_CurveCtrl     = 0x11,
        CosPhi_FromU_CurveCtrl     = 0x12,
        Q_FromU_CurveCtrl          = 0x13,
        Q_CtrlAnd_Q_FromU_Slope    = 0x14,

        /// <summary>
        /// These two are written in decimal, unlike the rest: 31 is 0x1F and 32 is 0x20, not 0x31
        /// and 0x32.
        /// </summary>
        DevQCtrl1                  = 31,
        DevQCtrl2                  = 32,
    }
}
