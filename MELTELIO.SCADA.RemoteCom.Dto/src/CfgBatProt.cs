/*
 * Holds BatProtection settings: control status, a minute-base flag, a dead band, a row count, and
 * latitude, longitude and time zone as doubles.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class CfgBatProt
    {
        public StatusCtrlBatProtection StatusCtrl { get; set; }

        public bool IsMinuteBase { get; set; }

        public byte DeadBand { get; set; }

        public ushort CountRows { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double TimeZone { get; set; }
    }
}
