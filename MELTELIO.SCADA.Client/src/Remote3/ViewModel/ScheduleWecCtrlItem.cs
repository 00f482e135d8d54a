/*
 * Wraps a remote DTO that holds one scheduled plant control action and exposes it to the UI for
 * binding. The getters and setters read and write the DTO's CtrlAction directly, so the DTO always
 * holds the current choice. Setting CtrlWec enables or clears the stop options and resets
 * StopExtern. The StopExtern setter then decides which of the three stop options can still be
 * chosen. Display texts come from the application's DataApp through BuildValueText.
 */
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class ScheduleWecCtrlItem : Notify
	{
		#region variables

		/// <summary>
		/// These enable flags only drive the UI and are not stored in the DTO.
		/// </summary>
		private bool isEnabledStop90Degree;
		private bool isEnabledStopGradient;
		private bool isEnabledStopForce;
		private bool isEnabledStop;

		#endregion

		#region constructors

		/// <summary>
		/// Wraps an existing DTO as it is. IdsPlant stays null, and CtrlWec's setter does not run,
		/// so the enable flags keep their default false.
		/// </summary>
		public ScheduleWecCtrlItem(bool isAccessScheduleWecCtrlService,
								   RemoteCom.Dto.ScheduleWecCtrlItem scheduleWecCtrlItem)
		{
			IsAccessScheduleWecCtrlService = isAccessScheduleWecCtrlService;
			ScheduleWecCtrlItemM = scheduleWecCtrlItem;
        }

        /// <summary>
        /// Builds a new item. A given date is moved to midnight of the next day, so 14:30 on one
        /// day becomes 00:00 on the day after. With no date, the DTO keeps its own default. With no
        /// plants, IdPlant is left unset. IsStopGradient is nullable and its getter reads Value, so
        /// it gets a value here.
        /// </summary>
        public ScheduleWecCtrlItem(bool isAccessScheduleWecCtrlService,
								   IEnumerable<byte> idPlants,
								   DateTime? dateTime = null)
		{
			IsAccessScheduleWecCtrlService = isAccessScheduleWecCtrlService;
			IdsPlant = idPlants;
			ScheduleWecCtrlItemM = new RemoteCom.Dto.ScheduleWecCtrlItem();
			ScheduleWecCtrlItemM.CtrlAction.IsStopGradient = false;

			if (dateTime != null)
            {
				ScheduleWecCtrlItemM.DateTime = ((DateTime)dateTime).Date.AddDays(1);
			}

			if (idPlants.Count() > 0)
            {
				ScheduleWecCtrlItemM.CtrlAction.IdPlant = idPlants.First();
			}

			// Going through the property runs its setter. That also sets the stop flags and sets
			// StopExtern to null, which enables all three stop options.
			CtrlWec = CtrlValue.Start;
		}

		#endregion

		#region properties

		public bool IsAccessScheduleWecCtrlService { get; private set; }
		public RemoteCom.Dto.ScheduleWecCtrlItem ScheduleWecCtrlItemM { get; private set; }
		public IEnumerable<byte> IdsPlant { get; private set; }

		/// <summary>
		/// QuickStart is offered only when the user has access to the schedule control service. The
		/// other actions are always listed.
		/// </summary>
		public IEnumerable<Tuple<CtrlValue, string>> CtrlsWec
		{
			get
			{
				// Each CtrlValue member is listed with its text, in enum order. QuickStart is left
				// out when there is no service access.
				return Enum.GetValues(typeof(CtrlValue)).Cast<CtrlValue>()
							.Where(item => item != CtrlValue.QuickStart
											|| IsAccessScheduleWecCtrlService)
							.Select(item => new Tuple<CtrlValue, string>(item,
								((applicationRemote)Application.Current).DataApp.BuildValueText(
									"ControlWec", (int)item, true)));
			}
		}

		public IEnumerable<Tuple<StopExtern?, string>> StopsExtern
		{
			get
			{
				// Each StopExtern member is listed with its text. An entry of null with empty text
				// is put first, so the user can choose "no external stop".
				List<Tuple<StopExtern?, string>> stopsExtern = Enum.GetValues(typeof(StopExtern)).Cast<StopExtern?>()
							.Select(item => new Tuple<StopExtern?, string>(item,
								((applicationRemote)Application.Current).DataApp.BuildValueText(
									"StopExtern", (int)item.Value, true))).ToList();
				stopsExtern.Insert(0, new Tuple<StopExtern?, string>(null, ""));
				return stopsExtern;
			}
		}

		public CtrlValue CtrlWec
		{
			get { return ScheduleWecCtrlItemM.CtrlAction.CtrlValue; }
			// Any action other than Stop clears all stop option flags, so a stale option is never
			// sent with Start or QuickStart. StopExtern is always reset to null afterwards.
			set
			{
				ScheduleWecCtrlItemM.CtrlAction.CtrlValue = value;
				OnPropertyChanged("CtrlWec");
				if (ScheduleWecCtrlItemM.CtrlAction.CtrlValue == CtrlValue.Stop)
				{
					IsEnabledStop = true;
				}
				else
				{
					IsEnabledStop = false;
					IsStop90Degree = false;
					IsStopGradient = false;
					IsStopForce = false;
				}

				StopExtern = null;
			}
		}

		public string TxtCtrlWec
		{
			get
			{
				return ((applicationRemote)Application.Current).DataApp.BuildValueText("ControlWec", (int)CtrlWec, true);
			}
		}

		public bool IsStop90Degree
		{
			get { return ScheduleWecCtrlItemM.CtrlAction.Is90DegreeStop; }
			set
			{
				ScheduleWecCtrlItemM.CtrlAction.Is90DegreeStop = value;
				OnPropertyChanged("IsStop90Degree");
			}
		}

		public bool IsStopGradient
		{
			// Reads Value, so this needs the DTO flag to be set.
			get { return ScheduleWecCtrlItemM.CtrlAction.IsStopGradient.Value; }
			set
			{
				ScheduleWecCtrlItemM.CtrlAction.IsStopGradient = value;
				OnPropertyChanged("IsStopGradient");
			}
		}

		public bool IsStopForce
		{
			get { return ScheduleWecCtrlItemM.CtrlAction.IsStopForce; }
			set
			{
				ScheduleWecCtrlItemM.CtrlAction.IsStopForce = value;
				OnPropertyChanged("IsStopForce");
			}
		}

		public bool IsEnabledStop90Degree
		{
			get { return isEnabledStop90Degree; }
			set
			{
				isEnabledStop90Degree = value;
				OnPropertyChanged("IsEnabledStop90Degree");
			}
		}

		public bool IsEnabledStopGradient
		{
			get { return isEnabledStopGradient; }
			set
			{
				isEnabledStopGradient = value;
				OnPropertyChanged("IsEnabledStopGradient");
			}
		}

		public bool IsEnabledStopForce
		{
			get { return isEnabledStopForce; }
			set
			{
				isEnabledStopForce = value;
				OnPropertyChanged("IsEnabledStopForce");
			}
		}

		public StopExtern? StopExtern
		{
			get { return ScheduleWecCtrlItemM.CtrlAction.StopExtern; }
			// Without an external stop all three options can be chosen. With one, only the 90
			// degree stop stays available, and only for the external stop Stop. Options that become
			// unavailable are also cleared.
			set
			{
				ScheduleWecCtrlItemM.CtrlAction.StopExtern = value;
				OnPropertyChanged("StopExtern");
				// Example: choosing the external stop Stop keeps the 90 degree option enabled and
				// its value. Choosing any other external stop disables and clears all three
				// options.
				if (!ScheduleWecCtrlItemM.CtrlAction.StopExtern.HasValue)
				{
					IsEnabledStop90Degree = true;
					IsEnabledStopGradient = true;
					IsEnabledStopForce = true;
				}
				else
				{
					IsEnabledStop90Degree = ScheduleWecCtrlItemM.CtrlAction.StopExtern == RemoteCom.Dto.StopExtern.Stop;
					IsEnabledStopGradient = false;
					IsEnabledStopForce = false;

					if (!IsEnabledStop90Degree)
						IsStop90Degree = false;

					IsStopGradient = false;
					IsStopForce = false;
				}
			}
		}

		/// <summary>
		/// Returns null when there is no external stop, instead of looking up a text.
		/// </summary>
		public string TxtStopExtern
		{
			get
			{
				if (StopExtern == null)
					return null;
				else
					return ((applicationRemote)Application.Current).DataApp.BuildValueText("StopExtern", (int)StopExtern, true);
			}
		}

		public bool IsEnabledStop
		{
			get { return isEnabledStop; }
			set
			{
				isEnabledStop = value;
				OnPropertyChanged("IsEnabledStop");
			}
		}

		#endregion
	}
}
