/*
 * Builds the CTRPARA request that sends the plant ID and the current setpoints and modes of one
 * control device. SetpointSetsCtrlDevice must be filled in before the payload is built. The reply
 * is read only for its process error code.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// CTRPARA updateWtgPara (55).
    /// </summary>
    public class CtrParaSetPara : Com
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CtrParaSetPara()
            : base( "CTRPARA", 55 )
        {
            // Starts empty, so every nullable value read in GetPayload must be set by the caller.
            SetpointSetsCtrlDevice = new SetpointSetCtrlDevice();
        }

        /// <summary>
        /// See "Base.cs".
        /// </summary>
        /// <returns></returns>
        protected override List<byte> GetPayload()
        {
            List<byte> payload = new List<byte>();

            // The layout is one plant ID byte, then seven 8-byte doubles, 57 bytes in all.
            payload.Add( SetpointSetsCtrlDevice.IdPlant );

            // Each .Value throws InvalidOperationException when that setpoint is null; doubles use
            // the machine's byte order.
            payload.AddRange( BitConverter.GetBytes( SetpointSetsCtrlDevice.SetpointCurrentPowerAct.Value ) );
            payload.AddRange( BitConverter.GetBytes( SetpointSetsCtrlDevice.SetpointCurrentPowerReact.Value ) );
            payload.AddRange( BitConverter.GetBytes( SetpointSetsCtrlDevice.SetpointCurrentPowerReact_PowerAct.Value ) );
            payload.AddRange( BitConverter.GetBytes( SetpointSetsCtrlDevice.SetpointCurrentVoltage.Value ) );
            payload.AddRange( BitConverter.GetBytes( SetpointSetsCtrlDevice.SetpointCurrentPowerActFreq.Value ) );

            // Modes are widened to double so they take eight bytes, like the values CtrParaGetPara
            // reads.
            payload.AddRange( BitConverter.GetBytes( (double) SetpointSetsCtrlDevice.CurrentModePowerAct.Value ) );
            payload.AddRange( BitConverter.GetBytes( (double) SetpointSetsCtrlDevice.CurrentModePowerReact.Value ) );

            return payload;
        }

        /// <summary>
        /// See "Base.cs".
        /// </summary>
        /// <param name="payload"></param>
        protected override void SetPayload( List<byte> payload,
            uint negEntryCntPerBlock,
            ushort negDataCntPerEntry )
        {
            // Read error code.
            if( payload.Count > 1 )
            {
                // Read and set error code.
                ProcessErrCode = (processErrCode) payload[1];
            }
        }

        /// <summary>
        /// Parameters.
        /// </summary>
        public SetpointSetCtrlDevice SetpointSetsCtrlDevice { get; set; }        
    }
}
