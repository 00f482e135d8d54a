// Stand-in of a SCADA server (not the product's server): the site's state that the location's
// overview, server and server configuration tabs read, and the rights it grants its customers.
using System;
using System.Collections.Generic;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace StandIn.Scada
{
    public partial class Site
    {
        /// <summary>
        /// State of the server's disk mirror.
        /// </summary>
        public Raid Raid { get; } = new Raid { IsActive = true, Status = 0, Info = "RAID 1: 2 disks in sync" };

        /// <summary>
        /// Allocation of the server's two disks and its memory (blocks in all and free).
        /// </summary>
        public Allocation Allocation { get; } = new Allocation { Hd1TotalCnt = 1_000_000, Hd1FreeCnt = 640_000, Hd2TotalCnt = 1_000_000, Hd2FreeCnt = 640_000, XmsTotalCnt = 65_536, XmsFreeCnt = 20_480 };

        /// <summary>
        /// Program log of the server: entries of its processes (process, action, error, info, user).
        /// </summary>
        public List<ProgramLog> ProgramLogs { get; } = new List<ProgramLog>
        {
            new ProgramLog { DateTime = new DateTime(2026, 11, 2, 7, 59, 12), ProcessAddress = 17, ActionId = 53, ErrorCode = 0, Information = "WEC 2 stopped", UserName = "service" },
            new ProgramLog { DateTime = new DateTime(2026, 11, 2, 10, 4, 40), ProcessAddress = 2, ActionId = 136, ErrorCode = 0, Information = "WEC 1 Pmax 2000 kW", UserName = "service" }
        };

        /// <summary>
        /// OPC server: type, user level, port, offset to UTC in minutes and the clients' addresses (at most 10).
        /// </summary>
        public CfgOpc CfgOpc { get; } = new CfgOpc { TypeOpc = 1, UserLevel = (byte)UserLevel.Customer1, Port = 4840, MinuteOffsetUtc = 60, IpAddresses = { "127.0.0.1" } };

        /// <summary>
        /// IEC 61400-25 connections of the server (at most 16).
        /// </summary>
        public List<CfgIec61400> CfgsIec61400 { get; } = new List<CfgIec61400>
        {
            new CfgIec61400 { IsUtcOn = true, AddressIpPrimaryStation = "127.0.0.1", MinutesOffsetUtc = 0, Group = 1, UserLevel = UserLevel.Customer1, Port = 2404, Iec61400Mapping = 1, AddressStation = 1,
                ParameterK = 12, ParameterW = 8, SecondsTimeout0 = 30, SecondsTimeout1 = 15, SecondsTimeout2 = 10, SecondsTimeout3 = 20, LengthCauseTx = 2, LengthAddressCommon = 2, LengthAddressObj = 3,
                IsUsageSummerTime = 0, IsUsageDayOfWeek = 0, SecondsIntervalTxMsg = 1, SecondsIntervalTxCyclic = 60, IsShowIntegrTotalsGenInter = 1, UsageCauseTx = 0, SecondsTimeoutSelectExecute = 10, SecondsTimeoutTimeDiff = 5, IdUser = 1 }
        };

        /// <summary>
        /// Rights the site grants the users of a customer level (only these levels ask for them).
        /// </summary>
        public (bool IsStartStop, bool IsResetSoftware, bool IsSetParameter, bool IsSetParameterPower, bool IsSetPowerConsumptionMgmt) RightsCustomer { get; set; } = (true, false, true, false, false);

        /// <summary>
        /// Whether a stop is by default one along the power gradient.
        /// </summary>
        public bool IsStopGradientDefault { get; set; } = true;
    }
}
