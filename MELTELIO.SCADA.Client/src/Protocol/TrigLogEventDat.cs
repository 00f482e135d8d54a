/*
 * Fetches trigger-log sample data one block per exchange. GetPayload sends the requested block
 * index. SetPayload either fills Samples with that block or rolls the block indices back so the
 * same block is requested again. TrigLogEvt must be assigned before a block with samples arrives:
 * the constructor leaves it null, and the parse loop reads its counts. lIdxTotalEntry keeps
 * growing across blocks, and parsing stops once every sample of the event has been read.
 */
using System.Collections.Generic;
using System.Linq;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class TrigLogEventDat : Com
    {
        private enum readState : byte { Read = 0x00, Ready = 0x01, Wait = 0x02 };
        public TrigLogEvt TrigLogEvt { get; set; }
        public List<SampleChannel> Samples;
        public uint lIdxTotalEntry { get; set; }
        private const byte bCNT_BYTES_TRIG_LOG_NO_SAMPLES = 1;

        public TrigLogEventDat() : base("TRIGLOG", 163)
        {
            Samples = new List<SampleChannel>();
        }

        protected override System.Collections.Generic.List<byte> GetPayload()
        {
            List<byte> payload = new List<byte>();
            // Sent as two bytes; ReqBlockIdx is truncated to ushort.
            payload.AddRange(System.BitConverter.GetBytes((ushort)ReqBlockIdx));
            return payload;
        }

        protected override void SetPayload(System.Collections.Generic.List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            int iDataIdx = 0;
            ushort wBlockReceivedIdx;
            uint lCntChReceived;
            ushort wCntBytesPayload;
            SampleChannel oSample;
            ushort wCntBytesSample;

            Samples.Clear();
            // A one-byte reply carries only a state. Wait rolls back, so e.g. CfmBlockIdx 5
            // becomes 4 and ReqBlockIdx becomes 5; any other state throws.
            if (payload.Count == bCNT_BYTES_TRIG_LOG_NO_SAMPLES)
            {
                if (payload[iDataIdx] == (byte)readState.Wait)
                {
                    CfmBlockIdx--;
                    ReqBlockIdx = CfmBlockIdx + 1;
                }
                else 
                {
                    throw new CfmDataException("The trigger logger event data state is invalid.");
                }
                return;
            }
            wBlockReceivedIdx = System.BitConverter.ToUInt16(payload.ToArray(), iDataIdx);
            iDataIdx += 2;
            // A reply for a different block is dropped, and the same rollback is applied.
            if (wBlockReceivedIdx != CfmBlockIdx)
            {
                CfmBlockIdx--;
                ReqBlockIdx = CfmBlockIdx + 1;
                return;
            }
            lCntChReceived = System.BitConverter.ToUInt16(payload.ToArray(), iDataIdx);
            iDataIdx += 2;
            // BlockCnt grows by at most one per reply, up to the received count.
            if (BlockCnt < lCntChReceived) 
                BlockCnt++;
            wCntBytesPayload = 0;
            // The bound counts bytes, two per index and two per channel. E.g. 3 channels and 100
            // samples give (3+1)·2·100 = 800, that is 100 samples of 8 bytes each. The block limit
            // is checked only before each sample.
            while ((wCntBytesPayload < TrigLogEvt.wNegEntryCntPerBlock) && 
                   (lIdxTotalEntry < (TrigLogEvt.bChannelCnt + 1) * 2 * TrigLogEvt.wSampleCnt ))
            {
                oSample = new SampleChannel();
                oSample.sIdx = System.BitConverter.ToInt16(payload.ToArray(), iDataIdx);
                iDataIdx += 2;
                wCntBytesPayload += 2;
                lIdxTotalEntry += 2;
                for(byte bCntChannel = 0; bCntChannel < TrigLogEvt.bChannelCnt; bCntChannel++)
                {
                    // Read as an unsigned 16-bit value and stored as a double.
                    uint wChannelVal = System.BitConverter.ToUInt16(payload.ToArray(), iDataIdx);
                    iDataIdx += 2;
                    oSample.ChannelVals.Add(wChannelVal);
                    wCntBytesPayload += 2;
                    lIdxTotalEntry += 2;
                }
                Samples.Add(oSample);
            }
        }
    }
}
