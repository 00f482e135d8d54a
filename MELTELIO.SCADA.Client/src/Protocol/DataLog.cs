/*
 * Containers for a logged series. DataLogSample pairs an optional timestamp with an optional
 * value. DataLog groups samples for one plant with a time, a sample count and an error count.
 */
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class DataLogSample
    {
        public    DateTime?         DateTime
        {
            get;
            set;
        }

        public    Double?         Value
        {
            get;
            set;
        }

    }

    public class DataLog
    {
        public DataLog()
        {
            // The sample list starts empty rather than null, so callers can add to it at once.
            dataLogSamples  = new List<DataLogSample>();
        }

        public Byte?        bPlantId
        {
            get;
            set;
        }

        public DateTime?    DateTime
        {
            get;
            set;
        }

        /// <summary>
        /// This count is not tied to dataLogSamples.Count, and nothing here keeps the two in step.
        /// </summary>
        public UInt32?      lCntSamples
        {
            get;
            set;
        }

        public Byte         bErrCnt
        {
            get;
            set;
        }


        public List<DataLogSample>  dataLogSamples
        {
            get;
            set;
        }

    }
}
