/*
 * Event data carrying an event type and a numeric id, both settable.
 */
using System;

namespace QuareLor.CBIOS
{
    public sealed class CryptoboxEventInfo : EventArgs
    {
        public CryptoboxEventType type { set; get; }
        public int id { set; get; }
    }
}
