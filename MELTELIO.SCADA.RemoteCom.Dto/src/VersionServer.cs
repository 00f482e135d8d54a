/*
 * Server version, supplied either as a whole Version or built from major and minor bytes, plus a
 * separate compilation number.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class VersionServer
    {
        public VersionServer(Version version)
        {
            Version = version;
        }

        /// <summary>
        /// Turns (2, 5) into Version 2.5, with Build and Revision left at -1.
        /// </summary>
        public VersionServer(byte major, byte minor)
        {
            Version = new Version(major, minor);
        }

        /// <summary>
        /// Version
        /// </summary>
        public Version Version { get; }

        /// <summary>
        /// Revision number
        /// </summary>
        public uint CompilationNumber { get; set; }
    }
}
