/*
 * Serializable range made of a start index and a number of entries.
 */
using System;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    [Serializable]
    public class Sequence
    {
        public ushort IdxStart { get; set; }
        public int CntEntries { get; set; }
    }
}
