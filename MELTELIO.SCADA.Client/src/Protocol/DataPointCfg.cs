/*
 * Plain holder for one data point's settings: name, data type, write flag, unit, scale, offset and
 * minimum and maximum, all set by callers.
 */
using System;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class DataPointCfg
    {
        public DataPointCfg()
        {
        }

        public string Name { get; set; }
        public DataType DataType { get; set; }
        public bool IsWriting { get; set; }
        public string Unit { get; set; }
        public Single Scale { get; set; }
        public Single Offset { get; set; }
        public Single Min { get; set; }
        public Single Max { get; set; }
    }
}
