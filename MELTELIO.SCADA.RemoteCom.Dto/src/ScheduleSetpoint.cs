/*
 * Scheduled setpoint entry for one plant at an optional time; each setpoint value is nullable, so
 * null marks a value left unset.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class ScheduleSetpoint
    {
        /// <summary>
        /// Idx and IdPlant are bytes, which limits each of them to 0..255.
        /// </summary>
        public byte Idx { get; set; }

        public byte IdPlant { get; set; }

        public DateTime? DateTime { get; set; }

        public string UserName { get; set; }

        public Double? PowerActiveRel { get; set; }

        public Double? PowerReactiveRel { get; set; }

        public Double? PowerReactive_PowerActive { get; set; }

        public Double? Voltage { get; set; }

        public Double? FrequencyPower { get; set; }

        public Double? ModePowerActive { get; set; }

        public Double? ModeReactivePower { get; set; }
    }
}
