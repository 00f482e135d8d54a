/*
 * Pairs an optional date and time with a summer-time flag.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class CfgDateTime
    {
        /// <summary>
        /// Makes a shallow copy typed as object; callers must cast it back.
        /// </summary>
        public object Clone() => MemberwiseClone();

        public DateTime? DateTime { get; set; }

        public bool IsSummerTime { get; set; }
    }
}
