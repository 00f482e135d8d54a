// RemoteControlPC
using System;
using System.Collections.Generic;
namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Command ID=55: SET_PARA
    /// </summary>
    public class CtrFarmSetPara : CtrlScada
    {
        /// <summary>
        /// The runtime type selects which fields are appended. With null, only the presetting
        /// entries, if any, are sent.
        /// </summary>
        public locCtrlParams LocCtrlParams { get; set; }

        public CtrFarmSetPara() : base("FARMCTR", bActionId: 55) { }

        /// <summary>
        /// Builds the SET_PARA payload: presetting entries first, then the type-specific values,
        /// each written as 8 bytes by BitConverter in machine byte order.
        /// </summary>
        protected override List<byte> GetPayload()
        {
            List<byte> payload = new List<byte>();

            // Set in Constructor of CtrlScada; dynamic interface
            if (LocCtrlSetValPresettings != null)
            {
                // Entries take 20 bytes each, or 24 with IsEsdd. With two entries and IsEsdd
                // false, the parameters start at byte 40.
                EditLocCtrlSetValPresettings(payload);
            }

            // Each field below is read through .Value, so every field the chosen type writes must
            // hold a value before the payload is built.
            if (LocCtrlParams is locCtrlParamsMan1Sub1)
            {
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dRelPowerSetValue.Value));
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dPhaseAngleSetValue.Value));
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dRelReactPowerSetValue.Value));
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dFrequencyPower.Value));
            }

            // Eleven doubles, 88 bytes, in the order CtrFarmGetPara reads them.
            if (LocCtrlParams is locCtrlParamsMspgC1)
            {
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dVoltage0.Value));
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dVoltageMin.Value));
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dVoltageMax.Value));
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dPhi0.Value));
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dPhiMin.Value));
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dPhiMax.Value));
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dSlopeMin.Value));
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dSlopeMax.Value));
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dRelPowerMax.Value));
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dVoltageSetValue.Value));
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dTpTime.Value));
            }

            // Six common doubles come first. The optional fields below are inserted under the same
            // subtype conditions CtrFarmGetPara uses when reading them.
            if (LocCtrlParams is locCtrlParamsSuper)
            {
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dDefRelPower.Value));
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dDefPhaseAngle.Value));
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dPowerSlope.Value));
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dPhaseSlope.Value));
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.d100PercentPower.Value));
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dPowerCtrlConst1.Value));

                // Variants 2 and 3 insert dPowerSetValue before dPowerCtrlHyst. For variant 1,
                // dPowerCtrlHyst directly follows the six common values.
                if (LocCtrlParams is locCtrlParamsFarmCtr2 || LocCtrlParams is locCtrlParamsFarmCtr3 || LocCtrlParams is locCtrlParamsAppCtr2 || LocCtrlParams is locCtrlParamsAppCtr3)
                {
                    payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dPowerSetValue.Value));
                }

                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dPowerCtrlHyst.Value));

                if (LocCtrlParams is locCtrlParamsFarmCtr2 || LocCtrlParams is locCtrlParamsFarmCtr3 || LocCtrlParams is locCtrlParamsAppCtr2 || LocCtrlParams is locCtrlParamsAppCtr3)
                {
                    payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dDpDtSwitch.Value));

                }
                // Only variant 2 sends a phase angle set value at this point.
                if (LocCtrlParams is locCtrlParamsFarmCtr2 || LocCtrlParams is locCtrlParamsAppCtr2)
                {
                    payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dPhaseAngleSetValue.Value));
                }

                // Example for a FarmCtr2 object with no presettings: the common values fill bytes
                // 0-47, followed by dPowerSetValue, dPowerCtrlHyst, dDpDtSwitch and
                // dPhaseAngleSetValue. So dPhaseAngleMin lands at 80.
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dPhaseAngleMin.Value));
                payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dPhaseAngleMax.Value));

                // Variants 1 and 2 add the two phi control values. A FarmCtr1 payload with no
                // presettings ends here at 88 bytes.
                if (LocCtrlParams is locCtrlParamsFarmCtr1 || LocCtrlParams is locCtrlParamsFarmCtr2 || LocCtrlParams is locCtrlParamsAppCtr1 || LocCtrlParams is locCtrlParamsAppCtr2)
                {
                    payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dPhiCtrlConst2.Value));
                    payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dPhiCtrlHyst.Value));
                }
                // App variants add dAppPowerMax as the final double.
                if (LocCtrlParams is locCtrlParamsAppCtr1 || LocCtrlParams is locCtrlParamsAppCtr2 || LocCtrlParams is locCtrlParamsAppCtr3)
                {
                    payload.AddRange(BitConverter.GetBytes(LocCtrlParams.dAppPowerMax.Value));
                }
            }

            return payload;
        }
    }
}
