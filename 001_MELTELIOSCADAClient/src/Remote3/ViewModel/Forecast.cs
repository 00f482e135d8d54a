using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.Util;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// Selection of the forecast view: a location and one of its plants. With IsSetSelectedWec
    /// the selection follows the wind energy converter selected in the tree.
    /// </summary>
    public class Forecast : Notify
    {
        private uint? idLocationSel;
        private byte? idPlantSel;
        private bool isSetSelectedWec;

        public Forecast(Dictionary<uint, Site> locations)
        {
            Locations = locations ?? new Dictionary<uint, Site>();
            isSetSelectedWec = true;
        }

        public Dictionary<uint, Site> Locations { get; }

        public bool IsSetSelectedWec
        {
            get { return isSetSelectedWec; }
            set { isSetSelectedWec = value; OnPropertyChanged(nameof(IsSetSelectedWec)); }
        }

        /// <summary>
        /// A new location drops the plant selection of the previous one.
        /// </summary>
        public uint? IdLocationSel
        {
            get { return idLocationSel; }
            set
            {
                if (idLocationSel != value)
                {
                    idLocationSel = value;
                    IdPlantSel = null;
                    OnPropertyChanged(nameof(IdLocationSel));
                    OnPropertyChanged(nameof(Plants));
                }
            }
        }

        public byte? IdPlantSel
        {
            get { return idPlantSel; }
            set { idPlantSel = value; OnPropertyChanged(nameof(IdPlantSel)); }
        }

        /// <summary>
        /// The plants of the selected location, none without a selection.
        /// </summary>
        public Dictionary<byte, Device> Plants =>
            idLocationSel.HasValue && Locations.TryGetValue(idLocationSel.Value, out Site site) && site.Devices != null ? site.Devices : new Dictionary<byte, Device>();
    }
}
