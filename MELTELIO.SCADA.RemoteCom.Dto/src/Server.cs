namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Server version and operating system information.
    /// </summary>
    public class Server
    {
        /// <summary>
        /// Version of the server.
        /// </summary>
        public VersionServer VersionServer { get; set; }

        /// <summary>
        /// Operating system.
        /// </summary>
        public OperatingSystem OperatingSystem { get; set; }

        /// <summary>
        /// Version of the operating system.
        /// </summary>
        public System.Version VersionOperatingSystem { get; set; }
    }
}
