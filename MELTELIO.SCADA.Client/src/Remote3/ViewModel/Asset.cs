/*
 * Lets the user pick a location and one or more of its devices, either directly or by typing a
 * device serial number. Locations and Plants are computed on each read from the dictionary given
 * to the constructor, and setting LocationSel notifies both itself and Plants so a device list
 * bound to Plants follows the chosen location. Setting SerialNumber searches every location for a
 * device with that number, selects its location and appends the device to PlantsSel.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELTELIO.SCADA.Remote3.Site;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class Asset : MELTELIO.SCADA.Util.Notify
    {
        public Asset(Dictionary<uint, Site> locations)
        {
            this.locations = locations;

            plantsSel = new ObservableCollection<Device>();
        }

        private readonly Dictionary<uint, Site> locations;
        public Dictionary<uint, Site> Locations
        {
            get
            {
                // Each read builds a new dictionary from the entries ordered by key; the Site
                // objects are shared, but adding or removing entries in the result does not change
                // the stored dictionary.
                return locations.OrderBy(x => x.Key).ToDictionary(x => x.Key, d => d.Value);
            }
        }

        protected KeyValuePair<uint, Site>? locationSel = null;
        public virtual KeyValuePair<uint, Site>? LocationSel
        {
            get
            {
                return locationSel;
            }
            set
            {
                locationSel = value;
                OnPropertyChanged("LocationSel");
                // Plants is derived from locationSel, so it has to be announced as changed
                // whenever the selection changes.
                OnPropertyChanged("Plants");
            }
        }

        public IEnumerable<Device> Plants
        {
            get
            {
                // Null rather than an empty sequence when no location is selected.
                IEnumerable<Device> plants = null;

                if (locationSel != null)
                {
                    // Ordered by device key and evaluated lazily, so it reflects the location's
                    // devices at the time it is enumerated.
                    plants = locationSel.Value.Value.Devices.OrderBy(pl => pl.Key).Select(pl => pl.Value);
                }

                return plants;
            }
        }

        private ObservableCollection<Device> plantsSel;
        public ObservableCollection<Device> PlantsSel
        {
            get
            {
                return plantsSel;
            }
            set
            {
                plantsSel = value;
                OnPropertyChanged("PlantsSel");
            }
        }

        private string serialNumber;
        public string SerialNumber 
        {
            get
            {
                return this.serialNumber;
            }

            set
            {
                uint serialNumberParsed;
                serialNumber = value;

                // TryParse fails on null, empty, negative or non-numeric text and on values above
                // uint.MaxValue, and each of these clears the location selection.
                if (uint.TryParse(serialNumber, out serialNumberParsed))
                {
                    var locKvp = Locations.FirstOrDefault(kvp => kvp.Value.Devices.Any(x => x.Value.SerialNumber == serialNumberParsed));

                    // FirstOrDefault on key-value pairs returns a default pair whose Value is null
                    // when no location holds the serial, for example when "42" matches no device.
                    if (locKvp.Value == null)
                    {
                        LocationSel = null;
                    }
                    else
                    {
                        LocationSel = locKvp;
                        // The device is appended, not substituted, so earlier selections stay in
                        // PlantsSel; clearing LocationSel elsewhere in this setter does not empty
                        // PlantsSel either.
                        PlantsSel.Add(Plants.FirstOrDefault(plant => plant.SerialNumber == serialNumberParsed));
                    }

                }
                else
                {
                    LocationSel = null;
                }
                
            }
        }
    }
}
