/*
 * Holds two lookups: a nested map from ControlType to ushort to double to uint, and a map from
 * uint to string. Both start empty. Their private setters keep the instances fixed, so callers can
 * only change their contents.
 */
using MELTELIO.SCADA.Commons.Enum;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
	public class MgmtParamCfgValue
	{
		#region Construction
		public MgmtParamCfgValue()
		{
			this.Ids = new Dictionary<ControlType, Dictionary<ushort, Dictionary<double, uint>>>();
			this.Txts = new Dictionary<uint, string>();
		}
		#endregion Construction

		#region Properies
		public Dictionary<ControlType, Dictionary<ushort, Dictionary<double, uint>>> Ids { get; private set; }

		public Dictionary<uint, string> Txts { get; private set; }

		#endregion Properies
	}
}
