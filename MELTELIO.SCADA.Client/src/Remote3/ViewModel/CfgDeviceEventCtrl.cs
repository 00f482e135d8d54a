/*
 * Wraps a device event-control configuration and builds display text from its event sensor.
 */
namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class CfgDeviceEventCtrl
    {
        public CfgDeviceEventCtrl(MELTELIO.SCADA.RemoteCom.Dto.CfgDeviceEventCtrl cfgDeviceEventCtrl) 
        {
            CfgDeviceEventCtrlM = cfgDeviceEventCtrl;
        }

        public MELTELIO.SCADA.RemoteCom.Dto.CfgDeviceEventCtrl CfgDeviceEventCtrlM { get; }

        /// <summary>
        /// Joins the main and additional status with " : ", so a main value "A" and additional
        /// value "B" give "A : B"; it is rebuilt on each read.
        /// </summary>
        public string Status
        {
            get
            {
                return $"{CfgDeviceEventCtrlM.EventSensor.StatusMain} : {CfgDeviceEventCtrlM.EventSensor.StatusAdditional}";
            }
        }
        /// <summary>
        /// Built the same way as Status from the main and additional info fields.
        /// </summary>
        public string Info
        {
            get
            {
                return $"{CfgDeviceEventCtrlM.EventSensor.InfoMain} : {CfgDeviceEventCtrlM.EventSensor.InfoAdditional}";
            }
        }
    }
}
