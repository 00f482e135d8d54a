using MELTELIO.SCADA.Model;
using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.Util;
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    /// <summary>
    /// Input of a report dialog: location, plants, period, presentation and the directory that
    /// holds the downloaded files and takes the output.
    /// </summary>
    public class reportGet : Notify
    {
        public enum presentation
        {
            Csv,
            TabularGroupedByPlant,
            TabularGroupedByTime
        }

        private KeyValuePair<uint, Site>? selLocation;

        public reportGet()
        {
            objSelPlants = new Dictionary<byte, Device>();
            objDirectory = new directory();
            Presentations = new List<presentation> { presentation.TabularGroupedByPlant, presentation.Csv };
        }

        public Dictionary<uint, Site> objLocations { get; set; }

        /// <summary>
        /// Another location drops the plants chosen for the previous one.
        /// </summary>
        public KeyValuePair<uint, Site>? SelLocation
        {
            get { return selLocation; }
            set
            {
                selLocation = value;
                objSelPlants.Clear();
                OnPropertyChanged(nameof(SelLocation));
            }
        }

        public Dictionary<byte, Device> objSelPlants { get; }

        public DateTime? DateTimeFrom { get; set; }

        public DateTime? DateTimeTo { get; set; }

        public List<presentation> Presentations { get; protected set; }

        public presentation? SelPresentation { get; set; }

        public directory objDirectory { get; }
    }
}
