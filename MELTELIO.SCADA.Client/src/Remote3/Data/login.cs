/*
 * Holds login input (user name, password, hardlock, user level) and derives access flags from the
 * level. Each derived flag compares Level against a UserLevel threshold with <= or ==, so enum
 * values numerically lower than a threshold grant that access. Level is nullable, and a lifted
 * comparison with null is false, so every derived flag is false until a level is set. The derived
 * flags raise no change notification themselves; only Level does.
 */
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Hardlock;
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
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
        /// Example: with Level null, null &lt;= Developer evaluates to false, so parameter
        /// configuration is denied.
        /// </summary>
        public bool IsAccessParamCfg => this.Level <= UserLevel.Developer;

        /// <summary>
        /// Update access also goes to three specific levels that lie outside the Developer
        /// range.
        /// </summary>
        public bool IsAccessUpdate => this.Level <= UserLevel.Developer || this.Level == UserLevel.Service0 || this.Level == UserLevel.Service1 || this.Level == UserLevel.Service2;

        public bool IsAccessSynchronisation => this.Level <= UserLevel.Customer1;

        /// <summary>
        /// Set directly by callers, independent of Level.
        /// </summary>
        private bool isAccessViewForecast;

        public bool IsAccessViewForecast
        {
            get => this.isAccessViewForecast;
            set
            {
                this.isAccessViewForecast = value;
                this.OnPropertyChanged(nameof(this.IsAccessViewForecast));
            }
        }

        public bool IsAccessUserRole => this.Level <= UserLevel.Customer1;

        public bool IsAccessUserTokenRequest => this.Level <= UserLevel.Customer1;

        public bool IsAccessTerminal => this.Level <= UserLevel.Developer;

        public bool IsAccessOpenGui => this.Level <= UserLevel.Customer1;

        /// <summary>
        /// Threshold is Service2, so every level at or below it qualifies.
        /// </summary>
        public bool IsAccessSshTunnel => this.Level <= UserLevel.Service2;

        public bool IsAccessLocSummary => this.Level <= UserLevel.Customer3;

        public bool IsAccessSettingLocSync => this.Level <= UserLevel.Customer1;

        public bool IsAccessSettingSyncMode => this.Level <= UserLevel.Customer1;

        public bool IsAccessSettingCountryCode => this.Level <= UserLevel.Customer1;

        public bool IsAccessSettingClient => this.Level <= UserLevel.Developer;

        public bool IsAccessUploadUser => this.Level <= UserLevel.Developer;
    }
}
