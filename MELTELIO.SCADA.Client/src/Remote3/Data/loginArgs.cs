/*
 * Extends login with the list of levels a user may pick when downgrading, rebuilt each time
 * Hardlock is assigned.
 */
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Hardlock;
using MELTELIO.SCADA.Util;
using System;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class loginArgs : login
    {
        public loginArgs(bool isHardlockCloud) : base(isHardlockCloud)
        {
            this.UserLevels = new ObservCollRange<UserLevel>();
        }

        public override IHardlock Hardlock
        {
            get
            {
                return base.Hardlock;
            }

            set
            {
                base.Hardlock = value;

                this.UserLevels.Clear();

                // If the hardlock or its level is null, the list stays empty and
                // UserLevelDowngrade keeps its previous value.
                if (this.Hardlock?.Level != null)
                {
                    foreach (UserLevel userLevel in Enum.GetValues(typeof(UserLevel)))
                    {
                        // Keeps the hardlock's own level and every numerically higher one, which
                        // under login's <= checks grant the same or less access. Undefined is
                        // skipped.
                        if (userLevel >= this.Hardlock.Level && userLevel != UserLevel.Undefined)
                        {
                            UserLevels.Add(userLevel);
                        }
                    }

                    // Preselects the hardlock's own level as the downgrade choice.
                    this.UserLevelDowngrade = this.Hardlock.Level;
                }

                // Called after both the clear-only path and the refill path, so listeners are
                // signalled either way.
                this.UserLevels.OnCollectionChangedExpl();
            }
        }

        private UserLevel? userLevelDowngrade;
        public UserLevel? UserLevelDowngrade
        {
            get { return this.userLevelDowngrade; }
            set
            {
                this.userLevelDowngrade = value;
                OnPropertyChanged(nameof(UserLevelDowngrade));
            }
        }

        public ObservCollRange<UserLevel> UserLevels { get; set; }
    }
}
