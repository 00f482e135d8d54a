/*
 * Decodes the FARMCTR GET_VALUE response into an operation-values object that the caller assigns
 * to LocCtrlOpVals. The runtime type of that object decides the layout. An MspgC1 object gets a
 * block of three doubles. A Super object gets a block whose optional fields depend on whether it
 * is also a FarmCtr or AppCtr subtype. Each value is an 8-byte double read with BitConverter at a
 * running offset and written into the object in place, and with a null LocCtrlOpVals no block
 * matches and nothing is read.
 */
using System;
using System.Collections.Generic;
namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Command ID=101: GET_VALUE
    ///
    /// The command issues  control operation values.
    /// </summary>
    public class CtrFarmGetValue : Com
    {
        public CtrFarmGetValue() : base("FARMCTR", bActionId: 101) { }

        /// <summary>
        /// Must be set before SetPayload runs, because it is both the layout selector and the
        /// target of the decoded values.
        /// </summary>
        public LocCtrlOpVals LocCtrlOpVals { get; set; }

        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            int iIndex = 0;

            // Three doubles at bytes 0 to 23 when this block is the first to match.
            if (this.LocCtrlOpVals is LocCtrlOpValsMspgC1)
            {
                LocCtrlOpValsMspgC1 locCtrlOpValsMspgC1 = this.LocCtrlOpVals as LocCtrlOpValsMspgC1;

                locCtrlOpValsMspgC1.dGridVoltage = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlOpValsMspgC1.dPhaseAngleValue = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlOpValsMspgC1.dAva = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
            }

            // The common fields follow at the running offset, and the inner checks insert optional
            // doubles for certain subtypes.
            if (this.LocCtrlOpVals is LocCtrlOpValsSuper)
            {
                LocCtrlOpValsSuper locCtrlOpValsSuper = this.LocCtrlOpVals as LocCtrlOpValsSuper;

                // FarmCtr1, FarmCtr4 and AppCtr1 start with an absolute power set value, which
                // shifts every later field by 8 bytes.
                if (this.LocCtrlOpVals is LocCtrlOpValsFarmCtr1 || this.LocCtrlOpVals is LocCtrlOpValsFarmCtr4 || this.LocCtrlOpVals is LocCtrlOpValsAppCtr1)
                {
                    locCtrlOpValsSuper.dAbsPowerSetValue = BitConverter.ToDouble(payload.ToArray(), iIndex);
                    iIndex = iIndex + 8;
                }

                locCtrlOpValsSuper.dRelPowerSetValue = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;


                // The same three subtypes add a phase angle set value. Example for FarmCtr1:
                // dAbsPowerSetValue 0, dRelPowerSetValue 8, dPhaseAngleSetValue 16, so
                // dAbsPowerValue is read at 24. Other subtypes read dRelPowerSetValue at 0 and
                // dAbsPowerValue at 8.
                if (this.LocCtrlOpVals is LocCtrlOpValsFarmCtr1 || this.LocCtrlOpVals is LocCtrlOpValsFarmCtr4 || this.LocCtrlOpVals is LocCtrlOpValsAppCtr1)
                {
                    locCtrlOpValsSuper.dPhaseAngleSetValue = BitConverter.ToDouble(payload.ToArray(), iIndex);
                    iIndex = iIndex + 8;
                }


                locCtrlOpValsSuper.dAbsPowerValue = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlOpValsSuper.dAbsPhaseAngleValue = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlOpValsSuper.dRelPowerCtrlValue = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlOpValsSuper.dRelPhaseAngleCtrlValue = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlOpValsSuper.dCalcPower = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlOpValsSuper.dIntegration = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlOpValsSuper.dPlantFactor = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;


                // For a FarmCtr1 this value is read at offset 80, giving 88 bytes.
                if (this.LocCtrlOpVals is LocCtrlOpValsFarmCtr1 || this.LocCtrlOpVals is LocCtrlOpValsFarmCtr4 || this.LocCtrlOpVals is LocCtrlOpValsAppCtr1)
                {
                    locCtrlOpValsSuper.dDpDtSwitch = BitConverter.ToDouble(payload.ToArray(), iIndex);
                    iIndex = iIndex + 8;
                }

                // App variants end with dAppPowerValue: at offset 88 for AppCtr1, and at 64 for
                // AppCtr2 and AppCtr3.
                if (this.LocCtrlOpVals is LocCtrlOpValsAppCtr1 || this.LocCtrlOpVals is LocCtrlOpValsAppCtr2 || this.LocCtrlOpVals is LocCtrlOpValsAppCtr3)
                {
                    locCtrlOpValsSuper.dAppPowerValue = BitConverter.ToDouble(payload.ToArray(), iIndex);
                }
            }
        }
    }
}
