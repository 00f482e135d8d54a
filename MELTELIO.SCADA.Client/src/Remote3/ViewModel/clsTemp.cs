/*
 * Two binding models. temp pairs a name with a list of value items that starts empty, and value
 * holds one nullable double that raises change notification when set.
 */
using System.Collections.Generic;

#pragma warning disable CS8618 // Non-nullable-Feld muss beim Beenden des Konstruktors einen Wert ungleich NULL enthalten. Erwägen Sie die Deklaration als Nullable.

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    // ReSharper disable UnusedMember.Global
    public class temp
    {
        public temp(string sName)
        {
            this.sName = sName;

            // Created here, so callers can add items at once; the private setter keeps outside
            // code from replacing the list.
            TempPlants =  new List<value>();
        }

        public string sName { get; private set; }

        public List<value> TempPlants { get; private set; }
    }

    public class value
        : MELTELIO.SCADA.Util.Notify
    {
        /// <summary>
        /// Backing storage; writing it directly skips the notification.
        /// </summary>
        private double? dValue { get; set; }

        public double? Value 
        { 
            get
            {
                return dValue;
            }
            set
            {
                dValue = value;
                OnPropertyChanged("Value");
            }
        }
    }
}
