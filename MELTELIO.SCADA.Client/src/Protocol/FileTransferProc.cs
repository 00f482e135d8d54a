/*
 * Negotiates a file transfer before the block data moves. GetPayload builds the request from the
 * shared FileTransfer object. SetPayload stores the server's answer back into that same object for
 * FileTransferFile to use: process address, compression version, block size, file size,
 * modification time for downloads, and path. SetFileTransfer must be called before either method,
 * because both dereference FileTransfer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class FileTransferProc : Com
    {
        public    FileTransferProc () : 
            base (null, (Byte) 255)
        {

        }

        public    FileTransferProc (String sProcessClassName) : 
            base ((String) sProcessClassName, (Byte) 255)
        {
            CntProcessErrCodeWithActionId = 1;  // a refused transfer is answered with the error code alone
        }

        public    FileTransfer    FileTransfer
        {
            get; 
            private set; 
        }

        public void SetFileTransfer(FileTransfer fileTransfer)
        {
            this.FileTransfer   = fileTransfer;
            // The requested file code doubles as the action id of the request.
            ActionId            = this.FileTransfer.File;
        }


        protected override List<Byte> GetPayload()
        {
            List<Byte>      payload     = new List<byte>();

            // Every request starts the same way: the requested compression version, then the
            // two-byte maximum block size.
            payload.Add((Byte) this.FileTransfer.ReqCompressionVersion);
            payload.AddRange((Byte[]) BitConverter.GetBytes(this.FileTransfer.ReqByteCntPerBlock));
            
            // Only the availability request of the AVAIL process class gets this extra zero byte.
            if (ProcessClassName == "AVAIL" && ActionId == (Byte)ProcTypeCommunication.AVAILABILITY)
            {
                payload.Add  ((Byte)0);
            }

            if (this.FileTransfer.CtrlType != null)
            {
                payload.Add ((Byte) this.FileTransfer.CtrlType);
            }

            if  (this.FileTransfer.IsDownload)
            {
                // When both names are set they select the file directly; otherwise a date derived
                // from the interval selects it.
                if  ((this.FileTransfer.DirName         != null) &&
                     (this.FileTransfer.FileName        != null))
                {
                    // Each char contributes only the first byte from BitConverter, which is its
                    // low byte on little-endian hosts. Each name is closed by a zero byte.
                    foreach (Char c in this.FileTransfer.DirName.ToCharArray ())
                    {
                        payload.Add (BitConverter.GetBytes (c)[0]);
                    }
                    payload.Add (0);

                    foreach (Char c in this.FileTransfer.FileName.ToCharArray())
                    {
                        payload.Add (BitConverter.GetBytes (c)[0]);
                    }
                    payload.Add (0);
                }
                else
                {
                    // Example: Interval.Month sends the year as 2 bytes and the month as 1 byte, 3
                    // bytes in all. The minute-based intervals add the day; any other interval
                    // sends no date.
                    switch ((this.FileTransfer.IntervalReq == null ?
                             this.FileTransfer.Interval : (Interval) this.FileTransfer.IntervalReq))
                    {
                        case Interval.Minutes10:
                        case Interval.Minute:
                            payload.AddRange((Byte[]) BitConverter.GetBytes ((UInt16) this.FileTransfer.DateTimeFile.Year));
                            payload.Add ((Byte) this.FileTransfer.DateTimeFile.Month);
                            payload.Add ((Byte) this.FileTransfer.DateTimeFile.Day);
                            break;
                        case Interval.Month:
                            payload.AddRange((Byte[]) BitConverter.GetBytes ((UInt16) this.FileTransfer.DateTimeFile.Year));
                            payload.Add ((Byte) this.FileTransfer.DateTimeFile.Month);
                            break;
                        case Interval.Year:
                            payload.AddRange((Byte[]) BitConverter.GetBytes ((UInt16) this.FileTransfer.DateTimeFile.Year));
                            break;
                        default:
                            break;
                    }

                    if (this.FileTransfer.TriggerLogExtension != null)
                    {
                        payload.Add ((Byte) this.FileTransfer.TriggerLogExtension);
                    }
                }
            }
            else
            {
                // Uploads announce the size first, and .Value throws if FileByteCnt was never set.
                // Date and time are sent as zero, and DirName and FileName must not be null here.
                payload.AddRange((Byte[]) BitConverter.GetBytes (this.FileTransfer.FileByteCnt.Value));
                payload.AddRange((Byte[]) BitConverter.GetBytes ((UInt16) 0));   // Datum
                payload.AddRange((Byte[]) BitConverter.GetBytes ((UInt16) 0));   // Uhrzeit

                foreach (Char c in this.FileTransfer.DirName.ToCharArray())
                {
                    payload.Add (BitConverter.GetBytes (c)[0]);
                }
                payload.Add (0);

                foreach (Char c in this.FileTransfer.FileName.ToCharArray())
                {
                    payload.Add (BitConverter.GetBytes (c)[0]);
                }
                payload.Add (0);
            }


            return payload;
        }


        protected override void SetPayload(List<Byte> payload, UInt32 lNegEntryCntPerBlock, UInt16 wNegDataCntPerEntry)
        {
            Int32   idxPayload  = 0;

            // Reply layout: 1 byte process address, 1 byte compression version, 2 bytes block
            // size, 4 bytes file size. Date and time follow only for downloads.
            this.FileTransfer.ProcessAddrLoad           = payload[idxPayload]; ++idxPayload;
            this.FileTransfer.NegCompressionVersion     = payload[idxPayload]; ++idxPayload;
            this.FileTransfer.NegByteCntPerBlock        = BitConverter.ToUInt16 (payload.ToArray(), idxPayload); idxPayload += 2;
            this.FileTransfer.FileByteCnt               = BitConverter.ToUInt32 (payload.ToArray(), idxPayload); idxPayload += 4;

            if  (this.FileTransfer.IsDownload)
            {
                UInt16  uwDate   = BitConverter.ToUInt16 (payload.ToArray(), idxPayload); idxPayload += 2;
                UInt16  uwTime   = BitConverter.ToUInt16 (payload.ToArray(), idxPayload); idxPayload += 2;
                    // The two 16-bit values use the packed DOS format. The date holds the year
                    // offset from 1980 in 7 bits, the month in 4 and the day in 5. The time holds
                    // hours in 5 bits, minutes in 6 and seconds in 2-second steps. Example: time
                    // 0x6A4F gives 13:18:30. Out-of-range fields, such as month 0, make the
                    // DateTime constructor throw.
                    Int32   iYear    = ((uwDate & 0xFE00) >> 9) + 1980;
                    Int32   iMonth   = ((uwDate & 0x01E0) >> 5);
                    Int32   iDay     =  (uwDate & 0x001F);
                    Int32   iHour    = ((uwTime & 0xF800) >> 11);
                    Int32   iMinute  = ((uwTime & 0x07E0) >>  5);
                    Int32   iSecond  = ((uwTime & 0x001F) *  2);

                this.FileTransfer.DateTimeFileMod   = new DateTime (iYear, iMonth, iDay, iHour, iMinute, iSecond);
            }
            // Whatever follows, from the current index on, is read as the path.
            this.FileTransfer.Path                  = this.ToString (payload, idxPayload);
        }
    }
}
