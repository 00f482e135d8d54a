using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// UPS error flags and operating values. The doubles default to zero when unset.
    /// </summary>
    public class UpsOperatingValue
    {
        /// <summary>
        /// Communication error
        /// </summary>
        public bool IsComErr { get; set; }

        /// <summary>
        /// Error of the grid supply
        /// </summary>
        public bool IsGridSupplyErr { get; set; }

        /// <summary>
        /// Error from the battery charger
        /// </summary>
        public bool IsBatteryChargeErr { get; set; }

        /// <summary>
        /// Defect from the battery
        /// </summary>
        public bool IsBatteryErr { get; set; }

        /// <summary>
        /// Error from the UPS
        /// </summary>
        public bool IsUpsErr { get; set; }

        /// <summary>
        /// Incompatibility of RaSCo with the vendor
        /// </summary>
        public bool IsIncompatible { get; set; }

        /// <summary>
        /// The grid voltage
        /// </summary>
        public Double GridVoltage { get; set; }

        /// <summary>
        /// Output voltage
        /// </summary>
        public Double OutputVoltage { get; set; }

        /// <summary>
        /// The grid frequency (50Hz/60Hz)
        /// </summary>
        public Double Frequency { get; set; }

        /// <summary>
        /// Battery voltage
        /// </summary>
        public Double BatteryVoltage { get; set; }
    }
}
