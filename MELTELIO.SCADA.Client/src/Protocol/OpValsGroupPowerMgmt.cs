namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Defines the operation values of the group power management.
    /// </summary>
    public class OpValsGroupPowerMgmt
    {
        /// <summary>
        /// Defines types of sensor.
        /// </summary>
        public enum typeSensor : byte
        {
            /// <summary>
            /// Sum of the plants of the group.
            /// </summary>
            SumPlants = 0,

            /// <summary>
            /// RTU.
            /// </summary>
            Rtu = 1,

            /// <summary>
            /// FCU.
            /// </summary>
            Fcu = 2,

            /// <summary>
            /// GDA.
            /// </summary>
            Gda = 3
        }

        /// <summary>
        /// Gets or sets the type of the sensor.
        /// </summary>
        public typeSensor? TypeSensor { get; set; }

        /// <summary>
        /// Gets or sets the status of the sensor.
        /// </summary>
        public byte? StatusSensor { get; set; }

        /// <summary>
        /// Gets or sets the status of the contollers.
        /// </summary>
        public byte? StatusContr { get; set; }

        /// <summary>
        /// Gets or sets the id of the plant of the sensor.
        /// </summary>
        public byte? PlantIdSensor { get; set; }

        /// <summary>
        /// Gets or sets the average value of the sensor in %.
        /// </summary>
        public double? SensorAvg { get; set; }

        /// <summary>
        /// Gets or sets the maximum value of the sensor in %.
        /// </summary>
        public double? SensorMax { get; set; }

        /// <summary>
        /// Gets or sets the minimum value of the sensor in %.
        /// </summary>
        public double? SensorMin { get; set; }

        /// <summary>
        /// Gets or sets the average set value of the controllers in %.
        /// </summary>
        public double? ContrAvg { get; set; }

        /// <summary>
        /// Gets or sets the maximum set value of the controllers in %.
        /// </summary>
        public double? ContrMax { get; set; }

        /// <summary>
        /// Gets or sets the minimum set value of the controllers in %.
        /// </summary>
        public double? ContrMin { get; set; }

        /// <summary>
        /// Gets or sets the hysteresis active power value in %.
        /// </summary>
        public double? HystP { get; set; }

        /// <summary>
        /// Gets or sets the possible active power value in %.
        /// </summary>
        public double? PPos { get; set; }

        /// <summary>
        /// Gets or sets the active power setpoint value in %.
        /// </summary>
        public double? SetpointPowerActive { get; set; }
    }
}
