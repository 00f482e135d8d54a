/*
 * Moves sites between an available list (Locations) and a group list (LocationsGroup). Each move
 * runs through a RelayCommand whose can-execute check requires the matching selection to be
 * non-null. Adding appends the selected pair to the group and removes it from the available list;
 * removing does the reverse. Both lists start empty and are get-only, so callers fill their
 * contents.
 */
using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.Util;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class locGroup
    {
        public locGroup()
        {
            this.Locations = new ObservableCollection<KeyValuePair<uint, Site>>();
            this.LocationsGroup = new ObservableCollection<KeyValuePair<uint, Site>>();

            this.CmdLocationAdd = new RelayCommand
                                (  param => this.LocationAdd()
                                 , param => this.LocationSelAdd != null
                                 );

            this.CmdLocationRemove = new RelayCommand
                                   (  param => this.LocationRemove()
                                    , param => this.LocationSelRemove != null
                                    );
        }

        #region Property
        /// <summary>
        /// Nullable so that "nothing selected" can be represented; while null, the matching command
        /// is disabled.
        /// </summary>
        public KeyValuePair<uint, Site>? LocationSelAdd { get; set; }
        public KeyValuePair<uint, Site>? LocationSelRemove { get; set; }


        public ObservableCollection<KeyValuePair<uint, Site>> Locations { get; }

        public ObservableCollection<KeyValuePair<uint, Site>> LocationsGroup { get; }

        public RelayCommand CmdLocationAdd { get; }

        public RelayCommand CmdLocationRemove { get; }
        #endregion

        #region Func
        private void LocationAdd()
        {
            this.LocationsGroup.Add(this.LocationSelAdd.Value);
            // ObservableCollection.Remove matches by KeyValuePair equality, which compares both
            // the key and the Site.
            this.Locations.Remove(this.LocationSelAdd.Value);
        }

        private void LocationRemove()
        {
            this.Locations.Add(this.LocationSelRemove.Value);
            // Adding happens before removing, so the pair is briefly present in both lists and
            // each change raises its own collection notification.
            this.LocationsGroup.Remove(this.LocationSelRemove.Value);
        }
        #endregion
    }
}
