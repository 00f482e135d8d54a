// Stand-in of a SCADA server (not the product's server): the handlers of the location's control
// tabs (parameter changes, control device, power management, nav lights' manual test, farm
// control), from the site's state.
using System.Linq;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.RemoteCom.Service;

namespace StandIn.Scada
{
    public partial class Session
    {
        partial void AddHandlersCtrl()
        {
            this.handlers[("PLANTPAR", 131)] = this.ParameterChanges;
            this.handlers[("CTRPARA", 84)] = this.CfgsCtrlDevice;
            this.handlers[("CONSUME", 170)] = p => new Bytes().U8(this.site.GroupsPowerMgmt.Keys.ToArray());
            this.handlers[("CONSUME", 171)] = this.PowerMgmtGroup;
            this.handlers[("CONSUME", 172)] = this.SetGroupPowerMgmt;
            this.handlers[("CONSUME", 173)] = p => this.site.GroupsPowerMgmt.TryGetValue(p[0], out var group) ? new Bytes().U8(p[0]).U8(group.IdsPlant.ToArray()) : Error(ErrorCode.DataInvalid, p[0]);
            this.handlers[("CONSUME", 175)] = this.PowerMgmtPlant;
            this.handlers[("CONSUME", 176)] = this.SetModePlantPowerMgmt;
            this.handlers[("HAZARD", 185)] = this.NavLightManualTest;
            this.handlers[("FARMCTR", 101)] = p => this.site.FarmCtrl.OpVals.Aggregate(new Bytes(), (reply, value) => reply.F64(value));
            this.handlers[("FARMCTR", 102)] = p => new Bytes().U8(this.site.FarmCtrl.Status);
            this.handlers[("FARMCTR", 54)] = p => this.site.FarmCtrl.Params.Aggregate(new Bytes(), (reply, value) => reply.F64(value));
            this.handlers[("FARMCTR", 55)] = this.SetParamsFarmCtrl;
        }

        /// <summary>
        /// Parameter changes of the plants in blocks: block index, count of blocks, count of
        /// entries; per entry key, date and time, a byte, error code, plant, user (21 bytes),
        /// quality, control type (of the parameter set), 5 bytes, value.
        /// </summary>
        private Bytes ParameterChanges(byte[] payload)
        {
            var idx = 0;
            var idxBlock = payload.ToUInt16(ref idx);
            var block = Block(this.site.ParameterChanges, idxBlock, payload.ToUInt16(ref idx), out var cntBlocks);
            var reply = new Bytes().U16(idxBlock).U16(cntBlocks).U16(block.Count);
            foreach (var change in block)
            {
                reply.U16(change.Key).Date(change.DateTimeChange).U8(0, (byte)(change.ErrorCode ?? 0), change.IdDevice).Text(change.UserName, 21)
                    .U8(change.DataPointQuality, (byte)change.ControlType).U8(new byte[5]).F64(change.Value);
            }

            return reply;
        }

        /// <summary>
        /// Configuration of the 5 controllers, 10 bytes each: interface type, plant, the types of
        /// active and reactive power, reactive to active power, voltage, frequency power, mode,
        /// sample rate (UInt16).
        /// </summary>
        private Bytes CfgsCtrlDevice(byte[] payload)
        {
            var reply = new Bytes();
            foreach (var (cfg, setpoint) in this.site.CfgsCtrlDevice.Zip(this.site.SetpointsCtrlDevice))
            {
                reply.U8(cfg.Face, setpoint.IdPlant, cfg.PowerAct, cfg.PowerReact, cfg.PowerReactPowerAct, cfg.Voltage, cfg.FreqPower, cfg.Mode).U16(cfg.SampleRate);
            }

            return reply;
        }

