/*
 * Serializable container that pairs the highest protocol version with the list of protocol group
 * mappings.
 */
using System;
using System.Collections.Generic;
using MELTELIO.SCADA.ClientEssp.ServiceSiam;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    [Serializable]
    public class ProtocolGroupMappingSync
    {
        public Version VersionProtocolHighest { get; set; }
        public List<ProtocolGroupMapping> ProtocolGroupMappings { get; set; }
    }
}
