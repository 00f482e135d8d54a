/*
 * Wraps a battery protection configuration record and shows its control status as text.
 */
using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class CfgBatProt
    {
        public CfgBatProt(MELTELIO.SCADA.RemoteCom.Dto.CfgBatProt cfgBatProt)
        {
            CfgBatProtModel = cfgBatProt;
        }

        public MELTELIO.SCADA.RemoteCom.Dto.CfgBatProt CfgBatProtModel { get; private set; }

        public string StatusCtrl
        {
            get
            {
                // Converted on every read, so the text always follows the current record value.
                return CfgBatProtModel.StatusCtrl.ToString();
            }
        }
    }
}
