using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents a com object to update the online configuration. <br />
    /// [From LogProcessInfo 18.12.2014]
    /// </summary>
    public class PlantCfgActOnl : Com
    {
        /// <summary>
        /// Creates a new object with its configured types or names.
        /// </summary>
        /// <param name="bPlantType">type of the plants that is set</param>
        public PlantCfgActOnl(byte bPlantType) : base("PLANTCFG", 119)
        {
            PlantType = bPlantType;
            Config = new Config();
        }

        /// <summary>
        /// Gets or sets the configuration
        /// </summary>
        public Config Config { get; set; }

        /// <summary>
        /// Sets the payload.
        /// </summary>
        /// 
        /// <param name="payload">the payload as an array of 8-bit unsigned integers.</param>
        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            int iOff = 0;
            ushort iDateTimeY = BitConverter.ToUInt16(payload.ToArray(), iOff);
            iOff += 2;
            byte iDateTimeM = payload[iOff];
            iOff++;
            byte iDateTimeD = payload[iOff];
            iOff++;
            // The header date holds year as 16 bits, then month and day as one byte each, four
            // bytes in all; the time parts are passed as zero.
            Config.DateTimeChange = ToValidDateTime(iDateTimeY, iDateTimeM, iDateTimeD, 0, 0, 0, 0);
            Config.ErrorCntUpdateReq = payload[iOff];
            iOff++;
            // Cleared before parsing so a repeated answer replaces the item list instead of
            // appending to it.
            Config.CfgIts.Clear();
            byte bCntCfgItsInByte = payload[iOff];
            iOff++;
            // The item count is one byte, so at most 255 items follow; a count of zero leaves the
            // list empty.
            for (byte bCfg = 0; bCfg < bCntCfgItsInByte; bCfg++)
            {
                ConfigItem uConfigIt = new ConfigItem();
                // Store first  values.
                iDateTimeY = BitConverter.ToUInt16(payload.ToArray(), iOff);
                iOff += 2;
                iDateTimeM = payload[iOff];
                iOff++;
                iDateTimeD = payload[iOff];
                iOff++;
                uConfigIt.DateTime = ToValidDateTime(iDateTimeY, iDateTimeM, iDateTimeD, 0, 0, 0, 0);
                // Each item is 12 bytes: a four-byte date laid out like the header, then an
                // eight-byte double value.
                uConfigIt.Value = BitConverter.ToDouble(payload.ToArray(), iOff);
                iOff += 8;
                Config.CfgIts.Add(uConfigIt);
            }
        }
    }
}
