using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// A live channel of a chart configuration: its number (from 1), its series and the value last
    /// read for it; oIsKeySetAtPlant tells whether its key was sent to the plant.
    /// </summary>
    public class liveCh : Notify
    {
        private double? value;
        private bool isKeySetAtPlant;

        public liveCh(Data.liveCh liveChM, byte idx)
        {
            LiveChM = liveChM;
            Idx = idx;
            objSeries = new series(liveChM.objSeries);
        }

        public Data.liveCh LiveChM { get; }

        public byte Idx { get; }

        public series objSeries { get; }

        public ushort? wKey
        {
            get { return LiveChM.wKey; }
            set { LiveChM.wKey = value; OnPropertyChanged(nameof(wKey)); }
        }

        public double? Value
        {
            get { return value; }
            set { this.value = value; OnPropertyChanged(nameof(Value)); }
        }

        public bool oIsKeySetAtPlant
        {
            get { return isKeySetAtPlant; }
            set { isKeySetAtPlant = value; OnPropertyChanged(nameof(oIsKeySetAtPlant)); }
        }
    }
}
