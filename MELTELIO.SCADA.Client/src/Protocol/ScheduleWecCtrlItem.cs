/*
 * Holds one scheduled control item; CtrlAction is created in the constructor and cannot be
 * replaced from outside.
 */
using System;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class ScheduleWecCtrlItem
    {
        public ScheduleWecCtrlItem()
        {
            CtrlAction = new CtrlAction();
        }

        public DateTime? DateTime { get; set; }
        public Byte Idx { get; set; }
        public CtrlAction CtrlAction { get; private set; }
        public String NameUser { get; set; }
    }
}
