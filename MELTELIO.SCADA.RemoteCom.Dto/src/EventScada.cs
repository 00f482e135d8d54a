/*
 * Holds an EventBase with an unsigned index and an active flag.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class EventScada : EventBase
    {
        public uint Index { get; set; }

        public bool IsActive { get; set; }
    }
}
