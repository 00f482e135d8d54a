/*
 * Decodes a fixed table of 16 IEC 61400 server configuration slots into CfgsIec61400. Each slot
 * holds a UTC flag byte, a reserve byte, the primary station address string, then 2-byte settings
 * and a 4-byte user id. The layout depends on VersionServer: below 2.34 the address field is 16
 * bytes and nothing sits before IdUser, which gives 68-byte slots; otherwise, including when
 * VersionServer is null, the field is 22 bytes with 2 extra bytes before IdUser, which gives
 * 76-byte slots. VersionServer must therefore be set before a reply is parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class Iec61400ServerGetCfg : Com
    {
        public Iec61400ServerGetCfg()
            : base("IEC61400", 118)
        {
            CfgsIec61400 = new List<CfgIec61400>();
        }

        public Version VersionServer { get; set; }

        protected override void SetPayload(List<byte> payload, UInt32 lNegEntryCntPerBlock, UInt16 wNegDataCntPerEntry)
        {
            int idx = 0;
            CfgsIec61400.Clear();
            // Always 16 slots, whatever entry count was negotiated.
            for (byte b = 0; b < 16; b++)
            {
                // Any nonzero byte counts as on and is stored as IsUtcOn.
                bool wOtonDst = payload[idx] != 0;
                idx++;
                idx++;  // get reserve
                // ToString is called without ref here, so idx is advanced explicitly by the field
                // width.
                string ipAddressPrimaryStation = ToString(payload, idx);
                idx += VersionServer != null && VersionServer < new Version(2, 34) ? 16 : 22;
                // A null or empty address marks an unused slot; it is skipped, but idx still moves
                // past the whole slot so later slots stay aligned.
                if (!string.IsNullOrEmpty(ipAddressPrimaryStation))
                {
                    CfgIec61400 cfgIec61400 = new CfgIec61400() { IsUtcOn = wOtonDst, AddressIpPrimaryStation = ipAddressPrimaryStation };
                    cfgIec61400.OffsetUtc = BitConverter.ToInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.Group = BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.UserLevel = (MELTELIO.SCADA.Commons.Enum.UserLevel)BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.Port = BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.Iec61400Mapping = (Iec61400Mapping)BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.AddressStation = BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.ParameterK = BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.ParameterW = BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.Timeout0 = BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.Timeout1 = BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.Timeout2 = BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.Timeout3 = BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.LengthCauseTx = BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.LengthAddressCommon = BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.LengthAddressObj = BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.IsUsageSummerTime = BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.IsUsageDayOfWeek = BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.IntervalTxMsg = BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.IntervalTxCyclic = BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.IsShowIntegrTotalsGenInter = BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.UsageCauseTx = BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.TimeoutSelectExecute = BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    cfgIec61400.TimeoutTimeDiff = BitConverter.ToUInt16(payload.ToArray(), idx);
                    idx += 2;
                    // In the newer layout two more bytes sit before IdUser.
                    idx += VersionServer != null && VersionServer < new Version(2, 34) ? 0 : 2;
                    cfgIec61400.IdUser = BitConverter.ToUInt32(payload.ToArray(), idx);
                    idx += 4;
                    CfgsIec61400.Add(cfgIec61400);
                }
                else
                {
                    // Skips the rest of an unused slot: 23 two-byte fields plus the 4-byte IdUser
                    // is 50 bytes, plus 2 in the newer layout.
                    idx += VersionServer != null && VersionServer < new Version(2, 34) ? 50 : 52;
                }
            }
        }

        public List<CfgIec61400> CfgsIec61400 { get; private set; }
    }
}
