/*
 * Holds a description, an executable with its arguments, and a port number for one tunnel
 * application entry.
 */
namespace MELTELIO.SCADA.Client.Remote3.Data;

public class SshTunnelApplication
{
    public string Description { get; set; }
    public string Executable { get; set; }
    public string Arguments { get; set; }
    public int Port { get; set; }
}
