/*
 * Timestamped container for four ChargingStation records; each stays null until a caller assigns
 * it.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class Measurement3CSEVSEa : TimeBased
    {
        public ChargingStation ChargingStation1 { get; set; }
        public ChargingStation ChargingStation2 { get; set; }
        public ChargingStation ChargingStation3 { get; set; }
        public ChargingStation ChargingStation4 { get; set; }
    }
}
