// Stand-in of a SCADA server (not the product's server): the handlers of the plant's tabs
// (parameters, status with additional data, event statistic) and of the WEC group's control.
using System;
using System.Collections.Generic;
using System.Linq;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.RemoteCom.Service;

namespace StandIn.Scada
{
    public partial class Session
    {
        partial void AddHandlersPlant()
        {
            this.handlers[("PLANTCTR", 160)] = this.CtrlWec;
            this.handlers[("PLANTCTR", 53)] = this.SetParametersWec;
            this.handlers[("PLANTPAR", 130)] = this.ParametersPlant;
            this.handlers[("PLANTEVENT", 0x93)] = this.StatusInfoAdditionalDates;
            foreach (var action in new byte[] { 143, 144, 145, 146 })
            {
                this.handlers[("PSTCAL", action)] = p => this.EventStatistic(p, action);
            }
        }

        /// <summary>
        /// Start or stop of a WEC (plant id) or of all plants of a type (plant id 0): plant, type
        /// (low nibble of the control type), control value, 0, 90° stop flag, 1, on a stop the
        /// gradient flag, from protocol 1.30 on 0 and the ice, shadow and animal stop flags. Each
        /// plant's control goes into the control log (setpoint 0: the control value); the reply is
        /// the status.
        /// </summary>
        private Bytes CtrlWec(byte[] payload)
        {
            var plants = this.site.Plants.Where(plant => payload[0] == 0 ? ((byte)plant.Code & 0x0F) == payload[1] : plant.Id == payload[0]).ToList();
            if (plants.Count == 0)
            {
                return Error(ErrorCode.PlantIdInvalid);
            }

            foreach (var plant in plants)
            {
                this.LogPlantControl(plant, 0, payload[2]);
            }

            return new Bytes().U8(0);
        }

        /// <summary>
        /// Bus keys of the values that the group control sets, in the order of its request: active
        /// power, phase angle, power slope, power control, mode, Q/P, Q, P of Q/P, P of Q (arwParP,
        /// arwParPhi, arwParDpDt, arwParRegP, arwParMode, arwParQ_P, arwParQ, arwPaReQ_P, arwParRegQ).
        /// </summary>
        private static readonly uint[] KeysParametersWec = { 2302, 2301, 2300, 2303, 2304, 2305, 2306, 2307, 2308 };

        /// <summary>
        /// Sets the parameters of a WEC: WEC, count (9), the 9 values as Doubles; each value is
        /// kept as the bus value that the group tab reads back (BUSKOM 1) and goes into the control
        /// log (setpoints 1 to 9); the reply is the WEC and the status.
        /// </summary>
        private Bytes SetParametersWec(byte[] payload)
        {
            var plant = this.site.Plants.FirstOrDefault(item => payload.Length == 74 && item.Id == payload[0] && payload[1] == 9);
            if (plant == null)
            {
                return Error(ErrorCode.DataInvalid);
            }

            var idx = 2;
            var values = Enumerable.Range(0, 9).Select(i => payload.ToDouble(ref idx)).ToArray();
            for (var i = 0; i < values.Length; i++)
            {
                this.site.BusValues[(plant.Id, KeysParametersWec[i])] = values[i];
                this.LogPlantControl(plant, (byte)(i + 1), values[i]);
            }

            return new Bytes().U8(plant.Id, 0);
        }

        /// <summary>
        /// Parameters of a plant's parameter set in blocks: plant, block index, count of blocks,
        /// count of entries; per entry key, date of the last write (of the parameter changes), a byte, error,
        /// plant, user (21 bytes), quality, parameter set, 5 bytes, value.
        /// </summary>
        private Bytes ParametersPlant(byte[] payload)
        {
            if (!this.site.Plants.Any(plant => plant.Id == payload[0]))
            {
                return Error(ErrorCode.PlantIdInvalid, payload[0]);
            }

            var keys = this.site.ParameterSetOfPlant.TryGetValue(payload[0], out var type) ? this.site.ParameterSets[type].Cfgs.Select(cfg => cfg.Key).ToList() : new List<ushort>();
            var idx = 1;
            var idxBlock = payload.ToUInt16(ref idx);
            var block = Block(keys, idxBlock, payload.ToUInt16(ref idx), out var cntBlocks);
            var reply = new Bytes().U8(payload[0]).U16(idxBlock).U16(cntBlocks).U16(block.Count);
            foreach (var key in block)
            {
                var write = this.site.ParameterChanges.LastOrDefault(item => item.IdDevice == payload[0] && item.Key == key);
                reply.U16(key).U8(write == null ? new byte[7] : new Bytes().Date(write.DateTimeChange).ToArray()).U8(0, 0, payload[0]).Text(write?.UserName ?? string.Empty, 21).U8(0, type).U8(new byte[5]).F64(this.site.ParameterValues.GetValueOrDefault((payload[0], key)));
            }

            return reply;
        }