        /// <summary>
        /// A power management group: group, 2 bytes, sensor type, sensor and controller status, 2
        /// bytes, sensor's plant, 8 bytes, sensor average, maximum and minimum, 24 bytes,
        /// controller average, maximum and minimum, hysteresis (relative and of the power), maximum
        /// and possible power, 16 bytes, active power setpoint (all Doubles).
        /// </summary>
        private Bytes PowerMgmtGroup(byte[] payload)
        {
            if (!this.site.GroupsPowerMgmt.TryGetValue(payload[0], out var g))
            {
                return Error(ErrorCode.DataInvalid, payload[0]);
            }

            var reply = new Bytes().U8(payload[0]).U16(0).U8(g.TypeSensor, 0, 0, 0, 0, g.IdPlantSensor).U8(new byte[8]).F64(g.SensorAvg).F64(g.SensorMax).F64(g.SensorMin).U8(new byte[24]);
            new[] { g.ContrAvg, g.ContrMax, g.ContrMin, g.HystPRel, g.HystP, g.PMax, g.PPos }.ToList().ForEach(value => reply.F64(value));
            return reply.U8(new byte[16]).F64(g.SetpointPowerActive);
        }

        /// <summary>
        /// Sets the parameters of a power management group: group, maximum power, relative hysteresis.
        /// </summary>
        private Bytes SetGroupPowerMgmt(byte[] payload)
        {
            if (!this.site.GroupsPowerMgmt.TryGetValue(payload[0], out var group))
            {
                return Error(ErrorCode.DataInvalid, payload[0]);
            }

            var idx = 1;
            group.PMax = payload.ToDouble(ref idx);
            group.HystPRel = payload.ToDouble(ref idx);
            return new Bytes().U8(payload[0], 0);
        }

        /// <summary>
        /// Power management state of a plant: plant, init and service flags, hour, minute, second,
        /// day and month of its start, error, error count, priority, the modes of operation, sent
        /// and received, 2 bytes, hours and rest seconds since its start (UInt32), year (UInt16),
        /// powers offered, consumed (sum and own), wished, nominal, maximum and default (UInt16),
        /// log average, maximum and minimum (Doubles).
        /// </summary>
        private Bytes PowerMgmtPlant(byte[] payload)
        {
            if (!this.site.PlantsPowerMgmt.TryGetValue(payload[0], out var p))
            {
                return Error(ErrorCode.PlantIdInvalid, payload[0]);
            }

            var start = p.DateTimeInit;
            var since = this.site.Now - start;
            return new Bytes().U8(payload[0]).Bool(true).Bool(false).U8((byte)start.Hour, (byte)start.Minute, (byte)start.Second, (byte)start.Day, (byte)start.Month, 0, 0, p.Priority, p.Mode, p.Mode, p.Mode, 0, 0)
                .U32((uint)since.TotalHours).U32((uint)(since.TotalSeconds % 3600)).U16(start.Year).U16(p.PowerWish).U16(0).U16(0).U16(p.PowerWish)
                .U16(this.site.Plants.Single(plant => plant.Id == payload[0]).PowerActiveNominal).U16(p.PowerMax).U16(p.PowerDefault).F64(0).F64(0).F64(0);
        }

        /// <summary>
        /// Sets the power management mode of a plant: plant, mode, manual power (UInt16).
        /// </summary>
        private Bytes SetModePlantPowerMgmt(byte[] payload)
        {
            if (!this.site.PlantsPowerMgmt.TryGetValue(payload[0], out var plant))
            {
                return Error(ErrorCode.PlantIdInvalid, payload[0]);
            }

            var idx = 2;
            plant.Mode = payload[1];
            plant.PowerWish = payload.ToUInt16(ref idx);
            return new Bytes().U8(payload[0], 0);
        }

        /// <summary>
        /// Manual test of the navigation lights: count of cycles, masks of illumination and
        /// visibility, their averages (Doubles).
        /// </summary>
        private Bytes NavLightManualTest(byte[] payload)
        {
            var idx = 3;
            this.site.NavLightManualTest = (payload[0], new NavigationLightCtrl { BitMaskNavLightCtrlIllum = payload[1], BitMaskNavLightCtrlVisibility = payload[2], IlluminationAvg = payload.ToDouble(ref idx), VisibilityAvg = payload.ToDouble(ref idx) });
            return new Bytes().U8(0);
        }

        /// <summary>
        /// Sets the farm control's parameters: the Doubles in the order of the read (action 54).
        /// </summary>
        private Bytes SetParamsFarmCtrl(byte[] payload)
        {
            var idx = 0;
            this.site.FarmCtrl = (this.site.FarmCtrl.Status, this.site.FarmCtrl.OpVals, this.site.FarmCtrl.Params.Select(value => payload.ToDouble(ref idx)).ToArray());
            return new Bytes().U8(0);
        }
    }
}
