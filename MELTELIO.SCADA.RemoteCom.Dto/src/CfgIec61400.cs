/*
 * Holds Iec61400 settings: UTC use and a minute offset, the primary station IP address, group,
 * user level, port and mapping, station address, the K and W parameters, four timeouts in seconds,
 * field lengths for CauseTx and for the common and object addresses, transmit intervals,
 * select-execute and time-difference timeouts, and a user id.
 */
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class CfgIec61400
    {
        public bool IsUtcOn { get; set; }

        public string AddressIpPrimaryStation { get; set; }

        public short MinutesOffsetUtc { get; set; }

        public ushort Group { get; set; }

        public UserLevel UserLevel { get; set; }

        public ushort Port { get; set; }

        public ushort Iec61400Mapping { get; set; }

        public ushort AddressStation { get; set; }

        public ushort ParameterK { get; set; }

        public ushort ParameterW { get; set; }

        public ushort SecondsTimeout0 { get; set; }

        public ushort SecondsTimeout1 { get; set; }

        public ushort SecondsTimeout2 { get; set; }

        public ushort SecondsTimeout3 { get; set; }

        public ushort LengthCauseTx { get; set; }

        public ushort LengthAddressCommon { get; set; }

        public ushort LengthAddressObj { get; set; }

        /// <summary>
        /// IsUsageSummerTime, IsUsageDayOfWeek and IsShowIntegrTotalsGenInter are ushort values,
        /// not bools, despite their flag-like names.
        /// </summary>
        public ushort IsUsageSummerTime { get; set; }

        public ushort IsUsageDayOfWeek { get; set; }

        public ushort SecondsIntervalTxMsg { get; set; }

        public ushort SecondsIntervalTxCyclic { get; set; }

        public ushort IsShowIntegrTotalsGenInter { get; set; }

        public ushort UsageCauseTx { get; set; }

        public ushort SecondsTimeoutSelectExecute { get; set; }

        public ushort SecondsTimeoutTimeDiff { get; set; }

        public uint IdUser { get; set; }
    }
}
