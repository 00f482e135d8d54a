using MELTELIO.SCADA.Commons.Enum;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    /// <summary>
    /// control device configuration
    /// </summary>
    [System.Serializable()]
    [System.Reflection.Obfuscation( Exclude = true )]
    public class mgmtParamCfgValue
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public mgmtParamCfgValue()
        {
            // Default date means no synchronization has taken place yet.
            DateTimeSync = default;
            // Lookup runs control type, then a ushort key, then a double key, to a uint parameter
            // ID; the uint can be used as a key into the texts.
            Ids = new Dictionary<ControlType, Dictionary<ushort, Dictionary<double, uint>>>();
            // Both collections are created here and have private setters, so callers fill them but
            // never replace them.
            Txts = new Dictionary<uint, string>();
        }
        /// <summary>
        /// Date and time of last synchroization.
        /// </summary>
        public System.DateTime DateTimeSync { get; set; }
        /// <summary>
        /// Parameter ID mapping.
        /// </summary>
        public Dictionary<ControlType, Dictionary<ushort, Dictionary<double, uint>>> Ids { get; private set; }
        /// <summary>
        /// Texts.
        /// </summary>
        public Dictionary<uint, string> Txts { get; private set; }
    }
}
