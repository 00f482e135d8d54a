/*
 * Encodes and decodes blocks of up to 255 BusItem reads and writes. GetPayload serialises the
 * block that starts at IdxBusIt and counts how many of its items are reads. SetPayload must follow
 * it, since it checks the reply against that count, stores scaled doubles into the read items,
 * then advances IdxBusIt or resets it.
 */
using System;
using System.Collections.Generic;
using System.Linq;                           
using System.Text;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class BusComDatNr : Com
    {
        public BusComDatNr() : base("BUSKOM", 1)
        {
            SugEntryCntPerBlock = new ushort(); 
            BusIts = new List<BusItem>();
        }
        protected override List<byte> GetPayload()
        {
            List<byte> payload = new List<byte>();
            // The block takes 255 items when at least 255 remain, otherwise Count % 255. With 300
            // items that gives 255, then 45 starting at index 255.
            byte bBusEntryCnt = BusIts.Count >= IdxBusIt + 255 ? (byte)255 : (byte)(BusIts.Count % 255);
            payload.Add(bBusEntryCnt);                                    
            for (byte b = 0; b < bBusEntryCnt; ++b)
            {
                payload.AddRange(BitConverter.GetBytes(BusIts[IdxBusIt + b].Key));
            }
            bReadValCntReq = 0;
            for (byte b = 0; b < bBusEntryCnt; ++b)
            {
                // A written item appends its 8-byte double after all the keys; a read item only
                // adds to the expected reply count.
                if (BusIts[IdxBusIt + b].oIsWriting)
                    payload.AddRange(BitConverter.GetBytes(BusIts[IdxBusIt + b].dValue));
                else
                    ++bReadValCntReq;
            }
            return payload;
        }
        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {            
            int idx = 0;
            byte bBusEntryCntAns = payload[idx]; ++idx;
            // On a count mismatch no value is stored, but the index still advances below.
            if (bReadValCntReq == bBusEntryCntAns)
            {
                byte bEntryCntPerBlock = BusIts.Count >= IdxBusIt + 255 ? (byte)255 : (byte)(BusIts.Count % 255);
                for (byte b = 0; b < bEntryCntPerBlock; ++b)
                {
                    if (!BusIts[IdxBusIt + b].oIsWriting)
                    {
                        // Reply doubles follow item order, one per read item, and each is
                        // multiplied by the item's dScale.
                        BusIts[IdxBusIt + b].dValue = BitConverter.ToDouble(payload.ToArray(), idx) * BusIts[IdxBusIt + b].dScale;
                        idx += 8;
                    }
                }
            }
            // 2. Block or more
            IdxBusIt = (ushort)(IdxBusIt + 255);
            // For 300 items, 300/255 = 1 asks for another block; on the next call 300/510 = 0
            // resets the index to 0.
            if (BusIts.Count / IdxBusIt > 0)
            {
                // Additional blocks to follow
                ++BlockCnt;
            }
            else
            {
                // All data received
                IdxBusIt = 0;
            }
        }
        public List<BusItem> BusIts { get; set; }
        public UInt16 IdxBusIt { get; private set; }
        private byte bReadValCntReq { get; set; }
    }
    public class BusItem : DatPair
    {
        public BusItem()
        {
            // The default scale of 1.0 stores read values unchanged.
            dScale = 1.0;
        }
        public BusItem(string sName)
        {
            Name = sName;
            dScale = 1.0;
        }
        public bool oIsWriting { get; set; }
        public double dValue { get; set; }
        public double dScale { get; set; }
    }
}
