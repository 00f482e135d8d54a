namespace MELTELIO.SCADA.ViewModel
{
    /// <summary>
    /// State of the application's busy indicator: whether a lasting action runs, its text and its
    /// progress (0 to 100).
    /// </summary>
    public class BusyIndication : Util.Notify
    {
        private bool isBusy;
        private string message;
        private double progressValue;

        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                isBusy = value;
                OnPropertyChanged(nameof(IsBusy));
            }
        }

        public string Message
        {
            get { return message; }
            set
            {
                message = value;
                OnPropertyChanged(nameof(Message));
            }
        }

        public double ProgressValue
        {
            get { return progressValue; }
            set
            {
                progressValue = value;
                OnPropertyChanged(nameof(ProgressValue));
            }
        }
    }
}
