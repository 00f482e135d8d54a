using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents a com object to update the descriptions of the plant configuration parameters. <br />
    /// [From LogProcessInfo 18.12.2014]
    /// </summary>
    public class PlantCfgDesc : Com
    {
        /// <summary>
        /// Defines the number of bytes of a programmable cfg item.
        /// 10 (+ 1 byte length) + 8 bytes (value)
        /// </summary>
        public const byte bCNT_BYTES_PROG_CFG = 18;

        /// <summary>
        /// Creates a new object.
        /// </summary>
        /// <param name="bPlantType">type of the plants that is set</param>
        public PlantCfgDesc(byte bPlantType)
            : base("PLANTCFG", 123)
        {
            PlantType = bPlantType;
            CfgNames = new List<string>();
        }

        /// <summary>
        /// Gets or sets the names of the plant configuration items.
        /// </summary>
        public List<string> CfgNames { get; set; }

        /// <summary>
        /// Sets the payload.
        /// </summary>
        /// 
        /// <param name="payload">the payload as an array of 8-bit unsigned integers.</param>
        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            int iOff = 0;
            CfgNames.Clear();
            // One count byte comes first, then count fixed fields of bCNT_BYTES_PROG_CFG bytes
            // each; three names take 1 + 3 * 18 = 55 bytes.
            byte bCntCfgItsInByte = payload[iOff];
            iOff++;
            for (byte bCfg = 0; bCfg < bCntCfgItsInByte; bCfg++)
            {
                // Trim strips padding so the exact matches below can hit; ToString is expected to
                // move iOff past the whole fixed field.
                string sCfgName = (ToString(payload, ref iOff, bCNT_BYTES_PROG_CFG)).Trim();
                switch (sCfgName)
                {
                    case "NDJ1":
                        sCfgName = "MPU Cfg. 1";
                        break;
                    case "NDJ2":
                        sCfgName = "MPU Cfg. 2";
                        break;
                    case "NDJ3":
                        sCfgName = "IO Cfg. 1";
                        break;
                    case "NDJ4":
                        sCfgName = "Dip MPU";
                        break;
                    case "NDJ5":
                        sCfgName = "Dip IO";
                        break;
                }
                // Names that match no case are added unchanged after trimming, so the list keeps
                // the same order and count as the payload.
                CfgNames.Add(sCfgName);
            }
        }
    }
}
