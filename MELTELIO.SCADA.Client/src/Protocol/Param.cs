using System;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents a plant parameter.
    /// </summary>
    public class Param
    {
        /// <summary>
        /// Creates a new object that is a copy of the object,
        /// </summary>
        /// 
        /// <returns>A new object that is a copy of this instance.</returns>
        public object Clone()
        {
            // Shallow copy: the value-type fields are duplicated, but the copy refers to the same
            // UserName string, which cannot change in place, so the two objects stay independent.
            return MemberwiseClone();
        }

        /// <summary>
        /// Gets or sets the date time of the change.
        /// </summary>
        public DateTime? DateTimeChange { get; set; }

        /// <summary>
        /// Gets or sets the key of the parameter.
        /// </summary>
        public ushort wKey { get; set; }

        /// <summary>
        /// Gets or sets the error code.
        /// </summary>
        public Com.processErrCode? bProcessErrCode { get; set; }

        /// <summary>
        /// Gets or sets the id of the plant.
        /// </summary>
        public byte bPlantId { get; set; }

        /// <summary>
        /// Gets or sets the name of the user who has authored the change.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the data point quality.
        /// </summary>
        public byte bDataPointQuality { get; set; }

        /// <summary>
        /// Gets or sets the control type.
        /// </summary>
        public ControlType bControlType { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public double dValue { get; set; }

        /// <summary>
        /// Gets or sets a value whether the value is set.
        /// </summary>
        public bool oIsValueSet { get; set; }
    }
}
