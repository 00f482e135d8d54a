using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.RemoteCom.Service;
using MELTELIO.SCADA.Util;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using Range = MELTELIO.SCADA.RemoteCom.Service.Range;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// Defines the <see cref="plGroup" />
    /// </summary>
    public class plGroup : plCollection
    {
        /// <summary>
        /// Defines the reqAvailsHistInterval
        /// </summary>
        public Interval? reqAvailsHistInterval;

        /// <summary>
        /// Defines the reqAvailsHistDateTime
        /// </summary>
        private DateTime? reqAvailsHistDateTime;

        /// <summary>
        /// Initializes a new instance of the <see cref="plGroup"/> class.
        /// </summary>
        /// <param name="parLoc">The parLoc<see cref="LocationScada"/></param>
        /// <param name="id">The id<see cref="int"/></param>
        public plGroup(LocationScada parLoc, int id) : base(parLoc, id)
        {
            // The interval is set before the date so that the date setter sees it when deciding
            // whether to snap to Sunday.
            ReqAvailsHistInterval = Interval.Month;
            ReqAvailsHistDateTime = DateTime.Now.AddMonths(-1);

            // ReadItemsAvailabilities is created only after both setters above have run, so any
            // read those setters trigger must be stopped by its isRead check before
            // ControlReadAsync is reached.
            Range rangeAvailabilities = new Range(0x000A, 0xFFFF);
            // The lambda reads the interval and date each time it runs, so every read uses the
            // values current at that moment. The cast of ReqAvailsHistInterval requires a value,
            // which ReadAvailabilitiesAsync checks first.
            ReadItemsAvailabilities = new ReadItems<RemoteCom.Dto.Availability, ViewModel.Availability>(Location.SessionCtrl, () => Location.SessionCtrl.AcquireAvailabilitiesAsync(rangeAvailabilities, 0, (Interval)ReqAvailsHistInterval, (byte)id, ReqAvailsHistDateTime),
                                                                  item => new ViewModel.Availability(item), "Availability", rangeAvailabilities);
        }

        /// <summary>
        /// Gets the TxtPlantGroup
        /// </summary>
        public string TxtPlantGroup => EnumProvider.GetTxtEnum(TextEnum.TxtsPlantGroup, (PlantGroup)(byte)iId);

        /// <summary>
        /// Gets or sets a value indicating whether IsSelected
        /// </summary>
        public override bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                OnPropertyChanged("IsSelected");

                // The selection flag is stored and announced before the read, because the read
                // condition reads isSelected.
                var dataApp = (Application.Current as applicationRemote).DataApp;

                // Ueberpruefung, ob die Gruppe 'Availabilities-Daten' ausgewaehlt ist und 
                // der Zustand 'true' ist
                ReadAvailabilitiesAsync(() => dataApp.IsSelectedDeviceGroupAvailabilities && isSelected);

                if (isSelected)
                {
                    // The remote display is continued only when the group becomes selected, never
                    // on deselection.
                    dataApp.RemoteDisplay.Continue(Parent as LocationScada);
                }
            }
        }

        /// <summary>
        /// Gets the Plants
        /// </summary>
        public override List<plant> Plants
        {
            get
            {
                List<plant> listPlant = [];
                foreach (hierarchicalItem item in Childs)
                {
                    // Every child is expected to be a plType. Any other child yields null and
                    // throws on the inner loop.
                    plType plType = item as plType;
                    foreach (plant pl in plType.Childs)
                    {
                        listPlant.Add(pl);
                    }
                }

                return listPlant;
            }
        }

        /// <summary>
        /// Gets the ReportProcesses
        /// </summary>
        public override List<Protocol.Process> ReportProcesses
        {
            get
            {
                List<Protocol.Process> processes = null;

                // A group with no entry in the location's dictionary gets an empty list rather
                // than null.
                if ((Parent as LocationScada).DictReportProcesses.ContainsKey((byte)iId))
                {
                    processes = (Parent as LocationScada).DictReportProcesses[(byte)iId];
                }
                else
                {
                    processes = [];
                }

                return processes;
            }
        }

        /// <summary>
        /// Gets the ReportProcessesCol
        /// </summary>
        public override List<Protocol.Process> ReportProcessesCol
        {
            get
            {
                List<Protocol.Process> processes = [];

                // Groups without report processes yield an empty list. Otherwise only processes
                // that pass IsReportProcessesCol are kept.
                if ((Parent as LocationScada).DictReportProcesses.ContainsKey((byte)iId))
                {
                    foreach (Protocol.Process item in (Parent as LocationScada).DictReportProcesses[(byte)iId])
                    {
                        if (IsReportProcessesCol(item))
                        {
                            processes.Add(item);
                        }
                    }
                }

                return processes;
            }
        }

        /// <summary>
        /// Gets the Location
        /// </summary>
        public override LocationScada Location => Parent as LocationScada;

        /// <summary>
        /// Gets a value indicating whether IsAccessAvailability
        /// </summary>
        public bool IsAccessAvailability => Location.UserLevel <= UserLevel.Developer && Location.SessionCtrl.IdsProcess.ContainsKey("AVAIL");

        /// <summary>
        /// Gets or sets the ReqAvailsHistInterval
        /// </summary>
        public Interval? ReqAvailsHistInterval
        {

            get { return reqAvailsHistInterval; }
            set
            {
                reqAvailsHistInterval = value;
                OnPropertyChanged("ReqAvailsHistInterval");
                
                // This call is not awaited, so the setter returns before the read completes.
                ReadAvailabilitiesAsync(() => (Application.Current as applicationRemote).DataApp.IsSelectedDeviceGroupAvailabilities && isSelected);
            }
        }

        /// <summary>
        /// Gets or sets the ReqAvailsHistDateTime
        /// </summary>
        public DateTime? ReqAvailsHistDateTime
        {
            get { return reqAvailsHistDateTime; }
            set
            {
                if (value.HasValue)
                {
                    // When the interval is already weekly, the date is moved forward to the next
                    // Sunday, or kept if it is a Sunday: (7 - DayOfWeek) % 7 gives 4 days for a
                    // Wednesday (3) and 0 for a Sunday (0). The interval is checked at the moment
                    // the date is set, so changing the interval later does not re-snap a stored
                    // date.
                    if (reqAvailsHistInterval == Interval.Week)
                    {
                        // Um zu erreichen, dass bei einer Auswertung basierend auf Woche, die vorgegebene Uhrzeit immer auf dem "letzten Sonntag" liegt.
                        value = value.Value.AddDays((7 - (int)value.Value.DayOfWeek) % 7);
                    }
                }

                reqAvailsHistDateTime = value;
                OnPropertyChanged("ReqAvailsHistDateTime");
                
                ReadAvailabilitiesAsync(() => (Application.Current as applicationRemote).DataApp.IsSelectedDeviceGroupAvailabilities && isSelected);
            }
        }

        /// <summary>
        /// Gets the ReadItemsAvailabilities
        /// </summary>
        public ReadItems<RemoteCom.Dto.Availability, ViewModel.Availability> ReadItemsAvailabilities { get; private set; }

        /// <summary>
        /// Liest die Availabilities
        /// </summary>
        /// <returns>Marker für den Abschluss des Vorganges</returns>
        /// <param name="isRead">Gibt an, ob die Availabilities gelesen werden sollen.</param>
        public async Task ReadAvailabilitiesAsync(System.Func<bool> isRead)
        {
            // The condition is passed as a delegate, so selection state is evaluated when the read
            // starts, not when the caller built it.
            if (isRead.Invoke())
            {
                // Both values must be present because the acquire call casts the interval and
                // passes the date.
                if (ReqAvailsHistInterval.HasValue && ReqAvailsHistDateTime.HasValue)
                {
                    await ReadItemsAvailabilities.ControlReadAsync(false);
                }
            }
        }
    }
}
