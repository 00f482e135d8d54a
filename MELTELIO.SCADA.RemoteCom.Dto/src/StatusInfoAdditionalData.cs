/*
 * Event that carries an error byte, a leave flag, a value id and an array of nullable values.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class StatusInfoAdditionalData : Event
    {
        public byte Error { get; set; }
        public bool IsLeave { get; set; }
        public byte IdValue { get; set; }
        public double?[] Values { get; set; }
    }
}
