/*
 * Presents one aggregation record from the remote service together with the plant it belongs to,
 * for display in the client.
 */
using MELTELIO.SCADA.RemoteCom.Service;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel 
{
    public class Aggregation : MELTELIO.SCADA.Util.Notify
    {
        public Aggregation(RemoteCom.Dto.Aggregation aggregation, plant plant)
        {
            AggregationM = aggregation;
            Plant = plant;
        }

        public RemoteCom.Dto.Aggregation AggregationM { get; }

        public plant Plant
        { get; }
            
        /// <summary>
        /// Read straight from the wrapped record on every access, so it always matches
        /// AggregationM.
        /// </summary>
        public System.Nullable<System.DateTime> DateTime
        {
            get
            {
                return AggregationM.DateTime;
            }
        }

        /// <summary>
        /// Unlike Availability, this and the next two properties raise no change notification, so a
        /// bound view only sees a new value when it reads the property again.
        /// </summary>
        public System.Nullable<double> EnergyDiffProd { get; set; }

        public System.Nullable<double> EnergyDiffCons { get; set; }

        public System.Nullable<double>[] Values { get; set; }


        private System.Nullable<double> availability;
        public System.Nullable<double> Availability
        {
            get
            {
                return availability;
            }

            set
            {
                // The backing field is written before the notification so that listeners reading
                // Availability get the new value.
                availability = value;
                OnPropertyChanged("Availability");
            }
        }
    }
}
