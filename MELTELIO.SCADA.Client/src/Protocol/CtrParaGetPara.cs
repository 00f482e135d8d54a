using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// CTRPARA requestAndUpload (54).
    /// </summary>
    public class CtrParaGetPara : Com
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CtrParaGetPara()
            : base( "CTRPARA", 54 )
        {
            SetpointSetsCtrlDevice = new List<SetpointSetCtrlDevice>();
        }

        /// <summary>
        /// Number of parameter set blocks in the protocol for one entity.
        /// </summary>
        public const int CNT_PARAM_SETS_CTRL_DEVICE = 5;

        /// <summary>
        /// See "Base.cs".
        /// </summary>
        /// <param name="payload"></param>
        protected override void SetPayload( List<byte> payload,
            uint lNegEntryCntPerBlock,
            ushort wNegDataCntPerEntry )
        {
            // Cursor into the payload, carried across all five sets and never reset between them.
            int i = 0;

            // Clearing first keeps a repeated download from appending a second batch of sets.
            SetpointSetsCtrlDevice.Clear();

            // The number of sets comes from the constant, not from lNegEntryCntPerBlock.
            for( int j = 0; j < CNT_PARAM_SETS_CTRL_DEVICE; j++ )
            {
                // The quality flag is read before the seven bytes that follow it, which are
                // skipped unread.
                bool bIsQuality = ToBool( payload, ref i );

                // dummy
                i += 7;

                // Initializers run in written order, so their order must match the payload; the
                // four mode values arrive as doubles and are cast to byte, e.g. 2.0 becomes 2.
                SetpointSetsCtrlDevice.Add( new SetpointSetCtrlDevice()
                {
                    IsQuality = bIsQuality,
                    SetpointCurrentPowerAct = ToDouble( payload, ref i ),
                    SetpointLoadedPowerAct = ToDouble( payload, ref i ),
                    NominalPowerAct = ToDouble( payload, ref i ),
                    SetpointCurrentPowerReact = ToDouble( payload, ref i ),
                    SetpointLoadedPowerReact = ToDouble( payload, ref i ),
                    NominalPowerReact = ToDouble( payload, ref i ),
                    SetpointCurrentPowerReact_PowerAct = ToDouble( payload, ref i ),
                    SetpointLoadedPowerReact_PowerAct = ToDouble( payload, ref i ),
                    SetpointCurrentVoltage = ToDouble( payload, ref i ),
                    SetpointLoadedVoltage = ToDouble( payload, ref i ),
                    NominalVoltage = ToDouble( payload, ref i ),
                    SetpointCurrentPowerActFreq = ToDouble( payload, ref i ),
                    SetpointLoadedPowerActFreq = ToDouble( payload, ref i ),
                    CurrentModePowerAct = (byte) ToDouble( payload, ref i ),
                    LoadedModePowerAct = (byte) ToDouble( payload, ref i ),
                    CurrentModePowerReact = (byte) ToDouble( payload, ref i ),
                    LoadedModePowerReact = (byte) ToDouble( payload, ref i )
                } );
            }
        }

        /// <summary>
        /// Downloaded setpoint sets.
        /// </summary>
        public List<SetpointSetCtrlDevice> SetpointSetsCtrlDevice { get; private set; }
    }
}
