/*
 * Log entry built on TimeBased that adds a status byte, an error byte and a text.
 */
using System;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class LogItemBnk : TimeBased
    {
        public Byte Status { get; set; }
        public Byte Error { get; set; }
        public string Text { get; set; }
    }
}
