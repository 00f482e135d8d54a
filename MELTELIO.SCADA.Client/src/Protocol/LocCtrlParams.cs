/*
 * A parameter set for local control, held as nullable values where null means not set. It comes
 * with a shallow Clone and a family of empty subclasses that share the same properties as separate
 * types.
 */
using System;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class locCtrlParams
    {
        /// <summary>
        /// MemberwiseClone copies every property; all are nullable value types, so changing the
        /// clone leaves the original unchanged.
        /// </summary>
        public    object Clone()
        {
            return MemberwiseClone();
        }

        public    Double?         dRelPowerSetValue       { get; set; }

        public    Double?         dRelReactPowerSetValue  { get; set; }

        public    Double?         dFrequencyPower         { get; set; }

        public    Double?         dVoltage0               { get; set; }

        public    Double?         dVoltageMin             { get; set; }

        public    Double?         dVoltageMax             { get; set; }

        public    Double?         dPhi0                   { get; set; }

        public    Double?         dPhiMin                 { get; set; }

        public    Double?         dPhiMax                 { get; set; }

        public    Double?         dSlopeMin               { get; set; }

        public    Double?         dSlopeMax               { get; set; }

        public    Double?         dRelPowerMax            { get; set; }

        public    Double?         dVoltageSetValue        { get; set; }

        public    Double?         dTpTime                 { get; set; }

        public    Double?         dDefRelPower            { get; set; }

        public    Double?         dDefPhaseAngle          { get; set; }

        public    Double?         dPowerSlope             { get; set; }

        public    Double?         dPhaseSlope             { get; set; }

        public    Double?         d100PercentPower        { get; set; }

        public    Double?         dPowerCtrlConst1        { get; set; }

        public    Double?         dPowerSetValue          { get; set; }

        public    Double?         dPhaseAngleSetValue     { get; set; }

        public    Double?         dPowerCtrlHyst          { get; set; }

        public    Double?         dDpDtSwitch             { get; set; }

        public    Double?         dPhaseAngleMin          { get; set; }

        public    Double?         dPhaseAngleMax          { get; set; }

        public    Double?         dPhiCtrlConst2          { get; set; }

        public    Double?         dPhiCtrlHyst            { get; set; }

        /// <summary>
        /// The only flag among the numeric values; null leaves it undecided rather than false.
        /// </summary>
        public    Boolean?        oIsSetValuePresettings  { get; set; }

        public    Double?         dAppPowerMax            { get; set; }

    }

    /// <summary>
    /// Adds no members. It and the classes below differ only in type, and the FarmCtr and AppCtr
    /// variants derive from locCtrlParamsSuper, so code that takes that type accepts them.
    /// </summary>
    public class locCtrlParamsMan1Sub1  : locCtrlParams
    {
    }

    public class locCtrlParamsMspgC1    : locCtrlParams
    {
    }

    /// <summary>
    /// Intermediate base with no members of its own.
    /// </summary>
    public class locCtrlParamsSuper     : locCtrlParams
    {
    }

    public class locCtrlParamsFarmCtr1  : locCtrlParamsSuper
    {
    }

    public class locCtrlParamsFarmCtr2  : locCtrlParamsSuper
    {
    }

    public class locCtrlParamsFarmCtr3  : locCtrlParamsSuper
    {
    }

    public class locCtrlParamsFarmCtr4  : locCtrlParamsSuper
    {
    }

    public class locCtrlParamsAppCtr1   : locCtrlParamsSuper
    {
    }

    public class locCtrlParamsAppCtr2   : locCtrlParamsSuper
    {
    }

    public class locCtrlParamsAppCtr3   : locCtrlParamsSuper
    {
    }
}
