/*
 * Serializable pair of status and info timestamps; both start at default(DateTime), which is
 * DateTime.MinValue, until set.
 */
using System;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    [Serializable]
    public class sync
    {
        public sync()
        {
            objDateTimeStatus = default(DateTime);
            objDateTimeInfo = default(DateTime);
        }
        public DateTime objDateTimeStatus { get; set; }
        public DateTime objDateTimeInfo { get; set; }
    }
}
