/*
 * Requests a control action on one plant by id and type: a CtrlValue, a 90-degree stop flag, a
 * force-stop flag, and an optional gradient stop and external stop.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class CtrlAction
    {
        public byte IdPlant { get; set; }

        public byte TypePlant { get; set; }

        public CtrlValue CtrlValue { get; set; }

        public bool Is90DegreeStop { get; set; }

        public bool? IsStopGradient { get; set; }

        public bool IsStopForce { get; set; }

        public StopExtern? StopExtern { get; set; }
    }
}
