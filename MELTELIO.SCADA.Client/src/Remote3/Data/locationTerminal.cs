/*
 * A location that offers a timed SSH service session and reads overview data while selected.
 * Selection starts ReadOverviewAsync with a predicate tied to the app's terminal-overview flag and
 * this location's selection. The service duration is held as a TimeSpan, edited as whole minutes
 * through TxtMinutesDurationService, defaults to 15 minutes and is capped at 12 hours.
 * StartServiceSsh asks the session to start SSH for that many seconds. It turns the returned
 * password into a SessionSsh record with the connection's host and port and an expiry time, and
 * shows it in the session history.
 */
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.Remote3.Ssh;
using MELTELIO.SCADA.Util;
using SessionSsh = MELTELIO.SCADA.Remote3.Ssh.SessionSsh;
using System;
using System.Threading.Tasks;
using System.Windows;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class LocationTerminal : Location
    {
        /// <summary>
        /// Null means the last entered text did not parse; the SSH command is then disabled.
        /// </summary>
        private TimeSpan? timeSpanDurationService;

        #region Construct
        public LocationTerminal(int id, ConTcpIp connection) : base(id, connection)
        {
            this.timeSpanDurationService = TimeSpan.FromMinutes(15);

            this.CmdStartServiceSsh = new RelayCommand
                  ( async param => { await this.StartServiceSsh(); }
                  , param => this.timeSpanDurationService != null
                  );
        }
        #endregion

        #region Properties
        #region Virtual
        public override bool IsSelected
        {
            get { return isSelected; }

            // Only the local field is set here; the base setter is not called.
            set
            {
                // OVERRIDE
                isSelected = value;
                OnPropertyChanged(nameof(IsSelected));

                var dataApp = (Application.Current as applicationRemote).DataApp;
                ReadOverviewAsync(() => dataApp.IsSelectedLocTerminalOverv && this.isSelected);
            }
        }
        #endregion

        public RelayCommand CmdStartServiceSsh { get; }

        public string TxtMinutesDurationService
        {
            get
            {
                // "N0" formats with no decimals and with the current culture's group separator, so
                // 720 minutes reads "720".
                return this.timeSpanDurationService?.TotalMinutes.ToString("N0");
            }
            set
            {
                // ushort.TryParse accepts only integers from 0 to 65535. Empty, negative,
                // fractional or larger input sets the duration to null. "0" parses and gives a
                // zero duration that still enables the command.
                if
                (
                    ushort.TryParse(value, out ushort minutes)
                )
                {
                    // Example: "900" exceeds 720 minutes, so it is stored as 12 hours and the
                    // getter then returns "720".
                    if (minutes > TimeSpan.FromHours(12).TotalMinutes)
                    {
                        this.timeSpanDurationService = TimeSpan.FromHours(12);
                    }
                    else
                    {
                        this.timeSpanDurationService = TimeSpan.FromMinutes(minutes);
                    }
                }
                else
                {
                    this.timeSpanDurationService = null;
                }
                OnPropertyChanged(nameof(this.TxtMinutesDurationService));
            }
        }
        #endregion

        #region Function
        private async Task StartServiceSsh()
        {
            if (this.GetCanExecute(true))
            {
                await this.SessionCtrl.RunActionAsync
                      (   async () =>
                          {
                              // Converts the duration to seconds for a ushort. The 12-hour cap
                              // gives at most 43200 seconds, which fits below 65535.
                              var passwd = await this.ExecuteAction(() => this.SessionCtrl.StartSsh(this.VersionProtocol, (ushort)this.timeSpanDurationService.Value.TotalSeconds, false), "REMOTE_COM_INI", 128);

                              var ssh = this.Connection;
                              // The expiry is computed from the local clock after the password has
                              // been received, adding the same duration that was sent.
                              var sessionSsh = new SessionSsh((uint)this.iId, ssh.NameHost, ssh.Port, "scadash", passwd, DateTime.Now.Add(this.timeSpanDurationService.Value));

                              var dataApp = (Application.Current as applicationRemote).DataApp;

                              dataApp.ShowUserSessionSshHistory(dataApp.GetSessionSshCurrent(sessionSsh));
                          }
                      , true
                      );
            }
        }
        #endregion
    }
}
