/*
 * View model for picking a StopExtern value plus an optional 90-degree stop. It lists every
 * StopExtern member with a display text from the application's data layer. The 90-degree option is
 * enabled only for AnimalProtection and is cleared on every selection change.
 */
using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Util;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using System;

#pragma warning disable CS8618 // Non-nullable-Feld muss beim Beenden des Konstruktors einen Wert ungleich NULL enthalten. Erwägen Sie die Deklaration als Nullable.

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class StopExternWec : Notify
    {
        /// <summary>
        /// Rebuilt on each read. Requires Application.Current to be an applicationRemote.
        /// </summary>
        public IEnumerable<Tuple<StopExtern, string>> StopsExtern =>
            Enum.GetValues(typeof(StopExtern)).Cast<StopExtern>().Select(item => new Tuple<StopExtern, string>(item, (Application.Current as applicationRemote).DataApp.BuildValueText("StopExtern", (int)item, true)));

        private StopExtern? stopExternSelected;
        public StopExtern? StopExternSelected
        {
            get => stopExternSelected;
            set
            {
                stopExternSelected = value;
                // Cleared before the option is enabled or disabled, so a true value from an
                // earlier selection cannot carry over.
                IsStop90Degree = false;
                // Null or any other reason disables the option. Selecting AnimalProtection enables
                // it but leaves it unchecked.
                IsEnabledStop90Degree = stopExternSelected.HasValue && stopExternSelected == StopExtern.AnimalProtection;
                OnPropertyChanged(nameof(StopExternSelected));
            }
        }

        private bool isEnabledStop90Degree;
        public bool IsEnabledStop90Degree
        {
            get => isEnabledStop90Degree;
            set
            {
                isEnabledStop90Degree = value;
                OnPropertyChanged(nameof(IsEnabledStop90Degree));
            }
        }

        private bool isStop90Degree;
        public bool IsStop90Degree
        {
            get => isStop90Degree;
            set
            {
                isStop90Degree = value;
                OnPropertyChanged(nameof(IsStop90Degree));
            }
        }
    }
}
