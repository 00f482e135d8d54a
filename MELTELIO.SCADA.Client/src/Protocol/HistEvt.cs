/*
 * Event with extra fields: an additional-information flag, a trigger-log flag and a measured
 * value.
 */
namespace MELTELIO.SCADA.Client.Protocol
{
    public class HistEvt : Evt
    {
        public HistEvt()
        {
        }

        public bool IsAdditionalInformation { get; set; }
        public bool oIsTrigLogEvt { get; set; }
        public double dMeasuredValue { get; set; }
    }
}
