/*
 * Backs a form that creates an SSH tunnel through three linked choices: device, then exit target,
 * then application. Each selection setter copies the chosen item's data into editable fields and
 * refills the next level's collection. It then selects that level's first entry, which passes the
 * choice further down. Clearing a level empties every level below it. The server and exit target
 * fields are plain notifying properties, so the user can edit them after a selection.
 */
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.Util;
using System.Collections.Generic;
using System.Linq;

using OperatingSystem = MELTELIO.SCADA.Remote3.Site.OperatingSystem;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class SshTunnelCreate : Notify
	{
		#region variables
		private SshTunnelDevice sshTunnelDevice;
		private Data.SshTunnelExitTarget sshTunnelExitTarget;
		private Data.SshTunnelApplication sshTunnelApplication;

		private string sshServerNameHost;
        private int? sshServerPort;
        private bool sshServerValidateHostKeyFingerprint;
        private string sshServerHostKeyFingerPrint;
        private OperatingSystem sshServerOperatingSystem;
        private string tunnelExitTargetNameHost;
        private int? tunnelExitTargetPort;
        #endregion
        
        #region constructors
        /// <summary>
        /// Both collections are created once here. After that they are refilled or emptied in
        /// place, never replaced.
        /// </summary>
        public SshTunnelCreate()
		{
            SshTunnelExitTargets = new ObservCollRange<Data.SshTunnelExitTarget>();
            SshTunnelApplications = new ObservCollRange<Data.SshTunnelApplication>();
		}
		#endregion
		
		#region properties
        /// <summary>
        /// Raises no change notice, so a view does not see a new list set after it has read this
        /// one.
        /// </summary>
        public IEnumerable<SshTunnelDevice> SshTunnelDevices { get; set; }
        public SshTunnelDevice SshTunnelDevice
        {
            get { return sshTunnelDevice; }
            set
            {
                sshTunnelDevice = value;
				OnPropertyChanged("SshTunnelDevice");
				if (sshTunnelDevice != null)
				{
					SshServerNameHost = sshTunnelDevice.SshServer.NameHost;
					SshServerPort = sshTunnelDevice.SshServer.Port;
					SshServerValidateHostKeyFingerprint = sshTunnelDevice.SshServer.ValidateSshHostKeyFingerprint;
					SshServerHostKeyFingerPrint = sshTunnelDevice.SshServer.SshHostKeyFingerPrint;
					SshServerOperatingSystem = sshTunnelDevice.SshServer.OperatingSystem;
                    // Example: a device with two exit targets fills the list with both and selects
                    // the first, which in turn fills the applications and the port. A device with
                    // none gives a null target, so the applications are cleared.
                    SshTunnelExitTargets.Replace(sshTunnelDevice.SshTunnelExitTargets);
					SshTunnelExitTarget = SshTunnelExitTargets.FirstOrDefault();
				}
				else
				{
					SshServerNameHost = null;
					SshServerPort = null;
					// With no device, host key checking falls back to on and the operating system
					// falls back to Unkown.
					SshServerValidateHostKeyFingerprint = true;
					SshServerHostKeyFingerPrint = null;
					SshServerOperatingSystem = OperatingSystem.Unkown;
					// The selection is cleared before the list is emptied, and an explicit
					// collection change notice is raised after Clear.
					SshTunnelExitTarget = null;
                    SshTunnelExitTargets.Clear();
                    SshTunnelExitTargets.OnCollectionChangedExpl();
				}
			}
        }

        public ObservCollRange<Data.SshTunnelExitTarget> SshTunnelExitTargets { get; set; }
        
        public Data.SshTunnelExitTarget SshTunnelExitTarget
		{
            get { return sshTunnelExitTarget; }
			set
			{
                sshTunnelExitTarget = value;
                OnPropertyChanged("SshTunnelExitTarget");
				if (sshTunnelExitTarget != null)
				{
					TunnelExitTargetNameHost = sshTunnelExitTarget.NameHost;
                    SshTunnelApplications.Replace(sshTunnelExitTarget.SshTunnelApplications);
                    // Takes the first application from the target's own list, the same source
                    // Replace used. If the list is empty, this is null, and so is the port.
                    SshTunnelApplication = sshTunnelExitTarget.SshTunnelApplications.FirstOrDefault();
				}
				else
				{
                    TunnelExitTargetNameHost = null;
                    SshTunnelApplication = null;
                    SshTunnelApplications.Clear();
                    SshTunnelApplications.OnCollectionChangedExpl();
				}
			}
		}

        public ObservCollRange<Data.SshTunnelApplication> SshTunnelApplications { get; set; }

        public Data.SshTunnelApplication SshTunnelApplication
        {
            get { return sshTunnelApplication; }
            set
            {
                sshTunnelApplication = value;
                OnPropertyChanged("SshTunnelApplication");
                // The port follows the application. A null application gives a null port.
                TunnelExitTargetPort = sshTunnelApplication?.Port;
            }
        }

        /// <summary>
        /// Tunnel duration in minutes. It raises no change notice.
        /// </summary>
        public ushort MinutesDurationSshServer { get; set; }

        public string SshServerNameHost
		{
			get { return sshServerNameHost; }
			set
			{
				sshServerNameHost = value;
				OnPropertyChanged("SshServerNameHost");
			}
		}

        public int? SshServerPort
		{
			get { return sshServerPort; }
			set
			{
				sshServerPort = value;
				OnPropertyChanged("SshServerPort");
			}
		}

		public bool SshServerValidateHostKeyFingerprint
		{
			get { return sshServerValidateHostKeyFingerprint; }
			set
			{
				sshServerValidateHostKeyFingerprint = value;
				OnPropertyChanged("SshServerValidateHostKeyFingerprint");
			}
		}

		public string SshServerHostKeyFingerPrint
		{
			get { return sshServerHostKeyFingerPrint; }
			set
			{
				sshServerHostKeyFingerPrint = value;
				OnPropertyChanged("SshServerHostKeyFingerPrint");
			}
		}

		public OperatingSystem SshServerOperatingSystem
		{
			get { return sshServerOperatingSystem; }
			set
			{
				sshServerOperatingSystem = value;
				OnPropertyChanged("SshServerOperatingSystem");
			}
		}

		public string TunnelExitTargetNameHost
		{
			get { return tunnelExitTargetNameHost; }
			set
			{
				tunnelExitTargetNameHost = value;
				OnPropertyChanged("TunnelExitTargetNameHost");
			}
		}

		public int? TunnelExitTargetPort
		{
			get { return tunnelExitTargetPort; }
			set
			{
				tunnelExitTargetPort = value;
				OnPropertyChanged("TunnelExitTargetPort");
			}
		}

		#endregion
	}
}
