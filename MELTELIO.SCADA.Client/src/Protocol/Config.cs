using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Online configuration of a plant (PlantCfgActOnl).
    /// </summary>
    public class Config
    {
        public Config()
        {
            CfgIts = new List<ConfigItem>();
        }

        public DateTime? DateTimeChange { get; set; }

        public byte ErrorCntUpdateReq { get; set; }

        public List<ConfigItem> CfgIts { get; set; }
    }

    /// <summary>
    /// One configuration value with its date.
    /// </summary>
    public class ConfigItem
    {
        public DateTime? DateTime { get; set; }

        public double Value { get; set; }
    }
}
