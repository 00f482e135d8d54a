/*
 * Extends EventBase with optional service, user, short-term communication error, additional
 * information and log trigger fields, plus a measurement value.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class Event : EventBase
    {
        public bool? IsService { get; set; }

        public ushort? IdUser { get; set; }

        public bool? IsErrorCommunicationShortTerm { get; set; }

        public bool? IsAdditionalInformation { get; set; }

        public bool? IsTrigLogEvent { get; set; }

        public double MeasurementValue { get; set; }
    }
}
