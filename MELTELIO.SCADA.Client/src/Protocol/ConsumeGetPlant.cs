// RemoteControlPC
using System;
using System.Collections.Generic;
namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Command ID=175: GET_PLANT
    /// request only
    /// This command issues information about the requested plant. Please note, that the Remote gets
    /// the operation plant information mainly from its power consumer itself as well as from another
    /// Remote (i.e. SPLM_ReceivePlantInfo), in other words, the Remote by itself does not try to update the plant
    /// information. For that reason, there is no error handling at plant level implemented.
    /// These operation values shall give the SCADA the possibility to compare the set with the
    /// operation values.
    /// </summary>
    public class ConsumeGetPlant : Com
    {
        public ConsumeGetPlant() : base("CONSUME", bActionId: 175)
        {
        }
        /// <summary>
        /// Null until a response is parsed; each response creates a new instance.
        /// </summary>
        public PlantPowerMgmt PlantPowerMgmt { get; private set; }
        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            // Fixed layout of 63 bytes; a shorter payload throws. Multi-byte values are decoded in
            // host byte order.
            int iIndex = 0;

            PlantPowerMgmt = new PlantPowerMgmt();
            PlantPowerMgmt.IsInit = payload[iIndex] != 0; iIndex++;
            PlantPowerMgmt.IsService = payload[iIndex] != 0; iIndex++;

            // Time and date bytes (offsets 2..6) are held locally until the year arrives at offset
            // 23, then combined.
            byte hour = payload[iIndex]; iIndex++;
            byte minutes = payload[iIndex]; iIndex++;
            byte secs = payload[iIndex]; iIndex++;
            byte day = payload[iIndex]; iIndex++;
            byte month = payload[iIndex]; iIndex++;

            PlantPowerMgmt.Error = payload[iIndex]; iIndex++;
            PlantPowerMgmt.CntError = payload[iIndex]; iIndex++;

            PlantPowerMgmt.Priority = payload[iIndex]; iIndex++;
            // Mode bytes at 10..12 are cast unchecked, so values outside the enum pass through.
            PlantPowerMgmt.ModeOp = (PlantPowerMgmt.Mode)payload[iIndex]; iIndex++;
            PlantPowerMgmt.ModeTx = (PlantPowerMgmt.Mode)payload[iIndex]; iIndex++;
            PlantPowerMgmt.ModeRx = (PlantPowerMgmt.Mode)payload[iIndex]; iIndex++;
            iIndex = iIndex + 2;  // Dummys

            // Offset 15, after the two dummy bytes at 13 and 14.
            PlantPowerMgmt.Duration = BitConverter.ToUInt32(payload.ToArray(), iIndex);
            iIndex = iIndex + 4;
            PlantPowerMgmt.Seconds = BitConverter.ToUInt32(payload.ToArray(), iIndex);
            iIndex = iIndex + 4;

            ushort uYear = BitConverter.ToUInt16(payload.ToArray(), iIndex);
            iIndex = iIndex + 2;
            // The year is read last because the wire places it after Duration and Seconds;
            // ToValidDateTime combines all parts.
            PlantPowerMgmt.DateTime = ToValidDateTime(uYear, month, day, hour, minutes, secs, 0);

            // Offset 25; the 16-bit value is cast unchecked to PowerOffered.
            PlantPowerMgmt.PowerWecXOff = (PlantPowerMgmt.PowerOffered)BitConverter.ToUInt16(payload.ToArray(), iIndex);
            iIndex = iIndex + 2;

            PlantPowerMgmt.PowerWecXCons = BitConverter.ToUInt16(payload.ToArray(), iIndex);
            iIndex = iIndex + 2;

            PlantPowerMgmt.PowerWecXCons1 = BitConverter.ToUInt16(payload.ToArray(), iIndex);
            iIndex = iIndex + 2;

            PlantPowerMgmt.PowerWish = BitConverter.ToUInt16(payload.ToArray(), iIndex);
            iIndex = iIndex + 2;

            PlantPowerMgmt.PowerNominal = BitConverter.ToUInt16(payload.ToArray(), iIndex);
            iIndex = iIndex + 2;

            PlantPowerMgmt.PowerMax = BitConverter.ToUInt16(payload.ToArray(), iIndex);
            iIndex = iIndex + 2;

            PlantPowerMgmt.PowerDefault = BitConverter.ToUInt16(payload.ToArray(), iIndex);
            iIndex = iIndex + 2;

            // Log values are doubles at 39, 47 and 55; the last ends at byte 62.
            PlantPowerMgmt.PowerLogAvg = BitConverter.ToDouble(payload.ToArray(), iIndex); ;
            iIndex = iIndex + 8;

            PlantPowerMgmt.PowerLogMax = BitConverter.ToDouble(payload.ToArray(), iIndex); ;
            iIndex = iIndex + 8;

            PlantPowerMgmt.PowerLogMin = BitConverter.ToDouble(payload.ToArray(), iIndex); ;
        }
    }
}
