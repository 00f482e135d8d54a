// RemoteControlPC
namespace MELTELIO.SCADA.Client.Protocol
{
    //only for farmctrl for base control values in EEUG < 1.07
    public class CtrlAction
    {
        /// <summary>
        /// Plain data holder; the nullable members allow a value to be left unset.
        /// </summary>
        public byte bPlantId { get; set; }
        public byte bPlantType { get; set; }
        public CtrlVal bCtrlVal { get; set; }
        public bool oIs90DegreeStop { get; set; }
        public bool? IsStopGradient { get; set; }
        public bool IsStopForce { get; set; }
        public StopExtern? StopExtern { get; set; }

        public CtrlAction() { }
    }
}
