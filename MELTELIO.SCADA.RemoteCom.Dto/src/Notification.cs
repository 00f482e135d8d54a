/*
 * User-facing notice with optional creation, start and end times, an optional user level and type,
 * author, text, and flags that request a reboot or reload.
 */
using MELTELIO.SCADA.Commons.Enum;
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class Notification
    {
        public DateTime? DateTimeCreated { get; set; }
        public DateTime? DateTimeStart { get; set; }
        public DateTime? DateTimeEnd { get; set; }
        public UserLevel? UserLevelShow { get; set; }
        public NotificationType? NotificationType { get; set; }
        public string AuthorUserName { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// These flags are plain bools that default to false, so a notification requests neither a
        /// reboot nor a reload unless one is set.
        /// </summary>
        public bool IsReboot { get; set; }

        public bool IsReload { get; set; }
    }
}
