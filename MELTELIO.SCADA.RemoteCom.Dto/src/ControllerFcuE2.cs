/*
 * Holds a timestamped snapshot of an FcuE2 controller. It has info blocks for the controller, the
 * Wec and three interfaces, internal setpoints and Pcc minimum and maximum limits. Groups for P,
 * P_F, Q, U and Phi then hold external setpoints, applied relative values, actual and control
 * values, and mode, status and limit cause. Each external setpoint is a SetValueExt with an end
 * value, its relative form and a ramped relative value. Most numbers are nullable doubles, so
 * readings that are missing stay null.
 */
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class ControllerFcuE2 : TimeBased
    {
        /// <summary>
        /// Makes a shallow copy, so the SetValueExt instances are shared with the original; setting
        /// SetValueExtP1.EndValue through either object shows up on both. The as-cast does not
        /// yield null, because MemberwiseClone keeps the runtime type, which is ControllerFcuE2 or
        /// a type derived from it.
        /// </summary>
        public ControllerFcuE2 Clone() => MemberwiseClone() as ControllerFcuE2;

        public InfoControllerFcuE2 InfoController { get; set; }

        public InfoWecFcuE2 InfoWec { get; set; }

        public InfoInterface1FcuE2 InfoInterface1 { get; set; }

        public InfoInterface2FcuE2 InfoInterface2 { get; set; }

        public InfoInterface3FcuE2 InfoInterface3 { get; set; }

        public double? SetValueGradientP { get; set; }

        public double? SetValueInternP { get; set; }

        public double? SetValueInternReserveP_F { get; set; }

        public double? SetValueInternQ { get; set; }

        public double? SetValueInternU { get; set; }

        public double? LimitMinPCC_P { get; set; }

        public double? LimitMaxPCC_P { get; set; }

        public double? LimitMinPCC_Q { get; set; }

        public double? LimitMaxPCC_Q { get; set; }

        public LimitationP LimitationP { get; set; }

        public LimitationQ LimitationQ { get; set; }

        public SetValueExt SetValueExtP1 { get; set; }

        public SetValueExt SetValueExtP2 { get; set; }

        public SetValueExt SetValueExtP3 { get; set; }

        public SetValueExt SetValueExtP4 { get; set; }

        public double? SetValueRelAppliedP { get; set; }

        public double? RelP { get; set; }

        public double? ControlValueRelP { get; set; }

        public ModusP ModusP { get; set; }

        public StatusP StatusP { get; set; }

        public LimitCauseP LimitCauseP { get; set; }

        public double? SetValueExternP_F { get; set; }

        public double? SetValueRelExternP_F { get; set; }

        public double? SetValueRelAppliedP_F { get; set; }

        public double? Frequency { get; set; }

        public double? ControlValueRelP_F { get; set; }

        public StatusP_F StatusP_F { get; set; }

        public SetValueExt SetValueExtQ { get; set; }

        public double? SetValueRelAppliedQ { get; set; }

        public double? RelQ { get; set; }

        public double? ControlValueRelQ { get; set; }

        public ModusQ ModusQ { get; set; }

        public StatusQ StatusQ { get; set; }

        public LimitCauseQ LimitCauseQ { get; set; }

        public SetValueExt SetValueExtU { get; set; }

        public double? SetValueRelAppliedU { get; set; }

        public double? RelU { get; set; }

        public double? SetValueExtEndValueCosPhi { get; set; }

        public double? SetValueExtEndValuePhi { get; set; }

        public double? SetValueExtRampedPhi { get; set; }

        public double? SetValueRelAppliedPhi { get; set; }

        public double? Phi { get; set; }
    }

    /// <summary>
    /// Holds the end value, the relative end value and the ramped relative value of an external
    /// setpoint, all nullable.
    /// </summary>
    public class SetValueExt
    {
        public double? EndValue { get; set; }

        public double? RelEndValue { get; set; }

        public double? RelRamped { get; set; }
    }
}
