/*
 * Decodes the OPC server configuration: type byte, user-level byte, 2-byte port and 4-byte UTC
 * offset, then ten 12-byte user name slots and ten 24-byte address slots, 368 bytes in all. Each
 * address is joined with the user name in the same slot index. IpAddresses is cleared first, so it
 * reflects only the latest reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class OpcServerGetCfg : Com
    {
        public OpcServerGetCfg()
            : base("OPC", 118)
        {
            CfgOpc = new CfgOpc();
        }

        protected override void SetPayload(List<byte> payload, UInt32 lNegEntryCntPerBlock, UInt16 wNegDataCntPerEntry)
        {
            int idx = 0;
            CfgOpc.IpAddresses.Clear();
            CfgOpc.TypeOpc = (TypeOpc)payload[idx];
            idx++;
            CfgOpc.UserLevel = (UserLevel)payload[idx];
            idx++;
            CfgOpc.Port = BitConverter.ToUInt16(payload.ToArray(), idx);
            idx += 2;
            CfgOpc.OffsetUtc = BitConverter.ToInt32(payload.ToArray(), idx);
            idx += 4;
            List<string> usernames = new List<string>();
            for (int a = 0; a < 10; a++)
            {
                //IPCServerEmpl[x] :
                //STRING[11] ; 2 byte alignment -> [12] 
                string cust = ToString(payload, idx);
                // A null name is stored as well, so list index a always matches slot a.
                if (cust != null)
                {
                    usernames.Add(cust);
                }
                else
                {
                    usernames.Add(null);
                }
                idx += 12;
            }
            for (int x = 0; x < 10; x++)
            {
                //IPCServers[x] : 
                //STRING[22] ; 2 byte alignment -> [24]
                string ip = ToString(payload, idx);
                // Null addresses are left out, so IpAddresses can hold fewer than ten strings and
                // its indexes no longer match slot numbers.
                if (ip != null)
                {
                    if (x < usernames.Count && usernames[x] != null)
                    {
                        // The stored text is the address, a space, then the user name.
                        ip += " " + usernames[x];
                    }
                    CfgOpc.IpAddresses.Add(ip);
                }
                idx += 24;
            }
        }

        public CfgOpc CfgOpc { get; private set; }
    }
}
