/*
 * Describes a device that can be reached through an SSH tunnel: its SSH server, identity, control
 * type and the exit targets a tunnel can lead to.
 */
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Commons.Enum;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class SshTunnelDevice
    {
        public SshServer SshServer { get; set; }
        public uint Id { get; set; }
        public uint SerialNumber { get; set; }
        public ControlType ControlType { get; set; }
        public IEnumerable<SshTunnelExitTarget> SshTunnelExitTargets { get; set; }
    }
}
