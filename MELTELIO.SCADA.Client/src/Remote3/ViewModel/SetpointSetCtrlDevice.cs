/*
 * Pairs a setpoint DTO with its device configuration and an edit flag. The constructor changes the
 * DTO it is given by writing the configuration's plant id into it.
 */
using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class SetpointSetCtrlDevice
	{
		#region constructors
		public SetpointSetCtrlDevice(RemoteCom.Dto.SetpointSetCtrlDevice setpointSetCtrlDeviceVal, ConfigSetCtrlDevice configSetCtrlDevice, 
									 bool isEdit = false)
		{
			SetpointSetCtrlDeviceVal = setpointSetCtrlDeviceVal;
			// The setpoints' reply names no plant: they are the plant's of their configuration.
			SetpointSetCtrlDeviceVal.IdPlant = configSetCtrlDevice.IdPlant;
			ConfigSetCtrlDevice = configSetCtrlDevice;
			IsEdit = isEdit;
		}
		#endregion
		
		#region properties
        public RemoteCom.Dto.SetpointSetCtrlDevice SetpointSetCtrlDeviceVal { get; }
		/// <summary>
		/// This can be replaced later. The plant id copied into the setpoint at construction is not
		/// updated when it is.
		/// </summary>
		public ConfigSetCtrlDevice ConfigSetCtrlDevice { get; set; }
		public bool IsEdit { get; }

		#endregion
	}
}
