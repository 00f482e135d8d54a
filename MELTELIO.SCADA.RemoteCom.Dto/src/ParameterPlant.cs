using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Value of one parameter of a plant, together with the plant's local and UTC change
    /// timestamps.
    /// </summary>
    public class ParameterPlant
    {
        /// <summary>
        /// ID of the corresponding plant or E-Site plant
        /// </summary>
        public byte IdDevice { get; set; }

        /// <summary>
        /// Plant's timestamp
        /// </summary>
        public DateTime? DateTimeChange { get; set; }

        /// <summary>
        /// Timestamp in UTC
        /// </summary>
        public DateTime? DateTimeUtcChange { get; set; }

        /// <summary>
        /// Parameter identification
        /// </summary>
        public UInt16 Key { get; set; }

        /// <summary>
        /// Error code (IEC 60870-5-101)
        /// </summary>
        public ErrorCode? ErrorCode { get; set; }

        /// <summary>
        /// Name of the user who changed the parameter.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Raw quality byte, passed on without decoding.
        /// </summary>
        public byte DataPointQuality { get; set; }

        /// <summary>
        /// The fully qualified name is needed because the enum lives in the Commons namespace.
        /// </summary>
        public MELTELIO.SCADA.Commons.Enum.ControlType ControlType { get; set; }

        public Double Value { get; set; }

        /// <summary>
        /// Value is not nullable, so this flag tells a set value apart from the default zero.
        /// </summary>
        public bool IsValueSet { get; set; }
    }
}
