// RemoteControlPC
namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Command ID=86: ERR_RESET
    /// </summary>
    public class CtrFarmErrReset : Com
    {
        /// <summary>
        /// Carries no payload; the action ID alone triggers the reset.
        /// </summary>
        public CtrFarmErrReset() : base("FARMCTR", bActionId: 86) { }
    }
}
