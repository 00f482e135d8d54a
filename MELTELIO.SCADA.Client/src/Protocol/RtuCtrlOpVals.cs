/*
 * Holds the operating values parsed by RtuCtrGetValue, with properties in the order of the reply
 * layout.
 */
namespace MELTELIO.SCADA.Client.Protocol
{
    public class RtuCtrlOpVals
    {
        /// <summary>
        /// True when the first reply byte is non-zero.
        /// </summary>
        public bool oIsCtrlFaulty { get; set; }
        /// <summary>
        /// This byte and the next six are stored as raw codes, without any decoding.
        /// </summary>
        public byte bErrId { get; set; }
        public byte bErr { get; set; }
        public byte bModePower { get; set; }
        public byte bStatusPower { get; set; }
        public byte bModeReactPower { get; set; }
        public byte bStatusReactPower { get; set; }
        public byte bWecCtrl { get; set; }
        /// <summary>
        /// From here on, each property is one eight-byte double, starting at reply offset 8.
        /// </summary>
        public double dSampleRate { get; set; }
        public double dInfoNap { get; set; }
        public double dSetPointPower { get; set; }
        public double dSetPointReactPower_Power { get; set; }
        public double dSetPointReactPower { get; set; }
        public double dSetValFreqPower { get; set; }
        public double dValPower { get; set; }
        public double dValReactPower_Power { get; set; }
        public double dValReactPower { get; set; }
        public double dValVoltage { get; set; }
        public double dValFreq { get; set; }
        public double dSetValPower { get; set; }
        public double dSetValReactPower_Power { get; set; }
        public double dSetValReactPower { get; set; }
        public double dWecSetPointPower { get; set; }
        public double dWecSetPointReactPower_Power { get; set; }
        public double dWecSetPointReactPower { get; set; }
        public double dWecSetPointFreqPower { get; set; }
        public double dWecSetPointNap { get; set; }
    }
}
