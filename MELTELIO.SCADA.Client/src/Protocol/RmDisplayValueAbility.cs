/*
 * Holds display capabilities decoded by RemoteCtrDirecNr and turns the decimal-place count into
 * the allowed scaled range.
 */
using System;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class RmDisplayValueAbility
    {
        public bool IsSupported { get; set; }
        public byte CntDecimalPlaces { get; set; }
        public bool IsEnabledValue { get; set; }
        public bool IsEnabledIdMenu { get; set; }
        public bool IsServiceCode { get; set; }
        public bool CanNegative { get; set; }
        
        /// <summary>
        /// E.g. 2 places: -21474836.48 if negatives are allowed, else 0.
        /// </summary>
        public double CalculateValueMin()
        {
            return ((CanNegative == true) ? -2147483648 : 0) / Math.Pow(10, CntDecimalPlaces);
        }

        /// <summary>
        /// E.g. 2 places: 21474836.47 signed, 42949672.95 unsigned.
        /// </summary>
        public double CalculateValueMax()
        {
            return ((CanNegative == true) ? (uint)Int32.MaxValue : UInt32.MaxValue) / Math.Pow(10, CntDecimalPlaces);
        }
    }
}
