using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// A wind energy converter of a personal location for the fleet views; Update holds what was
    /// last read from it while its location is connected.
    /// </summary>
    public class itemWec : Notify
    {
        /// <summary>
        /// Values read from the turbine; a new instance clears them (on disconnect).
        /// </summary>
        public class update : Notify
        {
            private Measurement measurement;
            private double? availMonth;
            private string timeSpanOperating;

            public Measurement Measurement
            {
                get { return measurement; }
                set { measurement = value; OnPropertyChanged(nameof(Measurement)); }
            }

            public double? AvailMonth
            {
                get { return availMonth; }
                set { availMonth = value; OnPropertyChanged(nameof(AvailMonth)); }
            }

            public string TimeSpanOperating
            {
                get { return timeSpanOperating; }
                set { timeSpanOperating = value; OnPropertyChanged(nameof(TimeSpanOperating)); }
            }
        }

        private update updateCur;

        public itemWec(uint idSite, Device device)
        {
            IdSite = idSite;
            Device = device;
            updateCur = new update();
        }

        public uint IdSite { get; }

        public Device Device { get; }

        public update Update
        {
            get { return updateCur; }
            set { updateCur = value; OnPropertyChanged(nameof(Update)); }
        }
    }
}
