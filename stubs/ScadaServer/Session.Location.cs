// Stand-in of a SCADA server (not the product's server): the handlers of the location's
// overview, server and server configuration tabs and of the customer's rights asked at connect.
using System.Linq;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.RemoteCom.Service;

namespace StandIn.Scada
{
    public partial class Session
    {
        partial void AddHandlersLocation()
        {
            this.handlers[("AVAIL", 37)] = this.AvailabilityCurrentExtended;
            this.handlers[("RESET", 34)] = p => new Bytes().Bool(this.site.Raid.IsActive).U8(this.site.Raid.Status).Text(this.site.Raid.Info);
            this.handlers[("REMOTE_COM", 92)] = this.Allocation;
            this.handlers[("SCADA", 133)] = this.ProgramLogs;
            this.handlers[("OPC", 0x76)] = this.CfgOpc;
            this.handlers[("IEC61400", 118)] = this.CfgsIec61400;
            this.handlers[("PLANTCTR", 59)] = p => new Bytes().Bool(this.site.RightsCustomer.IsStartStop);
            this.handlers[("PLANTCTR", 42)] = p => new Bytes().Bool(this.site.RightsCustomer.IsResetSoftware);
            this.handlers[("PLANTPAR", 138)] = p => new Bytes().Bool(this.site.RightsCustomer.IsSetParameter);
            this.handlers[("PLANTCTR", 187)] = p => new Bytes().Bool(this.site.RightsCustomer.IsSetParameterPower);
            this.handlers[("CONSUME", 178)] = p => new Bytes().Bool(this.site.RightsCustomer.IsSetPowerConsumptionMgmt);
            this.handlers[("PLANTCTR", 191)] = p => new Bytes().Bool(this.site.IsStopGradientDefault);
        }

        /// <summary>
        /// Current availability of a device in 8 time classes: the reply of AVAIL 36, then the 3
        /// more classes of the count since the start and of the running year, month, day and hour;
        /// a class the site keeps no seconds for (it keeps 5) counts 0.
        /// </summary>
        private Bytes AvailabilityCurrentExtended(byte[] payload)
        {
            var reply = this.AvailabilityCurrent(payload);
            if (this.site.AvailabilitiesCurrent.TryGetValue(payload[0], out var a))
            {
                new[] { a.SecondsTTimeAbsolut, a.SecondsTTimes[Intervals.Year], a.SecondsTTimes[Intervals.Month], a.SecondsTTimes[Intervals.Day], a.SecondsTTimes[Intervals.Hour] }
                    .SelectMany(seconds => seconds.Skip(5).Concat(new uint[3]).Take(3)).ToList().ForEach(seconds => reply.U32(seconds));
            }

            return reply;
        }

        /// <summary>
        /// Allocation: total and free blocks of disk 1, disk 2 and the memory (UInt32 each).
        /// </summary>
        private Bytes Allocation(byte[] payload)
        {
            var a = this.site.Allocation;
            return new Bytes().U32(a.Hd1TotalCnt).U32(a.Hd1FreeCnt).U32(a.Hd2TotalCnt).U32(a.Hd2FreeCnt).U32(a.XmsTotalCnt).U32(a.XmsFreeCnt);
        }

        /// <summary>
        /// Program log in blocks: block index, count of entries, count of blocks; per entry date and
        /// time, process address, action, error code, 6 bytes, information (101 bytes), user (21 bytes).
        /// </summary>
        private Bytes ProgramLogs(byte[] payload)
        {
            var idx = 0;
            var idxBlock = payload.ToUInt16(ref idx);
            var block = Block(this.site.ProgramLogs, idxBlock, payload.ToUInt16(ref idx), out var cntBlocks);
            var reply = new Bytes().U16(idxBlock).U16(block.Count).U16(cntBlocks);
            foreach (var log in block)
            {
                reply.Date(log.DateTime).U8(log.ProcessAddress, log.ActionId, log.ErrorCode).U8(new byte[6]).Text(log.Information, 101).Text(log.UserName, 21);
            }

            return reply;
        }

        /// <summary>
        /// OPC configuration: type, user level, port (UInt16), offset to UTC in minutes (Int32), 10
        /// client addresses of 24 bytes each (empty: unused).
        /// </summary>
        private Bytes CfgOpc(byte[] payload)
        {
            var cfg = this.site.CfgOpc;
            var reply = new Bytes().U8(cfg.TypeOpc, cfg.UserLevel).U16(cfg.Port).U32((uint)cfg.MinuteOffsetUtc);
            cfg.IpAddresses.Concat(Enumerable.Repeat(string.Empty, 10)).Take(10).ToList().ForEach(address => reply.Text(address, 24));
            return reply;
        }

        /// <summary>
        /// IEC 61400-25 configuration in 16 slots of 76 bytes: UTC flag, a byte, address of the
        /// primary station (22 bytes; empty: unused slot), offset to UTC (Int16), 22 UInt16 values
        /// from the group to the timeout of the time difference, 2 bytes, user id (UInt32).
        /// </summary>
        private Bytes CfgsIec61400(byte[] payload)
        {
            var reply = new Bytes();
            foreach (var c in this.site.CfgsIec61400.Concat(Enumerable.Repeat(new CfgIec61400(), 16)).Take(16))
            {
                reply.Bool(c.IsUtcOn).U8(0).Text(c.AddressIpPrimaryStation, 22).U16(c.MinutesOffsetUtc);
                new[] { c.Group, (ushort)c.UserLevel, c.Port, c.Iec61400Mapping, c.AddressStation, c.ParameterK, c.ParameterW, c.SecondsTimeout0, c.SecondsTimeout1, c.SecondsTimeout2, c.SecondsTimeout3,
                    c.LengthCauseTx, c.LengthAddressCommon, c.LengthAddressObj, c.IsUsageSummerTime, c.IsUsageDayOfWeek, c.SecondsIntervalTxMsg, c.SecondsIntervalTxCyclic, c.IsShowIntegrTotalsGenInter,
                    c.UsageCauseTx, c.SecondsTimeoutSelectExecute, c.SecondsTimeoutTimeDiff }.ToList().ForEach(value => reply.U16(value));
                reply.U16(0).U32(c.IdUser);
            }

            return reply;
        }
    }
}
