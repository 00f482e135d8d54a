using System;
using System.Collections.Generic;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Enquiry.
    /// </summary>
    public class DataLogReq
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DataLogReq()
        {
            // Created empty; the filter holds no pairs until the caller adds them.
            DatPairs = new List<DatPair>();
        }

        /// <summary>
        /// Report.
        /// </summary>
        public View? bView { get; set; }
        /// <summary>
        /// Time interval.
        /// </summary>
        public Interval? bInterval { get; set; }
        /// <summary>
        /// Value parameter filter criterion.
        /// </summary>
        public List<DatPair> DatPairs { get; set; }
        /// <summary>
        /// Date and time to filter for report, used for option "Details".
        /// </summary>
        public DateTime? DateTime { get; set; }
    }
}
