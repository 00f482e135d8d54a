using System;
using System.Collections.Generic;
using System.Linq;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// BUSKOM statistics (180) entry.
    /// </summary>
    public class BusComStat : TimeBased
    {
        /// <summary>
        /// Index.
        /// </summary>
        public byte bIdx { get; set; }

        /// <summary>
        /// No. of counters per block.
        /// </summary>
        public byte bCounterCnt { get; set; }

        /// <summary>
        /// Plant id.
        /// Bit 4.7/4 Usage level; 1=WEA level / 2=SWE level 3=WP level.
        /// Bit 0.3/4 WEA/SWE ID   0=WEA 1=SWE 2=AWL.
        /// </summary>
        public byte bPlantId { get; set; }
        /// <summary>
        /// stat for number of busses without error
        /// </summary>
        public uint lNoErrorCnt { get; set; }
        /// <summary>
        /// lErrRecTime2Cnt
        /// </summary>
        public uint lErrRecTime2Cnt { get; set; }
        /// <summary>
        /// stat of counter for errors in receive buffer
        /// </summary>
        public uint lErrRecBufferCnt { get; set; }
        /// <summary>
        /// stat of counter for errors identified with wrong parity
        /// </summary>
        public uint lErrRecParityCnt { get; set; }
        /// <summary>
        /// stat of counter for errors identified through UARTs oveflow flag set
        /// </summary>
        public uint lErrRecOvCnt { get; set; }
        /// <summary>
        /// stat of counter for errors identified with defect frame
        /// </summary>
        public uint lErrRecFrameCnt { get; set; }
        /// <summary>
        /// stat of counter for time1 errors -> error response
        /// </summary>
        public uint lErrRecTime1Cnt { get; set; }
        /// <summary>
        /// check crc timout error
        /// </summary>
        public uint lErrRecTimeCrcCnt { get; set; }
        /// <summary>
        /// stat of counter for recieve errors
        /// </summary>
        public uint lErrRecCnt { get; set; }
        /// <summary>
        /// stat of counter for answers comming without request
        /// </summary>
        public uint lErrAnswerCnt { get; set; }
        /// <summary>
        /// stat of counter for telegrams with size differnces
        /// </summary>
        public uint lErrDatSizeCnt { get; set; }
        /// <summary>
        /// stat of send sended msc without wdt
        /// </summary>
        public double dCnt { get; set; }
        /// <summary>
        /// avarage useage
        /// </summary>
        public double dUseAvg { get; set; }
        /// <summary>
        /// min useage
        /// </summary>
        public double dUseMin { get; set; }
        /// <summary>
        /// max usage
        /// </summary>
        public double dUseMax { get; set; }
        /// <summary>
        /// averge resting time
        /// </summary>
        public double dRestAvg { get; set; }
        /// <summary>
        /// min resting time
        /// </summary>
        public double dRestMin { get; set; }
        /// <summary>
        /// max reesting time
        /// </summary>
        public double dRestMax { get; set; }

    }

    /// <summary>
    /// BUSKOM statistics (180) request.
    /// </summary>
    public class BusComStatOnline2 : Com
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="bPlantId">Id of filter.</param>
        public BusComStatOnline2( byte bPlantId )
            : base( "BUSKOM", 180 )
        {
            // Stored filter sent as the first payload byte on every request.
            PlantIdNew = bPlantId;            
            BusComStats = new List<BusComStat>();
        }

        /// <summary>
        /// See "Base.cs".
        /// </summary>
        /// <returns></returns>
        protected override List<byte> GetPayload()
        {
            // Only the low byte of the block index is sent, so indices above 255 wrap.
            return new List<byte> { PlantIdNew, (byte) ReqBlockIdx };
        }

        /// <summary>
        /// See "Base.cs".
        /// </summary>
        /// <param name="payload"></param>
        /// <returns></returns>
        protected override void SetPayload(List<byte> payload,
            uint lNegEntryCntPerBlock,
            ushort wNegDataCntPerEntry)
        {
            // Fixes the block count at 96 regardless of the server reply.
            BlockCnt = 96;
            // Each payload holds one entry: 9 header bytes, 11 counters of 4 bytes, 4 skipped
            // bytes, then 7 doubles, 113 bytes in all.
            int i = 0;
            
            BusComStats.Clear();
            BusComStat busComStat=new BusComStat();

            // idx
            busComStat.bIdx = payload[i];
            i += 1;
            // date time
            ushort wDatTimYear   = BitConverter.ToUInt16( payload.ToArray(), i );
            i += 2;
            byte bDatTimMonth    = payload[i];
            i += 1;
            byte bDatTimDay      = payload[i];
            i += 1;
            byte bDatTimHour     = payload[i];
            i += 1;
            byte bDatTimMinute   = payload[i];
            i += 1;
            busComStat.DateTime = ToValidDateTime( wDatTimYear, bDatTimMonth, bDatTimDay, bDatTimHour, bDatTimMinute, 0, 0 );
            // counter count per block on min
            busComStat.bCounterCnt = payload[i];
            i += 1;
            // plant id
            busComStat.bPlantId = payload[i];
            i += 1;

            // errors
            busComStat.lNoErrorCnt = BitConverter.ToUInt32( payload.ToArray(), i );
            i += 4;
            busComStat.lErrRecTime2Cnt = BitConverter.ToUInt32( payload.ToArray(), i );
            i += 4;
            busComStat.lErrRecBufferCnt = BitConverter.ToUInt32( payload.ToArray(), i );
            i += 4;
            busComStat.lErrRecParityCnt = BitConverter.ToUInt32( payload.ToArray(), i );
            i += 4;
            busComStat.lErrRecOvCnt = BitConverter.ToUInt32( payload.ToArray(), i );
            i += 4;
            busComStat.lErrRecFrameCnt = BitConverter.ToUInt32( payload.ToArray(), i );
            i += 4;
            busComStat.lErrRecTime1Cnt = BitConverter.ToUInt32( payload.ToArray(), i );
            i += 4;
            busComStat.lErrRecTimeCrcCnt = BitConverter.ToUInt32( payload.ToArray(), i );
            i += 4;
            busComStat.lErrRecCnt = BitConverter.ToUInt32( payload.ToArray(), i );
            i += 4;
            busComStat.lErrAnswerCnt = BitConverter.ToUInt32( payload.ToArray(), i );
            i += 4;
            busComStat.lErrDatSizeCnt = BitConverter.ToUInt32( payload.ToArray(), i );
            i += 4;
            // Four bytes with no mapped field are skipped to reach the doubles.
            i += 4;

            // send/use/rest dat
            busComStat.dCnt = BitConverter.ToDouble( payload.ToArray(), i );
            i += 8;
            // use
            busComStat.dUseAvg = BitConverter.ToDouble( payload.ToArray(), i );
            i += 8;
            busComStat.dUseMin = BitConverter.ToDouble( payload.ToArray(), i );
            i += 8;
            busComStat.dUseMax = BitConverter.ToDouble( payload.ToArray(), i );
            i += 8;
            // rest
            busComStat.dRestAvg = BitConverter.ToDouble( payload.ToArray(), i );
            i += 8;
            busComStat.dRestMin = BitConverter.ToDouble( payload.ToArray(), i );
            i += 8;
            busComStat.dRestMax = BitConverter.ToDouble( payload.ToArray(), i );

            // Entries whose date fields do not form a valid date are dropped, leaving the list
            // empty for that block.
            if (busComStat.DateTime.HasValue)
            {
                // add items if date is valid
                BusComStats.Add( busComStat );
            }            
        }
        
        /// <summary>
        /// Filter criterion.
        /// </summary>
        private byte PlantIdNew { get; set; }
        /// <summary>
        /// List of bus com stats.
        /// </summary>
        public List<BusComStat> BusComStats { get; set; }
    }
}
