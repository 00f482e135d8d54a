/*
 * Tracks one file transfer for data binding. The process and transfer it belongs to are fixed at
 * construction. File name, error code, byte count and progress raise change notifications when
 * they are set. Setting the error code also refreshes its text form, which is worked out again on
 * every read.
 */
using System;
using Protocol = MELTELIO.SCADA.Client.Protocol;
using static MELTELIO.SCADA.Client.Protocol.Com;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class fileTransferIt : Notify
    {
        public fileTransferIt(Protocol.Process process, Protocol.FileTransfer pstrFileTransfer)
        {
            this.process = process;
            this.pstrFileTransfer = pstrFileTransfer;
        }

        public Protocol.Process process { get; private set; }

        public Protocol.FileTransfer pstrFileTransfer { get; private set; }

        /// <summary>
        /// Plain auto-properties such as this one and oIsDlElect raise no notification, so a view
        /// bound to them is not told when they change.
        /// </summary>
        public bool IsDeleteBeforDownload { get; set; }

        /// <summary>
        /// true  if it is electrical data
        /// false if it is log data
        /// </summary>
        public bool oIsDlElect { get; set; }

        private string sFile { get; set; }

        public string File
        {
            get
            {
                return sFile;
            }
            set
            {
                sFile = value;
                OnPropertyChanged("File");
            }
        }

        private processErrCode? bProcessErrCode { get; set; }

        public processErrCode? ProcessErrCode
        {
            get
            {
                return bProcessErrCode;
            }
            set
            {
                bProcessErrCode = value;
                OnPropertyChanged("ProcessErrCode");
                // TxtProcessErrCode has no setter of its own. Without this second notification, a
                // view bound to the text would keep showing the text of the old code.
                OnPropertyChanged(nameof(TxtProcessErrCode));
            }
        }

        public string TxtProcessErrCode
        {
            get
            {
                // Computed on every get from the current code, so it cannot go stale. A null code
                // is passed through to the converter.
                return Converter.GetTxtProcErr(bProcessErrCode);
            }
        }

        private uint lCntBytesTranf { get; set; }

        public uint CntBytesTranf
        {
            get
            {
                return lCntBytesTranf;
            }
            set
            {
                lCntBytesTranf = value;
                OnPropertyChanged("CntBytesTranf");
            }
        }

        private double dProgress { get; set; }

        public double Progress
        {
            get
            {
                return dProgress;
            }
            set
            {
                dProgress = value;
                OnPropertyChanged("Progress");
            }
        }
    }
}
