using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// A power management time slot of an application group as shown and edited in the location view.
    /// </summary>
    public class PowerMgmtTimeSlot : Notify
    {
        public PowerMgmtTimeSlot(RemoteCom.Dto.PowerMgmtTimeSlot powerMgmtTimeSlot)
        {
            PowerMgmtTimeSlotM = powerMgmtTimeSlot;
        }

        public RemoteCom.Dto.PowerMgmtTimeSlot PowerMgmtTimeSlotM { get; }
    }
}
