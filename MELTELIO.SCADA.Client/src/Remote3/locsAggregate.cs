/*
 * Combines several SCADA locations into one view by joining their descriptions, summing their
 * aggregation samples and merging their error flags. Locations added through AddLoc or AddLocs get
 * ValidateIface and ValidateErrorMsg attached to their events. Each such event then recomputes the
 * combined values over the whole list. The results go into IfaceWecAggSample and IsErrMsg, which
 * notify bound views.
 */
using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.Util;
using System.Collections.Generic;
using static MELTELIO.SCADA.Client.Remote3.LocationScada;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class locsAggregate : Notify
    {
        public locsAggregate()
        {
            Locations = new List<LocationScada>();
            GeoPos = new MELTELIO.SCADA.Remote3.Site.GeoPos();
        }

        /// <summary>
        /// Only AddLoc and AddLocs attach handlers. A location added straight to this list sends no
        /// events here, though it is still counted at the next recompute.
        /// </summary>
        public List<LocationScada> Locations { get; private set; }

        public GeoPos GeoPos { get; set; }

        private bool? isErrMsg { get; set; }

        public bool? IsErrMsg
        {
            get
            {
                return isErrMsg;
            }
            set
            {
                isErrMsg = value;
                OnPropertyChanged("IsErrMsg");
            }
        }

        private AggregationWec ifaceWecAggSample { get; set; }

        public AggregationWec IfaceWecAggSample
        {
            get
            {
                return ifaceWecAggSample;
            }
            set
            {
                ifaceWecAggSample = value;
                OnPropertyChanged("IfaceWecAggSample");
            }
        }

        public string Description
        {
            get
            {
                // Starts as null, so with no locations the result is null rather than an empty
                // string. A newline goes between entries and none after the last, giving "A\nB"
                // for two locations.
                string txt = null;

                int i = 0;

                foreach(LocationScada locDescCheck in Locations)
                {
                    txt += locDescCheck.Desc;
                    if (i != Locations.Count - 1)
                        txt += "\n";
                    i++;
                }
 
                return txt;
            }
        }

        public void AddLoc(LocationScada location)
        {
            // Handlers are added here and not removed. Adding the same location twice subscribes
            // it twice and lists it twice.
            location.Iface += new IfaceEventHandler(ValidateIface);
            location.ErrorMsg += new ErrorMsgEventHandler(ValidateErrorMsg);
            Locations.Add(location);
        }

        public void AddLocs(List<LocationScada> locations)
        {
            foreach (LocationScada loc in locations)
            {
                loc.Iface += new IfaceEventHandler(ValidateIface);
                loc.ErrorMsg += new ErrorMsgEventHandler(ValidateErrorMsg);
            }

            Locations.AddRange(locations);
        }

        public void ValidateIface()
        {
            // Stays null when no location has a sample, so the combined sample becomes null rather
            // than zeros.
            AggregationWec iface = null;

            int iWecAggActive = 0;

            foreach (LocationScada loc in Locations)
            {
                if (loc.IfaceWecAggSample != null)
                {
                    if (iface == null)
                        iface = new AggregationWec();
                    iface.PowerActiveSum += loc.IfaceWecAggSample.PowerActiveSum;
                    iface.PowerReactiveSum += loc.IfaceWecAggSample.PowerReactiveSum;
                    iface.SpeedWindAverage += loc.IfaceWecAggSample.SpeedWindAverage;
                    // Powers are summed. Wind is summed and then divided by the count of locations
                    // that have a sample: winds 4 and 6 give 10 / 2 = 5. Locations without a
                    // sample do not lower the average, and the count is at least 1 whenever iface
                    // is set, so the division never divides by zero.
                    iWecAggActive++;
                }
            }

            if (iface != null)
                iface.SpeedWindAverage /= iWecAggActive;

            IfaceWecAggSample = iface;
        }

        public void ValidateErrorMsg()
        {
            // The result is null if the list is empty or any location has null. Otherwise it is
            // true if any location has true, and false only if all have false. Trace [false, true,
            // false]: false, then true replaces it, then the last false is skipped, giving true.
            bool? oIsErrMsg = null;

            foreach (LocationScada loc in Locations)
            {
                if (loc.IsErrMsg == null)
                {
                    oIsErrMsg = null;
                    // One location with an unknown flag makes the whole result unknown, whatever
                    // came before it.
                    break;
                }

                if (oIsErrMsg != null)
                {
                    if (loc.IsErrMsg == false)
                        continue;
                }

                oIsErrMsg = loc.IsErrMsg;
            }

            IsErrMsg = oIsErrMsg;
        }
    }
}
