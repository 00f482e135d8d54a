/*
 * Holds the connection data for one SSH server: host, port and operating system, and whether its
 * host key is checked and against which fingerprint.
 */
using MELTELIO.SCADA.Remote3.Site;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class SshServer
	{
        public uint Id { get; set; }
        public string Name { get; set; }
        public string Site { get; set; }
        public string NameHost { get; set; }
        public int Port { get; set; }
		public bool ValidateSshHostKeyFingerprint { get; set; }
        public string SshHostKeyFingerPrint { get; set; }
        public OperatingSystem OperatingSystem { get; set; }
	}
}
