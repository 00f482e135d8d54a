/*
 * Carries an optional timestamp; null means no date and time are set.
 */
using System;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class TimeBased
    {
        public DateTime? DateTime { get; set; }
    }
}
