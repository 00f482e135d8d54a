/*
 * Holds a date and a time that can be edited separately, and a command that resets both to the
 * local clock's current moment and raises a change notification for each.
 */
using MELTELIO.SCADA.Util;
using System;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class DateTimeCfg : Notify
    {
        public DateTimeCfg()
        {
            CmdSetCurrentDateTime = new RelayCommand(param => SetCurrentDateTime());
            // Running the command here fills both values at creation, so they start non-null.
            CmdSetCurrentDateTime.Execute(null);
        }

        private void SetCurrentDateTime()
        {
            var currentDateTime = DateTime.Now;

            Date = currentDateTime.Date;
            OnPropertyChanged(nameof(Date));

            // TimeOfDay is the time elapsed since midnight; the date part is kept separately in
            // Date.
            Time = currentDateTime.TimeOfDay;
            OnPropertyChanged(nameof(Time));
        }

        public DateTime? Date { get; set; }

        public TimeSpan? Time { get; set; }

        public RelayCommand CmdSetCurrentDateTime { get; set; }
    }
}
