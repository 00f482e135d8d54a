/*
 * Builds SSH tunnels from the client to devices at remote sites and keeps the connected ones for
 * later management. SshTunnelCreateGetAsync reads tunnel configurations from a JSON file and
 * matches them by control type against devices of suitable sites. It fills the shared
 * sshTunnelCreate model and shows it in a dialog. The dialog's execute command then runs
 * SshTunnelCreateExeAsync, which reads the user's choices back from that same object and adds
 * connected tunnels to the collection the manage dialog displays.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json;
using System.Threading.Tasks;
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Commons.LogWrapper;
using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.SshTunnelProvider;
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
	public class MgmtSshTunnel
	{
		private dataApp dataApp;
		/// <summary>
		/// Filled by SshTunnelCreateGetAsync and read by SshTunnelCreateExeAsync, so the create
		/// dialog must run before the execute command.
		/// </summary>
		public SshTunnelCreate sshTunnelCreate;
		/// <summary>
		/// Holds only tunnels that reached the Connected status; the manage dialog is given this
		/// same collection.
		/// </summary>
		private ObservCollRange<SshTunnelOperation> sshTunnelOperations;

		public MgmtSshTunnel(dataApp dataApp)
		{
			this.dataApp = dataApp;
			// All three commands can execute only while a user is logged in, since creating a
			// tunnel passes the login's user name and password.
			CmdSshTunnelCreateGet = new RelayCommand(async param => await SshTunnelCreateGetAsync(), param => dataApp.Login != null);
			CmdSshTunnelCreateExe = new RelayCommand(async param => await SshTunnelCreateExeAsync(), param => dataApp.Login != null);
			CmdSshTunnelManage = new RelayCommand(async param => await SshTunnelManageGetAsync(), param => dataApp.Login != null);
			sshTunnelOperations = new ObservCollRange<SshTunnelOperation>();
		}

		public RelayCommand CmdSshTunnelCreateGet { get; }
		public RelayCommand CmdSshTunnelCreateExe { get; }
		public RelayCommand CmdSshTunnelManage { get; }

		/// <summary>
		/// Esld uses the Terminal port of the first TCP/IP connection, or 5000 if none is set; Edge
		/// uses 22; any other system gets 0. First() needs a non-empty list, which the site filter
		/// in SshTunnelCreateGetAsync ensures.
		/// </summary>
		private int GetPort(MELTELIO.SCADA.Remote3.Site.OperatingSystem operatingSystem, IEnumerable<MELTELIO.SCADA.Remote3.Site.ConTcpIp> connections)
		{
			switch (operatingSystem)
			{
				case MELTELIO.SCADA.Remote3.Site.OperatingSystem.Esld:
					return connections.First().Ports.TryGetValue(TypeService.Terminal, out int portTerminal) ? portTerminal : 5000;
				case MELTELIO.SCADA.Remote3.Site.OperatingSystem.Edge:
					return 22;
				default:
					return 0;
			}
		}

		private async Task SshTunnelCreateGetAsync()
		{
			MELTELIO.SCADA.Remote3.Site.OperatingSystem[] operatinsSystems = new MELTELIO.SCADA.Remote3.Site.OperatingSystem[] { MELTELIO.SCADA.Remote3.Site.OperatingSystem.Esld, MELTELIO.SCADA.Remote3.Site.OperatingSystem.Edge };
			List<SshTunnelConfiguration> sshTunnelConfigurations = new List<SshTunnelConfiguration>();
			try
			{
				// A missing setting or file, or unreadable JSON, is reported and logged; the
				// method then goes on with no configurations, so no device matches.
				using (FileStream fileStream = new FileStream(Path.Combine(dataApp.ExecDir, ConfigurationManager.AppSettings["FileNameSshTunnelConfiguration"]), FileMode.Open))
				{
					sshTunnelConfigurations.AddRange(await JsonSerializer.DeserializeAsync<IEnumerable<SshTunnelConfiguration>>(fileStream, new JsonSerializerOptions() { PropertyNamingPolicy = JsonNamingPolicy.CamelCase }));
				}
			}
			catch (Exception exc)
			{
				dataApp.ShowError(exc.Message);
				Logger.LogWriter.Log(LogLevel.ERROR, exc.Message);
			}
			// This is outside the try, so two configurations with the same ControlType throw here
			// instead of being reported.
			Dictionary<ControlType, SshTunnelConfiguration> cfgsByControlType = sshTunnelConfigurations.ToDictionary(item => item.ControlType);
			// Keeps sites with at least one TCP/IP connection and an Esld or Edge system; a null
			// Locations leads to the error branch.
			IEnumerable<KeyValuePair<uint, MELTELIO.SCADA.Remote3.Site.Site>> sites = dataApp.Locations?.Where(item => item.Value.ConnectionsTcpIp.Any() && operatinsSystems.Contains(item.Value.OperatingSystem));
			if (sites != null && sites.Any())
			{
				Dictionary<uint, SshServer> sshServers = sites.ToDictionary(item => item.Key, item => new SshServer()
				{
					Id = item.Key,
					Name = item.Value.Name,
					Site = item.Value.Region,
					NameHost = item.Value.ConnectionsTcpIp.First().NameHost,
					Port = GetPort(item.Value.OperatingSystem, item.Value.ConnectionsTcpIp),
					ValidateSshHostKeyFingerprint = item.Value.ValidateSshHostKeyFingerprint,
					SshHostKeyFingerPrint = item.Value.SshHostKeyFingerPrint,
					OperatingSystem = item.Value.OperatingSystem
				});
				// Only devices whose ControlType has a configuration get an entry, with one exit
				// target per configured target. The GetHostname flag is true only for an FcuE3
				// device whose site server host begins with "10.".
				sshTunnelCreate = new SshTunnelCreate()
				{
					SshTunnelDevices = sites.SelectMany(site => site.Value.Devices.Where(device => cfgsByControlType.ContainsKey(device.Value.ControlType)).Select(device => new SshTunnelDevice()
					{
						SshServer = sshServers[site.Key],
						Id = device.Value.Id,
						SerialNumber = device.Value.SerialNumber,
						ControlType = device.Value.ControlType,
						SshTunnelExitTargets = cfgsByControlType[device.Value.ControlType].SshTunnelExitTargets.Select(item => new SshTunnelExitTarget()
						{
							Description = item.Description,
							NameHost = GetHostname(device.Value, item, device.Value.ControlType == ControlType.FcuE3 && sshServers[site.Key].NameHost.StartsWith("10.")),
							SshTunnelApplications = item.SshTunnelApplications
						})
					})),

					MinutesDurationSshServer = 15
				};
				dataApp.Dialog.Show(dataApp.GetTransl("SSH tunnel"), CmdSshTunnelCreateExe, sshTunnelCreate);
			}
			else
			{
				dataApp.ShowError("No sites with IP address and ESLD or EDGE operating system found.");
			}
		}

		/// <summary>
		/// A sub-device whose IdType equals the target's IdTypeSubDevice wins. Otherwise a flagged
		/// device gets a fixed host, and any other device gets NameHost with "{id}" replaced by its
		/// Id, e.g. "host-{id}" with Id 42 gives "host-42".
		/// </summary>
		private string GetHostname(Device device, SshTunnelExitTarget sshTunnelExitTarget, bool isFcuInFortinetNetwork)
		{
			if (device.SubDevices?.FirstOrDefault(item => item.IdType == sshTunnelExitTarget.IdTypeSubDevice) is SubDevice subDevice)
			{
				return subDevice.Hostname;
			}
			else
			{
				if (isFcuInFortinetNetwork)
				{
					return "10.0.3.100";
				}
				else
				{
					return sshTunnelExitTarget.NameHost.Replace("{id}", device.Id.ToString());
				}
			}
		}

		/// <summary>
		/// The nullable ports are read with .Value, so they must have been chosen in the dialog.
		/// ReportProgress is handed to the tunnel to drive the busy indicator while it connects.
		/// </summary>
		private async Task SshTunnelCreateExeAsync()
		{
			SshTunnelOperation sshTunnelOperation = new SshTunnelOperation(dataApp,
				new SshTunnel(dataApp.MgmtSIAM, new NetworkCredential(dataApp.Login.UserName, dataApp.Login.Password),
				sshTunnelCreate.SshServerNameHost, sshTunnelCreate.SshServerPort.Value, sshTunnelCreate.SshServerValidateHostKeyFingerprint, sshTunnelCreate.SshServerHostKeyFingerPrint,
				sshTunnelCreate.TunnelExitTargetNameHost, sshTunnelCreate.TunnelExitTargetPort.Value,
				sshTunnelCreate.MinutesDurationSshServer,
				sshTunnelCreate.SshTunnelDevice.SshServer.Id,
				sshTunnelCreate.SshTunnelDevice.SshServer.OperatingSystem,
				new Action<string, int>(ReportProgress)),
				sshTunnelCreate.SshTunnelApplication);
			dataApp.BusyIndication.IsBusy = true;
			await sshTunnelOperation.ExeSshTunnelConnectAsync();
			dataApp.BusyIndication.IsBusy = false;
			// A tunnel that did not connect is dropped; a connected one starts its application
			// only when an executable is configured.
			if (sshTunnelOperation.SshTunnel.SshTunnelStatus == SshTunnelProvider.SshTunnelStatus.Connected)
			{
				sshTunnelOperations.Add(sshTunnelOperation);
				if (!string.IsNullOrEmpty(sshTunnelOperation.Executable))
				{
					await sshTunnelOperation.ExeApplicationStartAsync();
				}
			}
		}

		/// <summary>
		/// The dialog gets the live collection, so tunnels connected later still appear in it.
		/// </summary>
		private async Task SshTunnelManageGetAsync()
		{
			await Task.Yield();
			dataApp.Dialog.Show(dataApp.GetTransl("SSH tunnel"), new SshTunnelManage(sshTunnelOperations));
		}

		private void ReportProgress(string message, int progressValue)
		{
			dataApp.BusyIndication.ProgressValue = progressValue;
			dataApp.BusyIndication.Message = message;
		}
	}
}
