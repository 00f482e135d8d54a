/*
 * Holds the event description filled by TrigLogEventInfo. TrigLogEventDat reads bChannelCnt,
 * wSampleCnt and wNegEntryCntPerBlock from it to bound sample parsing. ChannelKeys starts empty.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class TrigLogEvt
    {
        public byte bAddress { get; set; }
        public List<ushort> ChannelKeys { get; set; }
        public ushort wSampleRate { get; set; }
        public ushort wSampleCnt { get; set; }
        public uint lFileIdx { get; set; }
        public byte bChannelCnt { get; set; }
        public byte bPlantCode { get; set; }
        public ushort wNegEntryCntPerBlock { get; set; }
        public ushort wBlockCnt { get; set; }

        public TrigLogEvt()
        {
            ChannelKeys = new List<ushort>();
        }
    }
}
