/*
 * Pairs a received Event DTO, fixed at construction, with settable display fields for its status,
 * information text, timings and user authentication, which callers fill in after creating the
 * object.
 */
using MELTELIO.SCADA.RemoteCom.Dto;
using System;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class DeviceEvent
    {
        #region Properties

        public Event Event { get; }
        public string Status { get; set; }
        public string StatusText { get; set; }
        public Byte? StatusTimeKey { get; set; }
        public TimeSpan? StatusTimeSpan { get; set; }
        public string Information { get; set; }
        public string InformationText { get; set; }
        public TimeSpan? InformationTimeSpan { get; set; }
        public string UserAuthentication { get; set; }

        #endregion

        public DeviceEvent(MELTELIO.SCADA.RemoteCom.Dto.Event @event)
        {
            Event = @event;
        }
    }
}
