/*
 * Holds an immutable pair of a client id and a client version; the constructor sets both and they
 * are exposed read-only.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class ClientDescription
    {
        public ClientDescription(IdClient idClient, Version versionClient)
        {
            IdClient = idClient;
            VersionClient = versionClient;
        }
        public IdClient IdClient { get; }

        public Version VersionClient { get; }
    }
}
