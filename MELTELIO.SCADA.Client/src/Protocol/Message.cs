/*
 * One fault message as FaultMessageActive fills it; Evt is created at construction so parsers can
 * write into it directly.
 */
namespace MELTELIO.SCADA.Client.Protocol
{
    public class Message
    {
        public Message()
        {
            Evt = new Evt();
        }

        public Evt Evt { get; set; }
        public byte bPlantId { get; set; }
        public string Text { get; set; }
        public bool oIsTelephoneNumber1 { get; set; }
        public bool oIsTelephoneNumber2 { get; set; }
        public bool oIsTelephoneNumber3 { get; set; }
        public bool oIsActive { get; set; }
    }
}
