/*
 * Pairs an availability record from the remote service with a nullable interval that the client
 * sets separately and that raises no notification.
 */
using System;
using MELTELIO.SCADA.RemoteCom.Service;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class Availability
    {
        public Availability(MELTELIO.SCADA.RemoteCom.Dto.Availability availability)
        {
            AvailabilityM = availability;
        }

        public MELTELIO.SCADA.RemoteCom.Dto.Availability AvailabilityM { get; }
        public System.Nullable<MELTELIO.SCADA.RemoteCom.Service.Intervals> Interval { get; set; }
    }
}
