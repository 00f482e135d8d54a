/*
 * Scheduled turbine control entry. The constructor creates its CtrlAction, and the private setter
 * keeps outside code from replacing it.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class ScheduleWecCtrlItem
    {
        public ScheduleWecCtrlItem()
        {
            CtrlAction = new CtrlAction();
        }

        public DateTime? DateTime { get; set; }

        public byte Idx { get; set; }
        public CtrlAction CtrlAction { get; private set; }

        public string NameUser { get; set; }
    }
}
