using System;
using MELTELIO.SIAM.ClientEnduser;

namespace MELTELIO.SIAM.ClientEnduser
{
    public class LogItemBnk : TimeBased
    {
        public Byte Status { get; set; }
        public Byte Error { get; set; }
        public string Text { get; set; }
    }
}
