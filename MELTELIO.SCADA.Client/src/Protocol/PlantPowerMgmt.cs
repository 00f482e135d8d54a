using System;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents a plant power management.
    /// </summary>
    public class PlantPowerMgmt
    {
        /// <summary>
        /// Defines special modes which signal a non initialized, service is executed or deactivated state.
        /// </summary>
        public enum Mode : byte
        {
            /// <summary>
            /// Boot synchronization.
            /// </summary>
            Sync = 0xFF,

            /// <summary>
            /// Power management gets error.
            /// </summary>
            Error = 0xFE,

            /// <summary>
            /// Deactivated by WEC; 255 = power set to 00/100% power
            /// </summary>
            Deactivated = 0xFD
        };

        /// <summary>
        /// Defines special modes which signal a non initialized, service is executed or deactivated state.
        /// </summary>
        public enum PowerOffered : ushort
        {
            /// <summary>
            /// Boot synchronization.
            /// </summary>
            Sync = 0xFFFF,

            /// <summary>
            /// Power management gets error.
            /// </summary>
            Error = 0xFFFE
        };

        /// <summary>
        /// Gets or sets a boolean whether the power management is initialized.
        /// </summary>
        public bool IsInit { get; set; }

        /// <summary>
        /// Gets or sets a boolean whether a service operation is running.
        /// </summary>
        public bool IsService { get; set; }

	    /// <summary>
        /// Gets or sets the date and time.
        /// </summary>
        public DateTime? DateTime { get; set; }

	    /// <summary>
        /// Gets or sets the error.
        /// </summary>
        public byte Error { get; set; }

	    /// <summary>
        /// Gets or sets the error count.
        /// </summary>
        public byte CntError { get; set; }

	    /// <summary>
        /// Gets or sets the priority.
        /// </summary>
        public byte Priority { get; set; }

	    /// <summary>
        /// Gets or sets the power management mode of the operating system in kW
        /// 0: Power management off (0 %)
        /// 1 - 100: Power managment by level (0 - 100 %)
        /// 255: Set 0 %; no power management
        /// 65535:  No power management
        /// 65534: Power mgmt. error: power management is active but the wec, value can’t be set
        /// 65533: Self-test of power management is active, value can’t be set
        /// Other values: Reserved
        /// </summary>
        public Mode ModeOp { get; set; }

	    /// <summary>
        /// Gets or sets the power management mode which is transfered by WEC-Scada.
        /// 0: Power management off (0 %)
        /// 1 - 100: Power managment by level (0 - 100 %)
        /// 255: Set 0 %; no power management
        /// 65535:  No power management
        /// 65534: Power mgmt. error: power management is active but the wec, value can’t be set
        /// 65533: Self-test of power management is active, value can’t be set
        /// Other values: Reserved
        /// </summary>
        public Mode ModeTx { get; set; }

	    /// <summary>
        /// Gets or sets the power management mode which is received by WEC.
        /// 0: Power management off (0 %)
        /// 1 - 100: Power management by level (0 - 100 %)
        /// 255: Set 0 %; no power management
        /// 65535:  No power management
        /// 65534: Power mgmt. error: power management is active but the wec, value can’t be set
        /// 65533: Self-test of power management is active, value can’t be set
        /// Other values: Reserved
        /// </summary>
        public Mode ModeRx { get; set; }

	    /// <summary>
        /// Gets or sets the duration since plant related ScadaPLCs have taken over the functions in hours, original value in seconds.
        /// </summary>
        public uint Duration { get; set; }

	    /// <summary>
        /// Gets or sets the rest seconds which are not taken into account in duration, duration = hours + seconds (needed because STL really transfers seconds as 32 bits so they're digits since 1901 without decimal places).
        /// </summary>
        public uint Seconds { get; set; }

	    /// <summary>
        /// Gets or sets the active WEC power request received back by the WEC's Power Curve Control System in kW.
        /// 0 - Nominal Power: Output Power (0 - nominal power)
        /// Reserved: 255 = Sync / system standard
        /// 65535 = Sync / system standard
        /// 65534 = Error (e.g. reading not possible)
        /// 65533 - 64513: Reserved 
        /// 64512 = Deactivated (e.g. power management is deactivated by a power management disable command from SCADA => e.g. 0 %)
        /// Other values: Reserved
        /// </summary>
        public PowerOffered PowerWecXOff { get; set; }

	    /// <summary>
        /// Gets or sets the power consumption in kW = Sum of the power demand of the WEC selected by the power management control system.
        /// </summary
        public ushort PowerWecXCons { get; set; }

	    /// <summary>
        /// Gets or sets the current power consumption in kW = Power consumption of the WEC selected by the power management control system.
        /// </summary
        public ushort PowerWecXCons1 { get; set; }

	    /// <summary>
        /// Gets or sets the user requirement in kW.
        /// </summary
        public ushort PowerWish { get; set; }

	    /// <summary>
        /// Gets or sets the nominal power in kW.
        /// </summary
        public ushort PowerNominal { get; set; }

	    /// <summary>
        /// Gets or sets the max reference point in kW. With "Max. capacity of power management" the maximum power consumption of the wind turbine can be limited, as required by the provider.
        /// </summary>
        public ushort PowerMax { get; set; }

	    /// <summary>
        /// Gets or sets the default power in kW; in this period reserved for voltage at 5% of maximum reference point of the power management, setting to 0 with external command via power management interface or in event of communication disturbance.
        /// </summary>
        public ushort PowerDefault { get; set; }

	    /// <summary>
        /// Gets or sets the power average in kW.
        /// </summary>
        public double PowerLogAvg { get; set; }

	    /// <summary>
        /// Gets or sets the power maximum in kW.
        /// </summary>
        public double PowerLogMax { get; set; }

	    /// <summary>
        /// Gets or sets the power minimum in kW.
        /// </summary>
        public double PowerLogMin { get; set; }
    }
}
