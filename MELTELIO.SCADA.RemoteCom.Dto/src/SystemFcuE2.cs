using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Electrical values of the FCU: overall values, line values and per-phase values. The sign
    /// convention of reactive power and Phi depends on the operating mode and flips between mains
    /// and grid-forming operation.
    /// </summary>
    public class SystemFcuE2
    {
        #region Overall (all 4 lines)

        /// <summary>
        /// Voltage line to line in [V].
        /// </summary>
        public Double? VoltageLineToLine { get; set; }

        /// <summary>
        /// Graduation of current FCU voltage compared to rated voltage [%].
        /// </summary>
        public Double? VoltageRelLineToLine { get; set; }

        /// <summary>
        /// Actual active power in [W].
        /// </summary>
        public int? PowerActive { get; set; }

        /// <summary>
        /// Graduation of active power compared to rated active power [%].
        /// </summary>
        public Double? PowerActiveRel { get; set; }

        /// <summary>
        /// Actual reactive power in [VAr].
        /// </summary>
        /// <remarks>
        /// Wind-Turbine at mains:
        /// Mains Direction (all three Phases)
        /// Inductive <0
        /// Capacitive >0
        /// Grid-forming wind-turbine with external electricity supply:
        /// Wind-Turbine Direction (all three Phases):
        /// Inductive >0
        /// Capacitive <0
        /// </remarks>
        public int? PowerReactive { get; set; }

        /// <summary>
        /// Graduation of reactive power compared to rated reactive power [%].
        /// </summary>
        /// <remarks>
        /// Wind-Turbine at mains:
        /// Mains Direction (all three Phases)
        /// Inductive <0
        /// Capacitive >0
        /// Grid-forming wind-turbine with external electricity supply:
        /// Wind-Turbine Direction (all three Phases):
        /// Inductive >0
        /// Capacitive <0
        /// </remarks>
        public Double? PowerReactiveRel { get; set; }

        /// <summary>
        /// Actual apparent power in [VA].
        /// </summary>
        public uint? PowerApparent { get; set; }

        /// <summary>
        /// Powerfactor cos(PHI).
        /// 1=cos(0), -1=cos(180), 0=cos(90).
        /// </summary>
        public Double? CosPhi { get; set; }

        /// <summary>
        /// Current Phi [°].
        /// Phi=0° -> cosPhi=1
        /// Phi=180° -> cosPhi=-1
        /// Phi=+90° -> cosPhi=0
        /// Phi=-90° -> cosPhi=0
        /// </summary>
        /// <remarks>
        /// Wind-Turbine at mains:
        /// Mains Direction (all three Phases):
        /// Inductive 0…-180°
        /// Capacitive 0…+180°
        /// Grid-forming wind-turbine with external electricity supply:
        /// Wind-Turbine Direction (all three Phases):
        /// Inductive +180°…+0°
        /// Capacitive -180°…-0°
        /// </remarks>
        public Double? Phi { get; set; }

        /// <summary>
        /// Frequency in [Hz].
        /// </summary>
        public Double? Frequency { get; set; }
        #endregion

        #region Voltage
        /// <summary>
        /// Voltage U12 in [V_eff].
        /// </summary>
        public Double? VoltageU12 { get; set; }

        /// <summary>
        /// Voltage U23 in [V_eff].
        /// </summary>
        public Double? VoltageU23 { get; set; }

        /// <summary>
        /// Voltage U31 in [V_eff].
        /// </summary>
        public Double? VoltageU31 { get; set; }

        /// <summary>
        /// Voltage U1N in [V_eff].
        /// </summary>
        public Double? VoltageU1N { get; set; }

        /// <summary>
        /// Voltage U2N in [V_eff].
        /// </summary>
        public Double? VoltageU2N { get; set; }

        /// <summary>
        /// Voltage U3N in [V_eff].
        /// </summary>
        public Double? VoltageU3N { get; set; }

        /// <summary>
        /// Current L1 in [A_eff].
        /// </summary>
        public Double? CurrentL1 { get; set; }

        /// <summary>
        /// Current L2 in [A_eff].
        /// </summary>
        public Double? CurrentL2 { get; set; }

        /// <summary>
        /// Current L3 in [A_eff].
        /// </summary>
        public Double? CurrentL3 { get; set; }
        #endregion

        #region Phase L1
        /// <summary>
        /// Actual active power on phase L1 in [W].
        /// </summary>
        public int? PowerActiveL1 { get; set; }

        /// <summary>
        /// Actual active power on phase L2 in [W].
        /// </summary>
        public int? PowerActiveL2 { get; set; }

        /// <summary>
        /// Actual active power on phase L3 in [W].
        /// </summary>
        public int? PowerActiveL3 { get; set; }

        /// <summary>
        /// Actual reactive power on phase L1 in [VAr].
        /// </summary>
        /// <remarks>
        /// Wind-Turbine at mains:
        /// Mains Direction (phase 1)
        /// Inductive <0
        /// Capacitive >0
        /// Grid-forming wind-turbine with external electricity supply:
        /// Wind-Turbine Direction (phase 1):
        /// Inductive >0
        /// Capacitive <0
        /// </remarks>
        public int? PowerReactiveL1 { get; set; }

        /// <summary>
        /// Actual reactive power on phase L2 in [VAr]
        /// </summary>
        /// <remarks>
        /// Wind-Turbine at mains:
        /// Mains Direction (phase 2)
        /// Inductive <0 
        /// Capacitive >0
        /// Grid-forming wind-turbine with external electricity supply:
        /// Wind-Turbine Direction (phase 2):
        /// Inductive >0
        /// Capacitive <0
        /// </remarks>
        public int? PowerReactiveL2 { get; set; }

        /// <summary>
        /// Actual reactive power on phase L3 in [VAr]
        /// </summary>
        /// <remarks>
        /// Wind-Turbine at mains:
        /// Mains Direction (phase 3)
        /// Inductive <0
        /// Capacitive >0
        /// Grid-forming wind-turbine with external electricity supply:
        /// Wind-Turbine Direction (phase 3):
        /// Inductive >0
        /// Capacitive <0
        /// </remarks>
        public int? PowerReactiveL3 { get; set; }

        /// <summary>
        /// Actual apparent power on phase L1 in [VA].
        /// </summary>
        public int? PowerApparentL1 { get; set; }

        /// <summary>
        /// Actual apparent power on phase L2 in [VA].
        /// </summary>
        public int? PowerApparentL2 { get; set; }

        /// <summary>
        /// Actual apparent power on phase L3 in [VA].
        /// </summary>
        public int? PowerApparentL3 { get; set; }

        /// <summary>
        /// Current Phi L1 [°]
        /// Phi=0° -> cosPhi=1
        /// Phi=180° -> cosPhi=-1
        /// Phi=+90° -> cosPhi=0
        /// Phi=-90° -> cosPhi=0
        /// </summary>
        public Double? PhiL1 { get; set; }

        /// <summary>
        /// Current Phi L2 [°]
        /// Phi=0° -> cosPhi=1
        /// Phi=180° -> cosPhi=-1
        /// Phi=+90° -> cosPhi=0
        /// Phi=-90° -> cosPhi=0
        /// </summary>
        public Double? PhiL2 { get; set; }

        /// <summary>
        /// Current Phi L3 [°]
        /// Phi=0° -> cosPhi=1
        /// Phi=180° -> cosPhi=-1
        /// Phi=+90° -> cosPhi=0
        /// Phi=-90° -> cosPhi=0
        /// </summary>
        public Double? PhiL3 { get; set; }
        #endregion
    }
}
