using System;

namespace MELTELIO.SCADA.Model
{
    /// <summary>
    /// Klasse um ein in der View ausgewähltes Verzeichnis als selbständiges Objekt zu haben
    /// </summary>
    [Serializable()]
    public class directory : Util.Notify
    {
        public string sMessage { get; set; }
        public string sPath { get; set; }
    }
}
