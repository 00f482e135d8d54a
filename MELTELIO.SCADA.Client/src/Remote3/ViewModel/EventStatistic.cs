/*
 * Wraps an event statistic record for display. The event codes are joined as "main : additional"
 * text, and the counts and time spans with and without warning or error are shown as int and as
 * total seconds. TextEvent and StatusTimeKey are set from outside.
 */
namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class EventStatistic
    {
        public EventStatistic(MELTELIO.SCADA.RemoteCom.Dto.EventStatistic eventStatistic)
        {
            EventStatisticM = eventStatistic;
        }

        public MELTELIO.SCADA.RemoteCom.Dto.EventStatistic EventStatisticM { get; }

        public string Event => $"{EventStatisticM.EventMain} : {EventStatisticM.EventAdditional}";

        public string TextEvent { get; set; }

        public byte? StatusTimeKey { get; set; }

        public int CountNoWarningError => (int)EventStatisticM.CountNoWarningError;

        public double SecondsNoWarningError => EventStatisticM.TimeSpanNoWarningError.TotalSeconds;

        public int CountWarningError => (int)EventStatisticM.CountWarningError;

        public double SecondsWarningError => EventStatisticM.TimeSpanWarningError.TotalSeconds;
    }
}
