/*
 * Bindable numeric range holding a minimum, a maximum and a step; each setter raises a change
 * notification named after its property.
 */
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class RangeCfg :Notify
    {
        double minimum;
        double maximum;
        double step;

        /// <summary>
        /// A new range is unbounded, from negative to positive infinity, and its step stays 0 until
        /// it is set.
        /// </summary>
        public RangeCfg()
        {
            minimum = double.NegativeInfinity;                                                                                                      
            maximum = double.PositiveInfinity;                                                                                                
        }

        public double Minimum
        {
            get { return minimum; }
            set { minimum = value; OnPropertyChanged("Minimum"); }
        }

        public double Maximum
        {
            get { return maximum; }
            set { maximum = value; OnPropertyChanged("Maximum"); }
        }

        public double Step
        {
            get { return step; }
            set { step = value; OnPropertyChanged("Step"); }
        }
    }
}
