/*
 * For one main and additional event code, holds counts and time spans both without and with a
 * warning or error.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class EventStatistic
    {
        public ushort EventMain { get; set; }

        public ushort EventAdditional { get; set; }

        public uint CountNoWarningError { get; set; }

        public TimeSpan TimeSpanNoWarningError { get; set; }

        public uint CountWarningError { get; set; }

        public TimeSpan TimeSpanWarningError  { get; set; }
    }
}
