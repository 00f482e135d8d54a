using System;

namespace MELTELIO.SCADA.Commons.File
{

    /// <summary>
    /// fehlerklasse
    /// </summary>
    public class DBaseExeption : Exception
    {
        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="sErrorDesc">beschreibung des fehlers</param>
        public DBaseExeption(String sErrorDesc)
            : base(sErrorDesc)
        {
        }
    }
}
