/*
 * Holds the RTU controller interface parameters that RtuCtrGetParam fills and RtuCtrSetParam
 * sends, in the property order of their wire layout.
 */
using System;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class RtuCtrlIfParam
    {
        public bool IsActuatorStop { get; set; }
        public bool IsSigNapOk { get; set; }
        /// <summary>
        /// The constructor sets this to true. Only RtuCtrSetParam uses it, writing it at byte 3,
        /// and RtuCtrGetParam never overwrites it.
        /// </summary>
        public bool IsSetUseLastSetpoint { get; set; }
        public bool IsUseLastSetpoint { get; set; }
        public bool IsUseLastSetpointActPower { get; set; }
        public bool IsUseLastSetpointReactPower { get; set; }
        /// <summary>
        /// Filled by RtuCtrGetParam from byte 6; RtuCtrSetParam does not send it.
        /// </summary>
        public bool IsActuatorActive { get; set; }
        public double SampleRate { get; set; }
        public double RelDefPower { get; set; }
        public double SlopPower { get; set; }
        public double DefSlopPower { get; set; }
        public double MinPower { get; set; }
        public double MaxPower { get; set; }
        /// <summary>
        /// Nullable, like RelDefReactPower and DefFreqPower: a null is sent as 32.767 here, and as
        /// 327.67 and 127 for the other two.
        /// </summary>
        public Double? DefReactPower_Power { get; set; }
        public double SlopReactPower_Power { get; set; }
        public double DefSlopReactPower_Power { get; set; }
        public double MinReactPower_Power { get; set; }
        public double MaxReactPower_Power { get; set; }
        public double? RelDefReactPower { get; set; }
        public double SlopReactPower { get; set; }
        public double DefSlopReactPower { get; set; }
        public double MinReactPower { get; set; }
        public double MaxReactPower { get; set; }
        public Double? DefFreqPower { get; set; }
        public double TimeoutFreqPower { get; set; }
        public double MinFreqPower { get; set; }
        public double MaxFreqPower { get; set; }
        
        public RtuCtrlIfParam()
        {
            IsSetUseLastSetpoint = true;
        }
    }
}
