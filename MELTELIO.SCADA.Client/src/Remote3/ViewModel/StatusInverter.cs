/*
 * Exposes four flags of an inverter status enum as separate booleans for binding. Each one is
 * tested with HasFlag, so more than one can be true at the same time.
 */
using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class StatusInverter
	{
		private RemoteCom.Dto.StatusInverter StatusInverterM;

		public StatusInverter(RemoteCom.Dto.StatusInverter statusInverter)
		{
			StatusInverterM = statusInverter;
		}

		public bool IsApproved { get { return StatusInverterM.HasFlag(RemoteCom.Dto.StatusInverter.Approved); } }
		public bool IsActive { get { return StatusInverterM.HasFlag(RemoteCom.Dto.StatusInverter.Active); } }
		public bool IsError { get { return StatusInverterM.HasFlag(RemoteCom.Dto.StatusInverter.Error); } }
		public bool IsWarning { get { return StatusInverterM.HasFlag(RemoteCom.Dto.StatusInverter.Warning); } }
    }
}
