using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Device Setpoints.
    /// </summary>
    public class SetpointSetCtrlDevice
    {
        /// <summary>
        /// ID of plant this setpoint is referred to.
        /// </summary>
        public byte IdPlant { get; set; }

        /// <summary>
        /// Is this a quality setpoint object or just a status-only object?
        /// </summary>
        public bool IsQuality { get; set; }

        #region Active power
        /// <summary>
        /// Absolute Setpoint Active Power [W^1].
        /// </summary>
        public Double? SetpointCurrentPowerAct { get; set; }

        /// <summary>
        /// Absolute Active Power Setpoint value after in-force timing constraints.
        /// </summary>
        public Double? SetpointLoadedPowerAct { get; set; }

        /// <summary>
        /// Unitary normalization of Power Active using nominal reference value.
        /// </summary>
        public Double? NominalPowerAct { get; set; }
        #endregion
        #region Reactive power
        /// <summary>
        /// Absolute Setpoint Reactive Power [Var^1].
        /// </summary>
        public Double? SetpointCurrentPowerReact { get; set; }

        /// <summary>
        /// Absolute Reactive Power Setpoint value after in-force timing constraints.
        /// </summary>
        public Double? SetpointLoadedPowerReact { get; set; }

        /// <summary>
        /// Unitary normalization of Power Reactive using nominal reference value.
        /// </summary>
        public Double? NominalPowerReact { get; set; }
        #endregion
        #region Mode: reactive power / active power
        /// <summary>
        /// Absolute power factor (cosphi) Setpoint.
        /// </summary>
        public Double? SetpointCurrentPowerReact_PowerAct { get; set; }

        /// <summary>
        /// Absolute power factor (cosphi) Setpoint after in-force timing constraints.
        /// </summary>
        public Double? SetpointLoadedPowerReact_PowerAct { get; set; }
        #endregion
        #region Voltage
        /// <summary>
        /// Absolute Voltage Setpoint[V_eff^1].
        /// </summary>
        public Double? SetpointCurrentVoltage { get; set; }

        /// <summary>
        /// Absolute Voltage Setpoint after in-force timing constraints.
        /// </summary>
        public Double? SetpointLoadedVoltage { get; set; }

        /// <summary>
        /// Unitary normalization of Voltage Setpoint using nominal voltage reference.
        /// </summary>
        public Double? NominalVoltage { get; set; }
        #endregion
        #region Frequency and limitation
        /// <summary>
        /// Percentage Absolute active power level constraint reacting to frequency level
        /// variations (Unit System System Long P-F-Variation Value).
        /// </summary>
        public Double? SetpointCurrentPowerActFreq { get; set; }

        /// <summary>
        /// Percentage Absolute active power level constraint reacting to frequency level
        /// variations (Unit System System Long P-F-Variation Value) after in-force timing constraints.
        /// </summary>
        public Double? SetpointLoadedPowerActFreq { get; set; }
        #endregion

        /// <summary>
        /// Absolute power active mode Setpoint identifier.
        /// </summary>
        public byte? CurrentModePowerAct { get; set; }

        /// <summary>
        /// Absolute power active mode Setpoint identifier after in-force timing constraints.
        /// </summary>
        public byte? LoadedModePowerAct { get; set; }

        /// <summary>
        /// Absolute power reactive mode Setpoint identifier.
        /// </summary>
        public byte? CurrentModePowerReact { get; set; }

        /// <summary>
        /// Absolute power reactive mode Setpoint identifier after in-force timing constraints.
        /// </summary>
        public byte? LoadedModePowerReact { get; set; }
    }
}
