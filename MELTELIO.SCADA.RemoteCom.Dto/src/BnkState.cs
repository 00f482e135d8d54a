/*
 * Holds a timestamped status byte, an error byte and a text.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class BnkState : TimeBased
    {
        public byte Status { get; set; }

        public byte Error { get; set; }

        public string Text { get; set; }
    }
}
