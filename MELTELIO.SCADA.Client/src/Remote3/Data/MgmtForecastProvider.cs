/*
 * Wraps one Forecast, built once from the given uint-keyed site dictionary. The get-only property
 * means the instance itself never changes.
 */
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.Util;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
	public class MgmtForecastProvider : Notify
	{
		public MgmtForecastProvider(Dictionary<uint, Site> locations)
		{
			this.Forecast = new Forecast(locations);
		}

		public Forecast Forecast { get; }
	}
}
