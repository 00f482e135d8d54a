/*
 * Builds, at construction, lists of (enum value, translated text) pairs for several enums. Each
 * text is found by looking up the value in a text dictionary and passing the result through
 * dataApp.GetTransl. Intervals is narrowed to four values. The static GetTxtEnum resolves a single
 * value the same way and falls back to the value's own name.
 */
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
	public class EnumProvider
	{
		public EnumProvider(dataApp dataApp)
        {
			{
				this.UserLevels = GetLanguageSpecificTexts<UserLevel>(dataApp, TextEnum.TxtsUserLevel);

				var intervals = new List<Interval>() { Interval.Last10m, Interval.Last30m, Interval.Last60m, Interval.Last120m };
				// Where keeps the enum's own order rather than the order of the local list. Like
				// the Select underneath, it is deferred, so the filtering and translation rerun
				// each time Intervals is enumerated.
				this.Intervals = GetLanguageSpecificTexts<Interval>(dataApp, TextEnum.TxtsInterval).Where(item => intervals.Contains(item.Item1));
			}

			this.NotificationTypes = GetLanguageSpecificTexts<RemoteCom.Dto.NotificationType>(dataApp, TextEnum.TxtsNotificationType);
			this.ModusOperating = GetLanguageSpecificTexts<RemoteCom.Dto.ModusOperating>(dataApp, TextEnum.TxtsModusOperating);
			this.Weekdays = GetLanguageSpecificTexts<RemoteCom.Dto.Weekday>(dataApp, TextEnum.TxtsWeekday);
		}
		public IEnumerable<Tuple<UserLevel, string>> UserLevels { get; set; }

		public IEnumerable<Tuple<Interval, string>> Intervals { get; set; }

		public IEnumerable<Tuple<RemoteCom.Dto.NotificationType, string>> NotificationTypes { get; set; }

		public IEnumerable<Tuple<RemoteCom.Dto.ModusOperating, string>> ModusOperating { get; set; }

		public IEnumerable<Tuple<RemoteCom.Dto.Weekday, string>> Weekdays { get; set; }

		/// <summary>
		/// Enum.GetValues returns the values sorted by their numeric value. The indexer throws
		/// KeyNotFoundException for any enum value missing from texts, although that only happens
		/// once the sequence is enumerated, because Select is lazy.
		/// </summary>
		private static IEnumerable<Tuple<T, string>> GetLanguageSpecificTexts<T>(dataApp dataApp, Dictionary<T, string> texts)
			=> Enum.GetValues(typeof(T)). OfType<T>().Select(item => new Tuple<T, string>(item, dataApp.GetTransl(texts[item])));

		public static string GetTxtEnum<T>(Dictionary<T, string> enumTxts, T @enum)
		{
			string txtEnum = null;

			// T is unconstrained, so this test only matters for reference or nullable types; a
			// null input returns null.
			if (null != @enum)
            {
				// A value with no entry in the dictionary yields its ToString() name untranslated,
				// for example a value Foo yields "Foo".
				if (!enumTxts.TryGetValue(@enum, out txtEnum))
				{
					txtEnum = @enum.ToString();
				}
				else
                {
					// Translates through the application-wide DataApp, not a dataApp passed in as
					// the constructor does.
					txtEnum = (Application.Current as applicationRemote).DataApp.GetTransl(txtEnum);
				}
			}

			return txtEnum;
		}
	}
}
