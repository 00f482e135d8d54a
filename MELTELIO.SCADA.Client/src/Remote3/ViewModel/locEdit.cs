using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.Util;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// Dialog model for editing the personal locations: the list shown is LocsSourceSel, entries
    /// removed in the view are removed from LocsPersonal itself.
    /// </summary>
    public class locEdit : Notify
    {
        private KeyValuePair<uint, Site>? locationSel;
        private Dictionary<uint, Site> locsSourceSel;

        public locEdit(Dictionary<uint, Site> locsPersonal)
        {
            LocsPersonal = locsPersonal ?? new Dictionary<uint, Site>();
            locsSourceSel = LocsPersonal;
        }

        public Dictionary<uint, Site> LocsPersonal { get; }

        /// <summary>
        /// The locations the grid lists.
        /// </summary>
        public Dictionary<uint, Site> LocsSourceSel
        {
            get { return locsSourceSel; }
            protected set { locsSourceSel = value; OnPropertyChanged(nameof(LocsSourceSel)); }
        }

        public virtual KeyValuePair<uint, Site>? LocationSel
        {
            get { return locationSel; }
            set { locationSel = value; OnPropertyChanged(nameof(LocationSel)); }
        }

        public bool oIsReadOnly { get; set; }
    }
}
