/*
 * Modem settings with an XML-serializable shape: a dial tone prefix and a default flag.
 */
using System.Xml.Serialization;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// Serialized under the type name "ModemCfg".
    /// </summary>
    [XmlType("ModemCfg")]
    public class modemCfg
    {
        public modemCfg()
        {
            pstrDialTonePrefix = "";
            oIsDefault = false;
        }

        /// <summary>
        /// Copy constructor that copies both properties from the given instance.
        /// </summary>
        public modemCfg(modemCfg pstrModemCfg)
        {
            pstrDialTonePrefix = pstrModemCfg.pstrDialTonePrefix;
            oIsDefault = pstrModemCfg.oIsDefault;
        }

        public string           pstrDialTonePrefix      { get; set; }
        public bool             oIsDefault              { get; set; }
    }
}
