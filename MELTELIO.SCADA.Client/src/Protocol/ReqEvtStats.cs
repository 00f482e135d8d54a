/*
 * A request for event statistics: Type selects status or info, per month or year, sent as bytes 0
 * to 3.
 */
using System;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class ReqEvtStats
    {
        public enum type : byte 
        {
             StatusMonth = 0,
             StatusYear = 1,
             InfoMonth = 2,
             InfoYear = 3 
        };
        public type Type { get; set; }
        public DateTime DateTime { get; set; }
    }
}
