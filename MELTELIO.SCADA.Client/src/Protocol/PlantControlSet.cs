using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents a control com object for control set values. <br />
    /// [From LogProcessInfo 2013-09-16]
    /// </summary>
    public class PlantControlSet : Com
    {
        private readonly Version VersionProtocol;

        /// <summary>
        /// Creates a new object.
        /// </summary>
        /// <param name="versionProtocol">version of the protocol</param>
        public PlantControlSet(Version versionProtocol)
            : base("PLANTCTR", 160)
        {
            VersionProtocol = versionProtocol;
            CtrlAction = new CtrlAction();
        }

        /// <summary>
        /// Gets or sets the control action.
        /// </summary>
        public CtrlAction CtrlAction { get; set; }
        
        /// <summary>
        /// Returns the payload.
        /// </summary>
        /// 
        /// <returns>the payload as an array of 8-bit unsigned integers</returns>
        protected override List<byte> GetPayload()
        {
            // Fixed header of six bytes: plant id, plant type, control value, a zero byte, the 90
            // degree stop flag, and a constant 1.
            List<byte> lPayload = new List<byte>();
            lPayload.Add(CtrlAction.bPlantId);
            lPayload.Add(CtrlAction.bPlantType);
            lPayload.Add((byte)CtrlAction.bCtrlVal);
            lPayload.Add((byte)0);
            lPayload.Add(CtrlAction.oIs90DegreeStop ? (byte)1 : (byte)0);
            lPayload.Add(1);
            if (CtrlAction.bCtrlVal == CtrlVal.Stop)
            {
                // The gradient byte is added only for Stop with a set value, so the payload is six
                // or seven bytes before the version block.
                if (CtrlAction.IsStopGradient.HasValue)
                {
                    lPayload.Add(CtrlAction.IsStopGradient.Value ? (byte)1 : (byte)0);
                }
            }
            // Protocol 1.30 and later takes four more bytes: a zero, then one flag each for ice,
            // shadow and animal stop. At most one flag is 1. A null version never adds them.
            if (VersionProtocol != null && VersionProtocol >= new Version(1, 30))
            {
                lPayload.Add(0);
                lPayload.Add(CtrlAction.StopExtern == StopExtern.IceAccretionDetection ? (byte)1 : (byte)0);
                lPayload.Add(CtrlAction.StopExtern == StopExtern.Shadow ? (byte)1 : (byte)0);
                lPayload.Add(CtrlAction.StopExtern == StopExtern.AnimalProtection ? (byte)1 : (byte)0);
            }
            return lPayload;
        }

        /// <summary>
        /// Sets the payload.
        /// </summary>
        /// 
        /// <param name="payload">the payload as an array of 8-bit unsigned integers</param>
        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            if (payload[0] != 0)
            {
                // The first reply byte is the status; zero means success.
                ProcessErrCode = (processErrCode)payload[0];
            }
        }
    }
}
