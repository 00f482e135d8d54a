using MELTELIO.SCADA.Util;
using System;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class SessionSsh : Notify
	{
		#region constructors

		public SessionSsh(MELTELIO.SCADA.Remote3.Ssh.SessionSsh sessionSsh)
		{
			SessionSshM = sessionSsh;
		}

		#endregion

		#region properties
        public MELTELIO.SCADA.Remote3.Ssh.SessionSsh SessionSshM { get; private set; }

		/// <summary>
		/// Time left until the session end, cut to whole seconds. Returns zero once the end has
		/// passed, never a negative value. Example: 1:02:03.750 left shows as 1:02:03.
		/// </summary>
		public TimeSpan TimeSpanRemaining
		{
			get
			{
                DateTime dateTime = DateTime.Now;
				TimeSpan timeSpanRemaining = new TimeSpan();
				if (SessionSshM.DateTimeEnd > dateTime)
				{
					TimeSpan timeSpan = SessionSshM.DateTimeEnd - dateTime;
					timeSpanRemaining += new TimeSpan(timeSpan.Days, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
				}
				return timeSpanRemaining;
			}
		}

		#endregion
	}
}
