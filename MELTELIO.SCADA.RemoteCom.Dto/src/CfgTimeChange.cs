/*
 * Groups the time sync mode, the automatic switching mode and the current time status with the
 * summer-time and winter-time change settings.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class CfgTimeChange
    {
        public TimeSyncMode TimeSyncMode { get; set; }

        public AutoSwitchingMode AutoSwitchingMode { get; set; }

        public CurrentTimeStatus CurrentTimeStatus { get; set; }

        public TimeChange TimeChangeSummerTime { get; set; }

        public TimeChange TimeChangeWinterTime { get; set; }
    }
}
