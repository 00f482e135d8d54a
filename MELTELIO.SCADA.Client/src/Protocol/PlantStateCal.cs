/*
 * Builds event-statistics requests for one plant state period and parses the replies into
 * per-plant, per-key counters. GetPayload sends no payload bytes: it chooses the ActionId from the
 * request type and puts the request's year and month into the Year and Month header fields.
 * SetPayload reads a fixed number of 22-byte records and merges them into EvtStats, a dictionary
 * keyed by plant id and then by key.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents an online communication object to get a plant state cal. <br />
    /// [From CFM r11620 2015-04-13]
    /// </summary>
    public class PlantStateCal : Com
    {
        /// <summary>
        /// Creates a new object.
        /// </summary>
        public PlantStateCal()
            : base("PSTCAL", 0xFF)
        {
            SugEntryCntPerBlock = (ushort)0xFFFF;
            ReqEvtStats = new ReqEvtStats();
            EvtStats = new Dictionary<ushort, Dictionary<ushort, EvtStat>>();
        }

        /// <summary>
        /// Gets or sets the plant state request.
        /// </summary>
        public ReqEvtStats ReqEvtStats { get; set; }

        /// <summary>
        /// Gets or sets the state cal.
        /// </summary>
        public Dictionary<ushort, Dictionary<ushort, EvtStat>> EvtStats { get; set; }

        /// <summary>
        /// Returns the payload.
        /// </summary>
        /// 
        /// <returns>the payload as an array of 8-bit unsigned integers</returns>
        protected override List<byte> GetPayload()
        {
            List<byte> payload = new List<byte>();
            // A type outside these four cases leaves ActionId unchanged, which is 0xFF on the
            // first call after construction.
            switch (ReqEvtStats.Type)
            {
                case ReqEvtStats.type.StatusMonth:
                    ActionId = 143;
                    break;
                case ReqEvtStats.type.StatusYear:
                    ActionId = 144;
                    break;
                case ReqEvtStats.type.InfoMonth:
                    ActionId = 145;
                    break;
                case ReqEvtStats.type.InfoYear:
                    ActionId = 146;
                    break;
            }
            // Only year and month are sent, so the day and time of ReqEvtStats.DateTime have no
            // effect on the request.
            Year = (ushort)ReqEvtStats.DateTime.Year;
            Month = (byte)ReqEvtStats.DateTime.Month;
            return payload;
        }

        /// <summary>
        /// Sets the payload.
        /// </summary>
        /// 
        /// <param name="payload">the payload as an array of 8-bit unsigned integers</param>
        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            int iOff = 0;
            // EvtStats is cleared at the start of each call, so after a block it holds only that
            // block's records.
            EvtStats.Clear();
            // Each record takes 22 bytes: 5 skipped, 2 plant id, 2 key, 1 flag, 4 count, 4
            // duration and 4 checksum. Three entries therefore read bytes 0 to 65, and a shorter
            // payload makes BitConverter or the indexer throw.
            for (uint bBlock = 0; bBlock < lNegEntryCntPerBlock; bBlock++)
            {
                iOff += 5;
                ushort wPlantId = System.BitConverter.ToUInt16(payload.ToArray(), iOff);
                iOff += 2;

                ushort wKey = System.BitConverter.ToUInt16(payload.ToArray(), iOff);
                iOff += 2;

                bool oIsFlag = (payload[iOff] != 0);
                iOff++;

                uint lCnt = System.BitConverter.ToUInt32(payload.ToArray(), iOff);
                iOff += 4;
                uint lDuration = System.BitConverter.ToUInt32(payload.ToArray(), iOff);
                iOff += 4;
                // Checksum.
                iOff += 4;

                EvtStat pEvtStat = null;
                Dictionary<ushort, EvtStat> pEvtStatsPerPlant = null;
                // Records for the same plant and key share one EvtStat, so a true-flag record and
                // a false-flag record fill different halves of the same object.
                if (EvtStats.ContainsKey(wPlantId))
                {
                    pEvtStatsPerPlant = EvtStats[wPlantId];
                }
                else
                {
                    pEvtStatsPerPlant = new Dictionary<ushort, EvtStat>();
                    EvtStats[wPlantId] = pEvtStatsPerPlant;
                }
                if (pEvtStatsPerPlant.ContainsKey(wKey))
                {
                    pEvtStat = pEvtStatsPerPlant[wKey];
                }
                else
                {
                    pEvtStat = new EvtStat();
                    pEvtStatsPerPlant[wKey] = pEvtStat;
                }
                // A later record with the same flag overwrites the earlier count and duration
                // instead of adding to them.
                if (oIsFlag)
                {
                    pEvtStat.lIsFlagTrueCnt = (int)lCnt;
                    pEvtStat.lIsFlagTrueDuration = lDuration;
                }
                else
                {
                    pEvtStat.lIsFlagFalseCnt = (int)lCnt;
                    pEvtStat.lIsFlagFalseDuration = lDuration;
                }
            }
        }
    }
}
