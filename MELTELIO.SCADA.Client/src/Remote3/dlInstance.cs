/*
 * Binds a protocol process to a file id byte; both are fixed at construction. The control type
 * stays null until it is set.
 */
using Protocol = MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Client.Remote3.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class dlInstance
    {
        public dlInstance(Protocol.Process process, byte bFileId)
        {
            Process = process;
            bFile = bFileId;
        }

        public Protocol.Process Process { get; private set; }

        public byte bFile { get; private set; }

        public ControlType? bCtrlType { get; set; }
    }
}
