/*
 * These are the parameters TrigLogEventInfo sends, and its reply must echo DateTime and PlantId.
 */
using System;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class ReqTrigLogEvt
    {
        public byte PlantId { get; set; }

        public DateTime? DateTime { get; set; }

        public ushort SugEntryCntPerBlock { get; set; }
    }
}
