/*
 * Pairs a point in time with a value object of any type, both set once in the constructor and
 * read-only afterwards.
 */
using System;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class Sample
	{
		#region constructors

		public Sample(DateTime dateTime,
					  object values)
		{
			DateTime = dateTime;
			Values = values;
		}

		#endregion

		#region properties

		public DateTime DateTime { get; private set; }
		public object Values { get; private set; }

		#endregion
	}
}
