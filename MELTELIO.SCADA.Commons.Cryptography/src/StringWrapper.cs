/*
 * A serializable holder for one public string, which ToString returns (null when unset).
 */
using System;

namespace MELTELIO.SCADA.Commons.Cryptography
{
    [Serializable]
    public class StringWrapper
    {
        public string? sString;
        override public string? ToString()
        {
            return sString;
        }
    }
}
