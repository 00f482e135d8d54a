/*
 * Holds the user's choices for a download and an upload: a date range, an interval with its
 * instances, a target path, and the upload file and folder. From and To both start at the start of
 * today, so the default range covers a single day. DlInterval, UlFilePath and UlDirectoryPath
 * notify views when they change; the dates, the instance and the download path do not.
 */
using System;
using System.Collections.Generic;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Util;
using static MELTELIO.SCADA.Client.Protocol.Com;
using Protocol = MELTELIO.SCADA.Client.Protocol;
using System.Printing;
using System.ServiceModel;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class fileTransferSel : Notify
    {
        public fileTransferSel()
        {
            // DateTime.Now.Date drops the time of day, so both ends hold the local start of today.
            pstrDlDateTimeFrom = DateTime.Now.Date;
            pstrDlDateTimeTo = pstrDlDateTimeFrom;
        }

        /// <summary>
        /// Nullable, so no interval is selected until one is set. The pair ties an Interval to its
        /// list of dlInstance entries.
        /// </summary>
        private KeyValuePair<Interval, List<dlInstance>>? objDlInterval { get; set; }

        public KeyValuePair<Interval, List<dlInstance>>? DlInterval
        {
            get
            {
                return objDlInterval;
            }
            set
            {
                objDlInterval = value;
                OnPropertyChanged("DlInterval");
            }
        }

        public DateTime pstrDlDateTimeFrom { get; set; }

        public DateTime pstrDlDateTimeTo { get; set; }

        public dlInstance pstrDlInstance { get; set; }

        public string pstrDlPath { get; set; }

        private string sUlFilePath { get; set; }

        public string UlFilePath
        {
            get
            {
                return sUlFilePath;
            }
            set
            {
                sUlFilePath = value;
                OnPropertyChanged("UlFilePath");
            }
        }

        private string sUlDirectoryPath { get; set; }

        public string UlDirectoryPath
        {
            get
            {
                return sUlDirectoryPath;
            }
            set
            {
                sUlDirectoryPath = value;
                OnPropertyChanged("UlDirectoryPath");
            }
        }
    }
}
