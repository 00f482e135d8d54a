// RemoteControlPC
using System;
using System.Collections.Generic;
namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Command ID=54: GET_PARA
    /// </summary>
    public class CtrFarmGetPara : CtrlScada
    {
        /// <summary>
        /// Caller-supplied parameter object: its runtime type picks which doubles SetPayload reads,
        /// and it is filled in place. If it is null, none of the type checks match and only the
        /// presetting entries are read.
        /// </summary>
        public locCtrlParams LocCtrlParams { get; set; }

        public CtrFarmGetPara() : base("FARMCTR", bActionId: 54) { }

        /// <summary>
        /// Decodes the GET_PARA response. Values are 8-byte doubles read with BitConverter in the
        /// machine's byte order, and iIndex advances by 8 after each one. The type blocks are
        /// separate if statements, so iIndex carries over if an object matches more than one.
        /// </summary>
        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            int iIndex = 0;

            // Set in Constructor of CtrlScada; dynamic interface
            if (LocCtrlSetValPresettings != null)
            {
                // Entries are appended to the existing list, so it is emptied before each response.
                LocCtrlSetValPresettings.Clear();
                // Consumes the payload from offset 0 in 20-byte entries, or 24 with IsEsdd, up to
                // its end. It uses its own index, so iIndex below still starts at 0.
                ReadLocCtrlSetValPresettings(payload);
            }

            // Four doubles, bytes 0 to 31 when this is the first block to match.
            if (LocCtrlParams is locCtrlParamsMan1Sub1)
            {
                locCtrlParamsMan1Sub1 locCtrlParamsMan1Sub1 = LocCtrlParams as locCtrlParamsMan1Sub1;

                locCtrlParamsMan1Sub1.dRelPowerSetValue = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlParamsMan1Sub1.dPhaseAngleSetValue = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlParamsMan1Sub1.dRelReactPowerSetValue = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlParamsMan1Sub1.dFrequencyPower = BitConverter.ToDouble(payload.ToArray(), iIndex);
            }

            // Eleven doubles in fixed order, 88 bytes in total.
            if (LocCtrlParams is locCtrlParamsMspgC1)
            {
                locCtrlParamsMspgC1 locCtrlParamsMspgC1 = LocCtrlParams as locCtrlParamsMspgC1;

                locCtrlParamsMspgC1.dVoltage0 = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlParamsMspgC1.dVoltageMin = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlParamsMspgC1.dVoltageMax = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlParamsMspgC1.dPhi0 = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlParamsMspgC1.dPhiMin = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlParamsMspgC1.dPhiMax = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlParamsMspgC1.dSlopeMin = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlParamsMspgC1.dSlopeMax = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlParamsMspgC1.dRelPowerMax = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlParamsMspgC1.dVoltageSetValue = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlParamsMspgC1.dTpTime = BitConverter.ToDouble(payload.ToArray(), iIndex);
            }

            // Six common doubles fill bytes 0 to 47, then come fields that depend on the concrete
            // subtype. CtrFarmSetPara writes the shared fields under the same conditions, so the
            // two must stay aligned.
            if (LocCtrlParams is locCtrlParamsSuper)
            {
                locCtrlParamsSuper locCtrlParamsSuper = LocCtrlParams as locCtrlParamsSuper;

                locCtrlParamsSuper.dDefRelPower = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlParamsSuper.dDefPhaseAngle = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlParamsSuper.dPowerSlope = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlParamsSuper.dPhaseSlope = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlParamsSuper.d100PercentPower = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlParamsSuper.dPowerCtrlConst1 = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;

                // Only the FarmCtr2/3 and AppCtr2/3 variants carry a power set value between
                // dPowerCtrlConst1 and dPowerCtrlHyst. For the others, dPowerCtrlHyst is read at
                // offset 48.
                if (LocCtrlParams is locCtrlParamsFarmCtr2 || LocCtrlParams is locCtrlParamsFarmCtr3 || LocCtrlParams is locCtrlParamsAppCtr2 || LocCtrlParams is locCtrlParamsAppCtr3)
                {
                    locCtrlParamsSuper.dPowerSetValue = BitConverter.ToDouble(payload.ToArray(), iIndex);
                    iIndex = iIndex + 8;
                }

                locCtrlParamsSuper.dPowerCtrlHyst = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;

                if (LocCtrlParams is locCtrlParamsFarmCtr2 || LocCtrlParams is locCtrlParamsFarmCtr3 || LocCtrlParams is locCtrlParamsAppCtr2 || LocCtrlParams is locCtrlParamsAppCtr3)
                {
                    locCtrlParamsSuper.dDpDtSwitch = BitConverter.ToDouble(payload.ToArray(), iIndex);
                    iIndex = iIndex + 8;
                }

                // Only variant 2 carries a phase angle set value at this point.
                if (LocCtrlParams is locCtrlParamsFarmCtr2 || LocCtrlParams is locCtrlParamsAppCtr2)
                {
                    locCtrlParamsSuper.dPhaseAngleSetValue = BitConverter.ToDouble(payload.ToArray(), iIndex);
                    iIndex = iIndex + 8;
                }

                // Example for an object that is also a FarmCtr2: common values at 0-47,
                // dPowerSetValue 48, dPowerCtrlHyst 56, dDpDtSwitch 64, dPhaseAngleSetValue 72. So
                // dPhaseAngleMin is read at 80 and dPhaseAngleMax at 88.
                locCtrlParamsSuper.dPhaseAngleMin = BitConverter.ToDouble(payload.ToArray(), iIndex);

                iIndex = iIndex + 8;
                locCtrlParamsSuper.dPhaseAngleMax = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;

                // Variants 1 and 2 carry the two phi control values. For a FarmCtr1 they sit at 72
                // and 80, for 88 bytes in total.
                if (LocCtrlParams is locCtrlParamsFarmCtr1 || LocCtrlParams is locCtrlParamsFarmCtr2 || LocCtrlParams is locCtrlParamsAppCtr1 || LocCtrlParams is locCtrlParamsAppCtr2)
                {
                    locCtrlParamsSuper.dPhiCtrlConst2 = BitConverter.ToDouble(payload.ToArray(), iIndex);
                    iIndex = iIndex + 8;
                    locCtrlParamsSuper.dPhiCtrlHyst = BitConverter.ToDouble(payload.ToArray(), iIndex);
                    iIndex = iIndex + 8;
                }

                //only for 0x22 and 0x23
                if (LocCtrlParams is locCtrlParamsFarmCtr2 || LocCtrlParams is locCtrlParamsFarmCtr3 || LocCtrlParams is locCtrlParamsAppCtr2 || LocCtrlParams is locCtrlParamsAppCtr3)
                {
                    // The flag travels as a full 8-byte double, and any non-zero value, NaN
                    // included, becomes true.
                    locCtrlParamsSuper.oIsSetValuePresettings = BitConverter.ToDouble(payload.ToArray(), iIndex) != 0 ? true : false;
                    iIndex = iIndex + 8;
                }

                // App variants append dAppPowerMax after every other field of their subtype. For
                // an AppCtr2 that is offset 120.
                if (LocCtrlParams is locCtrlParamsAppCtr1 || LocCtrlParams is locCtrlParamsAppCtr2 || LocCtrlParams is locCtrlParamsAppCtr3)
                {
                    locCtrlParamsSuper.dAppPowerMax = BitConverter.ToDouble(payload.ToArray(), iIndex);
                    iIndex = iIndex + 8;
                }
            }
        }
    }
}
