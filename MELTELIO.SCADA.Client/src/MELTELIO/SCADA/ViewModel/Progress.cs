namespace MELTELIO.SCADA.ViewModel
{
    /// <summary>
    /// Content of a dialog that shows the progress of a lasting action: a text and a value from 0
    /// to 100.
    /// </summary>
    public class Progress : Util.Notify
    {
        private string message;
        private double value;

        public string Message
        {
            get { return message; }
            set
            {
                message = value;
                OnPropertyChanged(nameof(Message));
            }
        }

        public double Value
        {
            get { return value; }
            set
            {
                this.value = value;
                OnPropertyChanged(nameof(Value));
            }
        }
    }
}
