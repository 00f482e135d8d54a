/*
 * Holds one decoded program log entry; its DateTime comes from TimeBased, and ScadaPglOnline fills
 * it.
 */
using System;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class ProgramLog : TimeBased
    {

        public Byte ProcessAddr { get; set; }

        public Byte ActionId { get; set; }

        public Byte ErrCode { get; set; }

        public String Info { get; set; }

        public String UserName { get; set; }
    }
}
