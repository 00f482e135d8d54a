/*
 * Notifying holder of live chart samples. The collection is created empty and can only be replaced
 * from inside the class.
 */
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class mgmtLiveCh : Notify
    {
        public mgmtLiveCh()
        {
            this.Samples = new ObservCollRange<Sample>();
        }

        public ObservCollRange<Sample> Samples { get; private set; }
    }
}
