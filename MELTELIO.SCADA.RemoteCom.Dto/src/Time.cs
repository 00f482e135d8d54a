/*
 * Date and time parts down to minutes; each part is nullable, so any part can be left unset.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class Time
    {
        public ushort? Year { get; set; }
        public byte? Month { get; set; }
        public byte? Day { get; set; }
        public byte? Hour { get; set; }
        public byte? Minute { get; set; }
    }
}
