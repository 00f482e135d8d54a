using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Hardlock;
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    /// <summary>
    /// Login state; access flags compare the level numerically, where a lower value means more
    /// rights.
    /// </summary>
    public class login : Notify
    {
        private IHardlock hardlock;
        private string password;
        private UserLevel? userLevel;
        private string userName;

        public login(bool isHardlockCloud)
        {
            this.IsHardlockCloud = isHardlockCloud;
        }

        public virtual IHardlock Hardlock
        {
            get { return this.hardlock; }
            set
            {
                this.hardlock = value;
                this.OnPropertyChanged(nameof(this.Hardlock));
            }
        }

        public bool IsHardlockCloud { get; }

        public string UserName
        {
            get { return this.userName; }
            set
            {
                this.userName = value;
                this.OnPropertyChanged(nameof(this.UserName));
            }
        }

        public string Password
        {
            get { return this.password; }
            set
            {
                this.password = value;
                this.OnPropertyChanged(nameof(this.Password));
            }
        }

        public UserLevel? Level
        {
            get { return this.userLevel; }
            set
            {
                this.userLevel = value;
                OnPropertyChanged(nameof(this.Level));
            }
        }

        /// <summary>
        /// A null Level makes every comparison false, so no access is granted before login.
        /// </summary>
        public bool IsAccessParamCfg => this.Level <= UserLevel.Administrator;

        /// <summary>
        /// Update access also goes to three specific levels that lie outside the Administrator
        /// range.
        /// </summary>
        public bool IsAccessUpdate => this.Level <= UserLevel.Administrator || this.Level == UserLevel.Support || this.Level == UserLevel.Manufacturer || this.Level == UserLevel.Installer;

        public bool IsAccessSynchronisation => this.Level <= UserLevel.Management;

        private bool isAccessViewForecast;

        /// <summary>
        /// Set from outside rather than derived from Level.
        /// </summary>
        public bool IsAccessViewForecast
        {
            get => this.isAccessViewForecast;
            set
            {
                this.isAccessViewForecast = value;
                this.OnPropertyChanged(nameof(this.IsAccessViewForecast));
            }
        }

        public bool IsAccessUserRole => this.Level <= UserLevel.Management;

        public bool IsAccessUserTokenRequest => this.Level <= UserLevel.Management;

        public bool IsAccessTerminal => this.Level <= UserLevel.Administrator;

        public bool IsAccessOpenGui => this.Level <= UserLevel.Management;

        public bool IsAccessSshTunnel => this.Level <= UserLevel.ServiceNow;

        public bool IsAccessLocSummary => this.Level <= UserLevel.Account;

        public bool IsAccessSettingLocSync => this.Level <= UserLevel.Management;

        public bool IsAccessSettingSyncMode => this.Level <= UserLevel.Management;

        public bool IsAccessSettingCountryCode => this.Level <= UserLevel.Management;

        public bool IsAccessSettingClient => this.Level <= UserLevel.Administrator;

        public bool IsAccessUploadUser => this.Level <= UserLevel.Administrator;
    }
}