        /// <summary>
        /// Status history of a plant with its additional values, in blocks: plant, block index,
        /// count of entries; per entry (101 bytes) date, error, status main and additional, error
        /// flag, info main and additional, warning and leave flags, value id, count of values, 10
        /// Doubles (the event's measurement value first).
        /// </summary>
        private Bytes StatusInfoAdditionalDates(byte[] payload)
        {
            if (!this.site.Plants.Any(plant => plant.Id == payload[0]))
            {
                return Error(ErrorCode.PlantIdInvalid, payload[0]);
            }

            var idx = 1;
            var idxBlock = payload.ToUInt16(ref idx);
            var block = Block(this.site.Events.GetValueOrDefault(payload[0]) ?? new List<Event>(), idxBlock, payload.ToUInt16(ref idx), out _);
            var reply = new Bytes().U8(payload[0]).U16(idxBlock).U16(block.Count);
            foreach (var e in block)
            {
                reply.Date(e.DateTime).U8(0).U16(e.StatusMain ?? 0).U16(e.StatusAdditional ?? 0).Bool(e.IsErrorMsg).U16(e.InfoMain ?? 0).U16(e.InfoAdditional ?? 0)
                    .Bool(e.IsWarnMsg).Bool(false).U8(0, 1).F64(e.MeasurementValue).U8(new byte[9 * 8]);
            }

            return reply;
        }

        /// <summary>
        /// Event statistic of a plant in a month (143 status, 145 info) or year (144, 146): plant,
        /// block index, count of entries, count of blocks; per entry 5 bytes, main and additional
        /// event, the flag (error or warning), count, seconds (until the plant's next event), 4 bytes.
        /// Request: plant, year, month, block index, count of entries.
        /// </summary>
        private Bytes EventStatistic(byte[] payload, byte action)
        {
            if (!this.site.Plants.Any(plant => plant.Id == payload[0]))
            {
                return Error(ErrorCode.PlantIdInvalid);
            }

            var idx = 1;
            var year = payload.ToUInt16(ref idx);
            var month = payload.ToByte(ref idx);
            var events = this.site.Events.GetValueOrDefault(payload[0]) ?? new List<Event>();
            var statistic = events.Select((e, i) => (Event: e, Seconds: (uint)Math.Max(0, ((i + 1 < events.Count ? events[i + 1].DateTime : this.site.Now) - e.DateTime)?.TotalSeconds ?? 0)))
                .Where(item => item.Event.DateTime?.Year == year && (action == 144 || action == 146 || item.Event.DateTime?.Month == month))
                .GroupBy(item => action < 145 ? (Main: item.Event.StatusMain ?? 0, Additional: item.Event.StatusAdditional ?? 0, Flag: item.Event.IsErrorMsg == true || item.Event.IsWarnMsg == true)
                    : (Main: item.Event.InfoMain ?? 0, Additional: item.Event.InfoAdditional ?? 0, Flag: item.Event.IsErrorMsg == true || item.Event.IsWarnMsg == true)).ToList();
            var idxBlock = payload.ToUInt16(ref idx);
            var block = Block(statistic, idxBlock, payload.ToUInt16(ref idx), out var cntBlocks);
            var reply = new Bytes().U8(payload[0]).U16(idxBlock).U16(block.Count).U16(cntBlocks);
            foreach (var group in block)
            {
                reply.U8(new byte[5]).U16(group.Key.Main).U16(group.Key.Additional).Bool(group.Key.Flag).U32((uint)group.Count()).U32((uint)group.Sum(item => item.Seconds)).U8(new byte[4]);
            }

            return reply;
        }

        /// <summary>
        /// Logs a control of a plant through PLANTCTR, by this session's user, in the control log.
        /// </summary>
        private void LogPlantControl(CfgPlant plant, byte idSetpoint, double setPoint)
        {
            this.site.ControlLog.Add(new ControlLogItem { DateTime = this.site.Now, IdPlantCtrl = plant.Id, ControlTypePlantCtrl = plant.Code, IdInterface = 1, IdProcessSource = this.IdProcess("REMOTE_COM"),
                IdProcessCtrl = this.IdProcess("PLANTCTR"), ControlTypeSetpoint = plant.Code, IdSetpoint = idSetpoint, UserName = this.userName, SetPoint = setPoint });
        }
    }
}
