/*
 * Holds one plant's setpoint data: active and reactive power, voltage and frequency setpoints,
 * nominal values and mode bytes. Each is nullable, so an unset value stays distinct from zero.
 */
using System;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class SetpointSetCtrlDevice
    {
        public Byte IdPlant { get; set; }
        public Boolean IsQuality { get; set; }

        public Double? SetpointCurrentPowerAct { get; set; }
        public Double? SetpointLoadedPowerAct { get; set; }
        public Double? NominalPowerAct { get; set; }

        public Double? SetpointCurrentPowerReact { get; set; }
        public Double? SetpointLoadedPowerReact { get; set; }
        public Double? NominalPowerReact { get; set; }
        public Double? SetpointCurrentPowerReact_PowerAct { get; set; }
        public Double? SetpointLoadedPowerReact_PowerAct { get; set; }

        public Double? SetpointCurrentVoltage { get; set; }
        public Double? SetpointLoadedVoltage { get; set; }
        public Double? NominalVoltage { get; set; }

        public Double? SetpointCurrentPowerActFreq { get; set; }
        public Double? SetpointLoadedPowerActFreq { get; set; }

        /// <summary>
        /// Mode fields are raw bytes; nothing here maps them to named modes.
        /// </summary>
        public Byte? CurrentModePowerAct { get; set; }
        public Byte? LoadedModePowerAct { get; set; }

        public Byte? CurrentModePowerReact { get; set; }
        public Byte? LoadedModePowerReact { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, but every property is a value type or nullable
        /// value type, so the copy shares no state and edits to one never reach the other.
        /// </summary>
        public SetpointSetCtrlDevice Clone()
        {
            return MemberwiseClone() as SetpointSetCtrlDevice;
        }
    }

}
