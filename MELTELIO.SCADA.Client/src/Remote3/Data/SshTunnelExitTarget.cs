/*
 * One tunnel exit target: a host name with a description, tagged with a sub-device type id, plus
 * the applications listed for it.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.Data;

public class SshTunnelExitTarget
{
    public uint IdTypeSubDevice { get; set; }
    public string Description { get; set; }
    public string NameHost { get; set; }
    public IEnumerable<SshTunnelApplication> SshTunnelApplications { get; set; }
}
