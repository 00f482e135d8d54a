/*
 * Holds general setpoints for one FcuE3: three P setpoints, Cr and Frc setpoints, a Q control mode
 * byte with static and dynamic Q setpoints, a U setpoint, and byte commands for three windfarm
 * stops, the startup block and Rdc.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class Fcu3GeneralSetpoints
    {
        public byte IdFcuE3 { get; set; }
        
        public double SetpointP1 { get; set; }

        public double SetpointP2 { get; set; }

        public double SetpointP3 { get; set; }

        public double SetpointCr { get; set; }

        public double SetpointFrc { get; set; }

        public byte SetpointQControMode { get; set; }

        public double SetpointQ { get; set; }

        public double SetpointQDynamic { get; set; }

        public double SetpointU { get; set; }

        public byte SetpointWindfarmStop1Command { get; set; }

        public byte SetpointWindfarmStop2Command { get; set; }

        public byte SetpointWindfarmStop3Command { get; set; }

        public byte WindfarmStartUpBlockCommand { get; set; }

        public byte SetpointWindfarmRdcCommand { get; set; }
    }
}
