/*
 * Groups the tunnel exit targets available for one ControlType; each target lists its own
 * applications.
 */
using MELTELIO.SCADA.Commons.Enum;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.Data;

public class SshTunnelConfiguration
{
    public ControlType ControlType { get; set; }
    public IEnumerable<SshTunnelExitTarget> SshTunnelExitTargets { get; set; }
}
