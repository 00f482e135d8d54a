/*
 * Builds download requests for a location's data-logger files from the choices in this panel, and
 * hands each one to the LocationScada in the DataContext through AddFileTransfer. The bulk start
 * handler goes through the interval groups (10-minute, daily, weekly, monthly, yearly, status).
 * For each checked group it uses SetFileTransfers to split the chosen date span into one request
 * per day, month or year. It also calls SetFileTransferCurr when that span reaches the present
 * period. Other handlers queue historic or current files for list selections, and single files by
 * path. The handlers dereference DataContext as LocationScada and Application.Current as
 * applicationRemote, so both must be of those types.
 */
using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Commons.Enum;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class locFileDownload : DockPanel
	{
        /// <summary>
        /// Every date picker starts at the current moment, so each range first spans only the
        /// present day.
        /// </summary>
        public locFileDownload()
		{
			InitializeComponent();
			DatePicker10MinFrom.SelectedDate = DateTime.Now;
			DatePicker10MinTo.SelectedDate = DateTime.Now;
			DatePickerDailyFrom.SelectedDate = DateTime.Now;
			DatePickerDailyTo.SelectedDate = DateTime.Now;
			DatePickerWeeklyFrom.SelectedDate = DateTime.Now;
			DatePickerWeeklyTo.SelectedDate = DateTime.Now;
			DatePickerMonthlyFrom.SelectedDate = DateTime.Now;
			DatePickerMonthlyTo.SelectedDate = DateTime.Now;
			DatePickerYearlyFrom.SelectedDate = DateTime.Now;
			DatePickerYearlyTo.SelectedDate = DateTime.Now;
			DatePickerStatusFrom.SelectedDate = DateTime.Now;
			DatePickerStatusTo.SelectedDate = DateTime.Now;
		}

		/// <summary>
		/// Selects every item whenever the list's items source changes, so a freshly loaded list
		/// starts fully selected; a sender that is not a ListBox throws.
		/// </summary>
		private void ItemsSourceChanged(object sender, EventArgs evtArgs)
		{
			(sender as ListBox).SelectAll();
		}

		/// <summary>
		/// Releasing the right mouse button clears the whole selection, undoing the automatic
		/// select-all.
		/// </summary>
		private void ListBoxMouseRightButtonUp(object sender, MouseButtonEventArgs mouseButtonEvtArgs)
		{
			(sender as ListBox).UnselectAll();
		}

		/// <summary>
		/// Returns a new list. When the only-WEC box is checked, a DATLOG instance is kept only if
		/// its instance name is WECSTD, and an instance of any other class always passes. For
		/// example, a checked box drops a DATLOG instance with another name but keeps a PSTCAL one.
		/// When the box is unchecked, every instance passes.
		/// </summary>
		private List<dlInstance> GetFilteredDlInsts(List<dlInstance> dlInsts)
		{
			string sInstanceName = null;
			if (CheckBoxOnlyWec.IsChecked.GetValueOrDefault()) { sInstanceName = "WECSTD"; }
			return new List<dlInstance>(dlInsts.Where(
					dlInst => (sInstanceName == null) || (dlInst.Process.ClassName != "DATLOG") || (dlInst.Process.InstanceName == sInstanceName)
					)
				);
		}

		private void ButtonDlDatStartClick(object sender, RoutedEventArgs routedEventArgs)
		{
			// Each checked group is processed on its own, and its check box is cleared afterwards
			// so that a second press does not queue it again. A checked group whose interval has
			// no entry in DlInstDat stays checked.
			LocationScada locScada = DataContext as LocationScada;
			if (CheckBox10Min.IsChecked.GetValueOrDefault() && locScada.DlInstDat.TryGetValue(Interval.Minutes10, out var dlInsts10))
			{
				foreach (dlInstance dlInst in GetFilteredDlInsts(dlInsts10))
				{
					// Both dates must be set; otherwise the instance is skipped without notice.
					if (DatePicker10MinFrom.SelectedDate.HasValue)
					{
						if (DatePicker10MinTo.SelectedDate.HasValue)
						{
							// Minutes10 makes SetFileTransfers add one transfer per day, From to
							// To inclusive. For example, From on the 3rd and To on the 5th at the
							// same time of day give three transfers.
							SetFileTransfers(dlInst, DatePicker10MinFrom.SelectedDate.Value, DatePicker10MinTo.SelectedDate.Value, Interval.Minutes10);
						}
					}
				}
				CheckBox10Min.IsChecked = false;
			}
			if (CheckBoxDaily.IsChecked.GetValueOrDefault() && locScada.DlInstDat.TryGetValue(Interval.Day, out var dlInstsDaily))
			{
				foreach (dlInstance dlInst in GetFilteredDlInsts(dlInstsDaily))
				{
					if (DatePickerDailyFrom.SelectedDate.HasValue)
					{
						if (DatePickerDailyTo.SelectedDate.HasValue)
						{
							// If To lies in the current calendar month, a current-data transfer is
							// queued for the instance before its month files.
							if (DatePickerDailyTo.SelectedDate.Value.Year == DateTime.Now.Year)
							{
								if (DatePickerDailyTo.SelectedDate.Value.Month == DateTime.Now.Month)
								{
									SetFileTransferCurr(dlInst, Interval.Day);
								}
							}
							// The daily group is queued as month files, stepping one month at a
							// time while not past To. For example, after the current-data preset,
							// From is the 1st at midnight and To is now, which gives one transfer
							// for this month.
							SetFileTransfers(dlInst, DatePickerDailyFrom.SelectedDate.Value, DatePickerDailyTo.SelectedDate.Value, Interval.Month);
						}
					}
				}
				CheckBoxDaily.IsChecked = false;
			}
			if (CheckBoxWeekly.IsChecked.GetValueOrDefault() && locScada.DlInstDat.TryGetValue(Interval.Week, out var dlInstsWeekly))
			{
				foreach (dlInstance dlInst in GetFilteredDlInsts(dlInstsWeekly))
				{
					if (DatePickerWeeklyFrom.SelectedDate.HasValue)
					{
						if (DatePickerWeeklyTo.SelectedDate.HasValue)
						{
							// Week numbers use FirstFullWeek with Monday as the first day. Only
							// the week numbers of To and of today are compared.
							var gregorianCalendar = new System.Globalization.GregorianCalendar();
							if (gregorianCalendar.GetWeekOfYear(DatePickerWeeklyTo.SelectedDate.Value, System.Globalization.CalendarWeekRule.FirstFullWeek, DayOfWeek.Monday) == gregorianCalendar.GetWeekOfYear(DateTime.Now, System.Globalization.CalendarWeekRule.FirstFullWeek, DayOfWeek.Monday))
							{
								SetFileTransferCurr(dlInst, Interval.Week);
							}
							// Like the daily group, the weekly span is queued as month files.
							SetFileTransfers(dlInst, DatePickerWeeklyFrom.SelectedDate.Value, DatePickerWeeklyTo.SelectedDate.Value, Interval.Month);
						}
					}
				}
				CheckBoxWeekly.IsChecked = false;
			}
			if (CheckBoxMonthly.IsChecked.GetValueOrDefault() && locScada.DlInstDat.TryGetValue(Interval.Month, out var dlInstsMonthly))
			{
				foreach (dlInstance dlInst in GetFilteredDlInsts(dlInstsMonthly))
				{
					if (DatePickerMonthlyFrom.SelectedDate.HasValue)
					{
						if (DatePickerMonthlyTo.SelectedDate.HasValue)
						{
							// When To is in the current month, current data is queued and To moves
							// back one month, so the month files stop before it. For example, From
							// on the 1st of January and To on the 20th of March this year give
							// current data plus January and February.
							var dateTime = DatePickerMonthlyTo.SelectedDate.Value;
							if (dateTime.Year == DateTime.Now.Year)
							{
								if (dateTime.Month == DateTime.Now.Month)
								{
									SetFileTransferCurr(dlInst, Interval.Month);
									dateTime = dateTime.AddMonths(-1);
								}
							}
							// DATLOG instances step a year at a time instead, so the same span
							// gives a single yearly transfer starting at From.
							Interval iInterval = (dlInst.Process.ClassName == "DATLOG") ? Interval.Year : Interval.Month;
							SetFileTransfers(dlInst, DatePickerMonthlyFrom.SelectedDate.Value, dateTime, iInterval);
						}
					}
				}
				CheckBoxMonthly.IsChecked = false;
			}
			if (CheckBoxYearly.IsChecked.GetValueOrDefault() && locScada.DlInstDat.TryGetValue(Interval.Year, out var dlInstsYearly))
			{
				foreach (dlInstance dlInst in GetFilteredDlInsts(dlInstsYearly))
				{
					if (DatePickerYearlyFrom.SelectedDate.HasValue)
					{
						if (DatePickerYearlyTo.SelectedDate.HasValue)
						{
							// When To is in this year, current data is queued and To moves back a
							// year. For example, a From and To that both fall in this year give
							// only the current-data transfer, because To then lies before From.
							var dateTime = DatePickerYearlyTo.SelectedDate.Value;
							if (dateTime.Year == DateTime.Now.Year)
							{
								SetFileTransferCurr(dlInst, Interval.Year);
								dateTime = dateTime.AddYears(-1);
							}
							SetFileTransfers(dlInst, DatePickerYearlyFrom.SelectedDate.Value, dateTime, Interval.Year);
						}
					}
				}
				CheckBoxYearly.IsChecked = false;
			}
			if (CheckBoxStatus.IsChecked.GetValueOrDefault() && locScada.DlInstDat.TryGetValue(Interval.Status, out var dlInstsStatus))
			{
				// The status group does not go through GetFilteredDlInsts, so the only-WEC box has
				// no effect on it; it is queued as month files.
				foreach (dlInstance dlInst in dlInstsStatus)
				{
					if (DatePickerStatusFrom.SelectedDate.HasValue)
					{
						if (DatePickerStatusTo.SelectedDate.HasValue)
						{
							SetFileTransfers(dlInst, DatePickerStatusFrom.SelectedDate.Value, DatePickerStatusTo.SelectedDate.Value, Interval.Month);
						}
					}
				}
				CheckBoxStatus.IsChecked = false;
			}
		}

		/// <summary>
		/// Presets each range to end now. The 10-minute range covers only the present moment, and
		/// every other range starts on the first of the current month. All groups are then checked,
		/// so a following start click fetches the current month's data.
		/// </summary>
		private void ButtonDlDatCurClick(object sender, RoutedEventArgs routedEventArgs)
		{
			DatePicker10MinFrom.SelectedDate = DateTime.Now;
			DatePicker10MinTo.SelectedDate = DateTime.Now;
			DatePickerDailyFrom.SelectedDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
			DatePickerDailyTo.SelectedDate = DateTime.Now;
			DatePickerWeeklyFrom.SelectedDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
			DatePickerWeeklyTo.SelectedDate = DateTime.Now;
			DatePickerMonthlyFrom.SelectedDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
			DatePickerMonthlyTo.SelectedDate = DateTime.Now;
			DatePickerYearlyFrom.SelectedDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
			DatePickerYearlyTo.SelectedDate = DateTime.Now;
			DatePickerStatusFrom.SelectedDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
			DatePickerStatusTo.SelectedDate = DateTime.Now;
			CheckBox10Min.IsChecked = true;
			CheckBoxDaily.IsChecked = true;
			CheckBoxWeekly.IsChecked = true;
			CheckBoxMonthly.IsChecked = true;
			CheckBoxYearly.IsChecked = true;
			CheckBoxStatus.IsChecked = true;
		}

		/// <summary>
		/// Queues one current-data request. Its file number is looked up in the configuration by
		/// class name, then by instance name, then by the Undef entry, and nothing is queued if any
		/// lookup fails.
		/// </summary>
		private void SetFileTransferCurr(dlInstance dlInst, Interval bInterval)
		{
			cfgScada cfgScada = (Application.Current as applicationRemote).DataApp.CfgScada;
			if (cfgScada.DlFiles.TryGetValue(dlInst.Process.ClassName, out var dlFiles))
			{
				if (dlFiles.TryGetValue(dlInst.Process.InstanceName, out var file))
				{
					// The Undef entry holds the file numbers for current data, indexed by the
					// interval value, so the index must stay within that array.
					if (file.TryGetValue(Interval.Undef, out var files))
					{
						// Unlike the dated transfers, this one sets no DateTimeFile or Interval;
						// bInterval only chooses which file number is used.
						var fileTransfer = new FileTransfer()
						{
							IsDownload = true, File = files[(int)bInterval]
						};
						// The same class-to-IntervalReq mapping (DATLOG to 10 minutes, PSTCAL to
						// month) is used by each data-logger builder in this class.
						if (dlInst.Process.ClassName == "DATLOG") { fileTransfer.IntervalReq = Interval.Minutes10; }
						if (dlInst.Process.ClassName == "PSTCAL") { fileTransfer.IntervalReq = Interval.Month; }
						// The display name comes from the application-wide DlInstTxtConv resource;
						// if that resource is missing, the Convert call throws.
						var fileTransferIt = new fileTransferIt(dlInst.Process, fileTransfer)
						{
							File = (Application.Current.Resources["DlInstTxtConv"] as dlInstTxtConv).Convert(dlInst, null, null, null).ToString()
								+ " " + (Application.Current as applicationRemote).DataApp.GetTransl("Current data")
						};
						(DataContext as LocationScada).AddFileTransfer(fileTransferIt);
					}
				}
			}
		}

		/// <summary>
		/// Queues one transfer per step of bInterval from dateTimeFrom to dateTimeTo inclusive.
		/// Each transfer is stamped with the start of its step and labelled with that date.
		/// </summary>
		private void SetFileTransfers(dlInstance dlInst, DateTime dateTimeFrom, DateTime dateTimeTo, Interval bInterval)
		{
			dataApp dataApp = (Application.Current as applicationRemote).DataApp;
			var locScada = DataContext as LocationScada;
			// From is stepped per transfer until it passes To; if From is after To nothing is
			// queued. An interval other than Minutes10, Month or Year never advances From, so the
			// loop would not end.
			while (dateTimeFrom <= dateTimeTo)
			{
				var fileTransfer = new FileTransfer()
				{
					IsDownload = true, File = dlInst.bFile, Interval = bInterval
				};
				fileTransfer.DateTimeFile = dateTimeFrom;
				if (dlInst.Process.ClassName == "DATLOG")
				{
					fileTransfer.IntervalReq = Interval.Minutes10;
					fileTransfer.ReqCompressionVersion = 1;
				}
				if (dlInst.Process.ClassName == "PSTCAL") { fileTransfer.IntervalReq = Interval.Month; }
				// Compression version 1 is also requested when DlFileAppend has an entry for this
				// instance name that holds this file number. Both lookups are needed, because the
				// outer key can exist without the file.
				if (dataApp.CfgScada.DlFileAppend.ContainsKey(dlInst.Process.InstanceName) && dataApp.CfgScada.DlFileAppend[dlInst.Process.InstanceName].ContainsKey(dlInst.bFile))
				{
					fileTransfer.ReqCompressionVersion = 1;
				}
				var fileTransferIt = new fileTransferIt(dlInst.Process, fileTransfer)
				{
					File = (Application.Current.Resources["DlInstTxtConv"] as dlInstTxtConv).Convert(dlInst, null, null, null).ToString()
				};
				// AddFileTransfer receives the item before the switch appends the date to its File
				// text. The switch still changes that same object afterwards.
				locScada.AddFileTransfer(fileTransferIt);
				switch (fileTransfer.Interval)
				{
					case Interval.Minutes10:
						// Labels follow the current culture: short date for days, the year-month
						// pattern for months, and a four-digit year for years.
						fileTransferIt.File = fileTransferIt.File + " " + dateTimeFrom.ToString("d");
						dateTimeFrom = dateTimeFrom.AddDays(1.0);
						break;
					case Interval.Month:
						fileTransferIt.File = fileTransferIt.File + " " + dateTimeFrom.ToString("Y");
						dateTimeFrom = dateTimeFrom.AddMonths(1);
						break;
					case Interval.Year:
						fileTransferIt.File = fileTransferIt.File + " " + dateTimeFrom.ToString("yyyy");
						dateTimeFrom = dateTimeFrom.AddYears(1);
						break;
				}
			}
		}

		/// <summary>
		/// Queues historic files for each selected instance over the range and interval held in the
		/// location's fileTransferSel, but only when the group box reports no validation errors.
		/// </summary>
		private void ButtonDlInstHistDatClick(object sender, RoutedEventArgs routedEvtArgs)
		{
			applicationRemote app = Application.Current as applicationRemote;
			LocationScada locScada = DataContext as LocationScada;
			if (!Validator.HasError(GroupBoxDlInstHistDat))
			{
				fileTransferSel fileTransferSel = locScada.pstrFileTransferSel;
				foreach (dlInstance dlInst in ListBoxDlInstHistDat.SelectedItems)
				{
					DateTime dateTimeFrom = fileTransferSel.pstrDlDateTimeFrom;
					// Each instance starts again at the range start, and the stepping matches
					// SetFileTransfers.
					while (dateTimeFrom <= fileTransferSel.pstrDlDateTimeTo)
					{
						var varFileTransfer = new FileTransfer()
						{
							IsDownload = true, File = dlInst.bFile, Interval = fileTransferSel.DlInterval.Value.Key
						};
						varFileTransfer.DateTimeFile = dateTimeFrom;
						switch (dlInst.Process.ClassName)
						{
							case "DATLOG":
								varFileTransfer.IntervalReq = Interval.Minutes10;
								varFileTransfer.ReqCompressionVersion = 1;
								break;
							case "PSTCAL":
								varFileTransfer.IntervalReq = Interval.Month;
								break;
							// DATDL files are requested with UseDBase4 turned off.
							case "DATDL":
								varFileTransfer.UseDBase4 = false;
								break;
						}
						// For TRIGLOG file 165, the request is switched to file 164 fetched as
						// month files, and the date is moved to the first of its month. For
						// example, a start on the 17th becomes the 1st, and each later step moves
						// on by one month.
						if (dlInst.Process.ClassName == "TRIGLOG" && dlInst.bFile == 165)
						{
							varFileTransfer.Interval = Interval.Month;
							varFileTransfer.File = 164;
							dateTimeFrom = new DateTime(dateTimeFrom.Year, dateTimeFrom.Month, 1);
						}
						if (app.DataApp.CfgScada.DlFileAppend.ContainsKey(dlInst.Process.InstanceName) && app.DataApp.CfgScada.DlFileAppend[dlInst.Process.InstanceName].ContainsKey(dlInst.bFile))
						{
							varFileTransfer.ReqCompressionVersion = 1;
						}
						var fileTransferIt = new fileTransferIt(dlInst.Process, varFileTransfer);
						fileTransferIt.File = (Application.Current.Resources["DlInstTxtConv"] as dlInstTxtConv).Convert(dlInst, null, null, null).ToString();
						switch (varFileTransfer.Interval)
						{
							case Interval.Minutes10:
								fileTransferIt.File = fileTransferIt.File + " " + dateTimeFrom.ToString("d");
								dateTimeFrom = dateTimeFrom.AddDays(1.0);
								break;
							case Interval.Month:
								fileTransferIt.File = fileTransferIt.File + " " + dateTimeFrom.ToString("Y");
								dateTimeFrom = dateTimeFrom.AddMonths(1);
								break;
							case Interval.Year:
								fileTransferIt.File = fileTransferIt.File + " " + dateTimeFrom.ToString("yyyy");
								dateTimeFrom = dateTimeFrom.AddYears(1);
								break;
						}
						// With Undef as the chosen interval the loop is left after building one
						// transfer, and that transfer is never queued; the break also prevents an
						// endless loop, since Undef does not advance dateTimeFrom.
						if (fileTransferSel.DlInterval.Value.Key == Interval.Undef)
						{
							break;
						}
						locScada.AddFileTransfer(fileTransferIt);
					}
				}
			}
		}

		/// <summary>
		/// Queues one current-data transfer per selected instance, carrying the instance's control
		/// type and with IsDeleteBeforDownload set; no date range is involved.
		/// </summary>
		private void ButtonDlInstCurrDatClick(object sender, RoutedEventArgs routedEvtArgs)
		{
			LocationScada locScada = DataContext as LocationScada;
			foreach (dlInstance dlInst in ListBoxDlInstCurrDat.SelectedItems)
			{
				var fileTransfer = new FileTransfer()
				{
					IsDownload = true, File = dlInst.bFile, CtrlType = dlInst.bCtrlType
				};
				switch (dlInst.Process.ClassName)
				{
					case "DATLOG":
						fileTransfer.IntervalReq = Interval.Minutes10;
						break;
					case "PSTCAL":
						fileTransfer.IntervalReq = Interval.Month;
						break;
					// DATDL is the only class here that gets a date, the current UTC time.
					case "DATDL":
						fileTransfer.IntervalReq = Interval.Minutes10;
						fileTransfer.DateTimeFile = DateTime.UtcNow;
						fileTransfer.UseDBase4 = false;
						break;
				}
				var fileTransferIt = new fileTransferIt(dlInst.Process, fileTransfer)
				{
					File = (Application.Current.Resources["DlInstTxtConv"] as dlInstTxtConv).Convert(dlInst, null, null, null).ToString(), IsDeleteBeforDownload = true
				};
				locScada.AddFileTransfer(fileTransferIt);
			}
		}

		/// <summary>
		/// Index 0 downloads every path in the application's PathsFileDl list except its first
		/// entry, since the loop starts at 1. Any other index downloads the single path held in
		/// fileTransferSel, if one is set.
		/// </summary>
		private void ButtonDlElectClick(object sender, RoutedEventArgs routedEvtArgs)
		{
			LocationScada locScada = DataContext as LocationScada;
			if (ComboBoxDlElect.SelectedIndex == 0)
			{
				List<string> pathsFileDl = (Application.Current as applicationRemote).DataApp.PathsFileDl;
				for (int iFileIndex = 1; iFileIndex < pathsFileDl.Count; iFileIndex++)
				{
					DlElect(pathsFileDl[iFileIndex]);
				}
			}
			else
			{
				if (locScada.pstrFileTransferSel.pstrDlPath != null)
				{
					DlElect(locScada.pstrFileTransferSel.pstrDlPath);
				}
			}
		}

		/// <summary>
		/// Splits a path at either kind of separator and queues it as file number 6 under a fixed
		/// REMOTE_COM_INI process, with oIsDlElect set. The directory is rejoined with the server's
		/// separator: a backslash for Win32 and a slash otherwise. For example, on Win32
		/// "a/b/c.txt" gives directory "a\b" and file "c.txt". A path with fewer than two parts
		/// queues nothing.
		/// </summary>
		private void DlElect(string sPath)
		{
			LocationScada locScada = DataContext as LocationScada;
			char cSepDir = locScada.Server.OperatingSystem == RemoteCom.Dto.OperatingSystem.Win32 ? '\\' : '/';
			string[] sPathInfos = sPath.Split(new char[2] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
			if (sPathInfos.Length > 1)
			{
				string path = "";
				if (locScada.Server.OperatingSystem == RemoteCom.Dto.OperatingSystem.Esld || locScada.Server.OperatingSystem == RemoteCom.Dto.OperatingSystem.Esdd)
				{
					// On Linux (also embedded) a leading separator makes the path absolute, except
					// when it starts with one of these two placeholder roots.
					if (sPathInfos[0] != "SCADADATPATH" && sPathInfos[0] != "SCADAPROGPATH")
					{
						path += cSepDir;
					}
				}
				// Joins every part except the last and puts separators only between parts, so the
				// directory has no trailing separator.
				for (int iPathInfo = 0; iPathInfo < sPathInfos.Length - 1; iPathInfo++)
				{
					path += sPathInfos[iPathInfo];
					if (iPathInfo < sPathInfos.Length - 2)
					{
						path += cSepDir;
					}
				}
				var varFileTransfer = new FileTransfer()
				{
					IsDownload = true, UseDBase4 = false, File = 6, DirName = path, FileName = sPathInfos[sPathInfos.Length - 1]
				};
				var varFileTransferIt = new fileTransferIt(new Process
				{
					ClassName = "REMOTE_COM_INI", InstanceName = "REMOTE_COM_INI"
				}, varFileTransfer)
				{
					// The item's File text is the path as passed in, not the rejoined one.
					oIsDlElect = true, File = sPath
				};
				locScada.AddFileTransfer(varFileTransferIt);
			}
		}

		/// <summary>
		/// Opens the local download folder for this location, creating it first if needed. The path
		/// is the settings' destination directory joined directly to the location's part with no
		/// separator added, so any separator has to come from those values. Errors are shown in a
		/// translated dialog and are not passed on.
		/// </summary>
		private void ButtonOpenDlDestDirClick(object sender, RoutedEventArgs evtArgs)
		{
			dataApp dataApp = (Application.Current as applicationRemote).DataApp;
			try
			{
				string path = dataApp.Settings.DlDestFileDir + dataApp.GetDownloadPathLocation((DataContext as LocationScada).iId);
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}
				// The shell opens the folder (.NET starts a file name without it, which fails for a folder).
				System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(path) { UseShellExecute = true });
			}
			catch (Exception exc)
			{
				dataApp.Dialog.Show(dataApp.GetTransl("Error"), exc.Message);
			}
		}
	}
}
