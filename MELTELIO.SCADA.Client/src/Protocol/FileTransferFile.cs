/*
 * Moves a file's contents block by block once the transfer has been negotiated. For uploads it
 * sends blocks; for downloads it writes received blocks into FileTransfer.FStream. SetFileTransfer
 * must be called first, because it resets all parsing state and computes BlockCnt from the
 * negotiated sizes. For dBase downloads the header is collected, patched and written before any
 * record bytes. With compression version 1, an existing local file is resumed by counting its
 * complete rows and appending only new ones. If the header flags the records as encrypted, record
 * bytes are XOR-decoded per row and field as they arrive.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;


namespace MELTELIO.SCADA.Client.Protocol
{
    public class FileTransferFile : Com
    {
        public    FileTransferFile () : 
            base (null, (Byte) 255)
        {
            this.BytesHeader            = new List<Byte>();
            this.CntBytesFields         = new List<Byte>();
        }

        public    FileTransfer    FileTransfer
        {
            get; 
            private set; 
        }

        /// <summary>
        /// Collects incoming header bytes until wCntBytesHeaderServer of them are present; only
        /// then is the header written.
        /// </summary>
        private List<Byte>  BytesHeader
        {
            get;
            set;
        }

        /// <summary>
        /// Number of complete records already in the local file when resuming; zero for a fresh
        /// download.
        /// </summary>
        private UInt32      lCntRows
        {
            get; 
            set;
        }

        /// <summary>
        /// Header length read from the local file. A resumed download is rejected when the server's
        /// header length differs from this.
        /// </summary>
        private UInt16      wCntBytesHeaderClient
        {
            get;
            set;
        }

        /// <summary>
        /// Starts at 32 so the fixed part of the dBase header is read first. The length field in
        /// that part then replaces this value with the full header size.
        /// </summary>
        private UInt16      wCntBytesHeaderServer
        {
            get; 
            set;
        }

        private Boolean     oIsEncrypted
        {
            get; 
            set; 
        }

        /// <summary>
        /// Field lengths taken from the field descriptors; decoding uses them to know where each
        /// field ends.
        /// </summary>
        private List<Byte>  CntBytesFields
        {
            get; 
            set;
        }

        /// <summary>
        /// Position within the current field; it restarts at 0 for each field and is part of the
        /// XOR key.
        /// </summary>
        private Byte        bIdxByteField
        {
            get;
            set;
        }

        /// <summary>
        /// A value of -1 marks the first byte of a row, which passes through unchanged; values of 0
        /// and up index CntBytesFields.
        /// </summary>
        private Int32       iIdxField
        {
            get;
            set;
        }

        /// <summary>
        /// Row number used in the XOR key. It starts at lCntRows, so rows appended on resume
        /// continue the numbering.
        /// </summary>
        private UInt32      lIdxRow
        {
            get;
            set;
        }

        /// <summary>
        /// Set when a resume is rejected because the header sizes differ; SetValues clears it.
        /// </summary>
        public Boolean  oIsHeaderInvalid
        {
            get;
            set;
        }
        public const Byte   bCNT_BYTES_MIN_DBASE_4_HEADER   = 32;

        /// <summary>
        /// After every block, the event reports the confirmed block index times the negotiated
        /// block size.
        /// </summary>
        public delegate void ReportCntBytesTransfEventHandler (UInt32 lCntBytesTransf);

        public event ReportCntBytesTransfEventHandler ReportCntBytesTransf;

        private void OnReportCntBytesTransf(UInt32 lCntBytesTransf)
        {
            // The event is raised only when a handler is attached.
            if (this.ReportCntBytesTransf != null)
                this.ReportCntBytesTransf(lCntBytesTransf);

        }



        public void SetFileTransfer(FileTransfer fileTransfer)
        {
            this.FileTransfer   = fileTransfer;
            // The action id depends on direction alone, while the process address comes from the
            // negotiation reply.
            ActionId            = fileTransfer.IsDownload ? (Byte) 6 : (Byte) 56;
            ProcessAddr         = this.FileTransfer.ProcessAddrLoad;

            // Resets all parsing state, so one instance can be reused for a new transfer.
            this.SetValues();
        }


        private void SetValues()
        {
            this.BytesHeader.Clear();
            this.lCntRows                   = 0;
            this.wCntBytesHeaderServer      = bCNT_BYTES_MIN_DBASE_4_HEADER;   // das ist der Mindestwert, der immer vorhanden ist
            this.oIsEncrypted               = false;
            this.CntBytesFields.Clear ();
            this.bIdxByteField              = 0;
            this.iIdxField                  = -1;
            this.lIdxRow                    = 0;
            this.oIsHeaderInvalid           = false;

            // Number of bytes still to move; BlockCnt is computed from it below.
            UInt32 lFileByteCnt;
            if (this.FileTransfer.NegCompressionVersion     == 1)
            {
                // A resume applies only when the local file holds more than the fixed 32-byte
                // header part; otherwise the full size is transferred.
                if  (this.FileTransfer.FStream.Length       >  bCNT_BYTES_MIN_DBASE_4_HEADER)
                {
                    // Offsets 8 and 10 of a dBase header hold the header length and the record
                    // length. The two consecutive reads take bytes 8-9 and 10-11 in host byte
                    // order.
                    this.FileTransfer.FStream.Position          = 8;
                    Byte[] bCntBytesHeaderClient                = new Byte[2];
                    this.FileTransfer.FStream.Read (bCntBytesHeaderClient, 0, bCntBytesHeaderClient.Length);
                    this.wCntBytesHeaderClient                  = BitConverter.ToUInt16  (bCntBytesHeaderClient, 0);
                    Byte[] bRecordLen                           = new Byte[2];
                    this.FileTransfer.FStream.Read (bRecordLen, 0, bRecordLen.Length);
                    UInt16 wRecordLen                           = BitConverter.ToUInt16  (bRecordLen, 0);
                    // Example: header 97 bytes, record length 20 and file length 245 give (245 - 1
                    // - 97) / 20 = 7 rows with 7 bytes left over. The last byte of the file is
                    // never counted as record data.
                    this.lCntRows                               = (UInt32)(this.FileTransfer.FStream.Length     - 1 - this.wCntBytesHeaderClient) / wRecordLen;
                    this.lIdxRow                                = this.lCntRows;
                    Int64 lMod                                  = (this.FileTransfer.FStream.Length - 1 - this.wCntBytesHeaderClient) % wRecordLen;
                    // A partial trailing record is cut off, here down to length 238, so appending
                    // starts on a record boundary.
                    if  (lMod                                   > 0)
                    {
                        this.FileTransfer.FStream.SetLength (this.FileTransfer.FStream.Length - lMod);
                    }

                    // The server's total minus the trimmed local length, plus the header length.
                    // For example, a total of 2000 gives 2000 - 238 + 97 = 1859.
                    lFileByteCnt                                =   (UInt32) (this.FileTransfer.FileByteCnt   // zunächst unabhängig von der Recordlänge
                                                                           - this.FileTransfer.FStream.Length + this.wCntBytesHeaderClient);
                    // Rewinding to 0 lets the received header overwrite the local header in place.
                    this.FileTransfer.FStream.Position          = 0;
                }
                else
                {
                    lFileByteCnt                                = (UInt32) this.FileTransfer.FileByteCnt;
                }
            }
            else
            {
                lFileByteCnt                                    = (UInt32) this.FileTransfer.FileByteCnt;
            }

            // Example: 1000 bytes with 256-byte blocks gives 3 full blocks plus 1 for the 232-byte
            // rest, so 4. With a block size of 0, BlockCnt keeps its previous value.
            if  (this.FileTransfer.NegByteCntPerBlock           > 0)
            {
                this.BlockCnt                                   = lFileByteCnt / this.FileTransfer.NegByteCntPerBlock;
                this.BlockCnt                                  += (UInt32) ((lFileByteCnt % this.FileTransfer.NegByteCntPerBlock) != 0 ? 1 : 0);
                                                                // auf jeden Fall muss die Datei in Teile zerlegt werden
            }

            // In the example above, BlockCnt then becomes 5.
            if (this.FileTransfer.NegCompressionVersion         == 1)
            {
                ++this.BlockCnt;                                // bei komprimierten DBase-Dateien wird extra Block mit dem Header in komprimierter
                                                                // Form an den Client gesendet
            }

        }

        protected override List<byte> GetPayload()
        {
            List<Byte>  payload  = new List<Byte>();

            // Every request starts with the requested block index in host byte order.
            payload.AddRange (BitConverter.GetBytes (this.ReqBlockIdx));

            if  (!this.FileTransfer.IsDownload)
            {
                // Example: length 1000, block size 256, position 768. Since 768 + 256 >= 1000, the
                // block is flagged as the last one and the loop below sends the remaining 232
                // bytes.
                if  ((this.FileTransfer.FStream.Position + this.FileTransfer.NegByteCntPerBlock)
                                                                    >= this.FileTransfer.FStream.Length)
                {  // unterschreitet die Restgröße der Datei die vereinbarte Blockgröße, werden nur die vorhandenen Bytes gesendet
                    payload.Add ((Byte) 1);   // es ist der letzte Block
                }
                else
                {
                    payload.Add ((Byte) 0);   // es ist noch nicht der letzte Block
                }
                // Reading starts at the current stream position, so consecutive calls send
                // consecutive blocks; the loop stops early at end of file.
                for (UInt16 wIdxByte = 0; wIdxByte < this.FileTransfer.NegByteCntPerBlock; wIdxByte++)
                {
                    Int32 bReadByte             = this.FileTransfer.FStream.ReadByte();
                    if  (bReadByte              == -1)
                    {
                        break; // Dateiende erreicht
                    }

                    payload.Add((Byte) bReadByte);
                }
            }
            else if (this.FileTransfer.NegCompressionVersion == 1)
            {
                payload.AddRange (BitConverter.GetBytes (this.lCntRows));   // Anzahl der bereits vorhandenen Records
            }

            return payload;

        }


        protected override void SetPayload(List<Byte> payload, UInt32 lNegEntryCntPerBlock, UInt16 wNegDataCntPerEntry)
        {

            Int32 idxPayload    = 0;

            BitConverter.ToUInt32 (payload.ToArray(), idxPayload);

            // The first four bytes hold the block index and are skipped.
            idxPayload         += sizeof (UInt32);
            if (this.FileTransfer.IsDownload)
            {
                ++idxPayload;  // Byte "Block Stop"

                // Each byte goes either into the header buffer or, once the header is complete,
                // through the optional decoding and into the file.
                for (; idxPayload < payload.Count; idxPayload++)
                {
                    if  (this.FileTransfer.UseDBase4)
                    {
                        if  (this.BytesHeader.Count < this.wCntBytesHeaderServer)
                        {
                            this.BytesHeader.Add (payload[idxPayload]);
                            if (this.BytesHeader.Count == this.wCntBytesHeaderServer)
                            {
                                // First pass: the 32 fixed bytes are in, so the full header size
                                // at offset 8 becomes the new target and collection continues.
                                if  (this.wCntBytesHeaderServer == bCNT_BYTES_MIN_DBASE_4_HEADER)
                                {
                                    this.wCntBytesHeaderServer  = BitConverter.ToUInt16(this.BytesHeader.ToArray(), 8); // 2 bytes -> 16 bits
                                }
                                else
                                {  // Header vollständig, jetzt wird die Verschlüsselung vom Client geprüft
                                    // Offset 15 is the dBase encryption flag. It is cleared in the
                                    // written header because the records are decoded before they
                                    // are stored.
                                    this.oIsEncrypted                   = this.BytesHeader[15] == 1;
                                    if  (this.oIsEncrypted)
                                    {
                                        this.BytesHeader[15]            = 0;
                                    }
                                    Byte[]  headerBytesHeaderMod        = this.BytesHeader.ToArray();
                                    // Only a resumed download needs the header-size check and a
                                    // patched row count.
                                    if  (this.lCntRows                  > 0)
                                    {
                                        if  (this.wCntBytesHeaderServer != this.wCntBytesHeaderClient)
                                        {
                                            this.oIsHeaderInvalid       = true;
                                            // The break ends the byte loop for this block, so
                                            // nothing after the mismatching header is written.
                                            this.Reset(State.ACTION_MISSED);
                                            break;
                                        }

                                        // The record count at offset 4 becomes the local rows plus
                                        // the received count, e.g. 7 + 50 = 57. It is written back
                                        // byte by byte in host byte order.
                                        Byte[]  numRows                 = BitConverter.GetBytes (this.lCntRows
                                                                                               + BitConverter.ToUInt32 (headerBytesHeaderMod, 4));
                                        for (Int32 iIdx = 0; iIdx < numRows.Length; iIdx++)
                                        {
                                            headerBytesHeaderMod[4 + iIdx]  = numRows[iIdx];
                                        }
                                    }
                                    this.FileTransfer.FStream.Write(headerBytesHeaderMod, 
                                                                    0, headerBytesHeaderMod.Length); // Header schon vor dem ersten Record-Byte schreiben
                                    if (this.oIsEncrypted)
                                    {
                                        // Field descriptors are 32 bytes each, starting at offset
                                        // 32, and each holds its field length at offset 16. Hence
                                        // the lengths sit at 48, 80, 112 and so on, up to the end
                                        // of the header.
                                        for (Int32 idxHeaderField = 48;
                                                   idxHeaderField < this.wCntBytesHeaderServer; idxHeaderField += bCNT_BYTES_MIN_DBASE_4_HEADER)
                                        {
                                            this.CntBytesFields.Add (this.BytesHeader[idxHeaderField]); // Feldlänge aus dem jeweiligen Felddeskriptor
                                        }
                                    }
                                    if  (this.lCntRows                  > 0)
                                    {
                                        // Starting at the last byte means the first appended byte
                                        // overwrites the byte that SetValues left out of the row
                                        // count.
                                        this.FileTransfer.FStream.Position  = this.FileTransfer.FStream.Length - 1;
                                                                            // Aktualisierung der vorhandenen Datei
                                    }
                                    else
                                    {
                                        this.FileTransfer.FStream.Position  = this.FileTransfer.FStream.Length;
                                                                            // neue Datei anlegen
                                    }
                                }
                            }  
                        }
                        else
                        {
                            Byte    bByte  = payload[idxPayload];
                            if  (this.oIsEncrypted)
                            {
                                // Each field byte is XORed with the low byte of the row number
                                // plus its position in the field; row 3, second byte of a field,
                                // uses key 4. After the last byte of the last field, iIdxField
                                // returns to -1 and the row number advances.
                                if  (!(this.iIdxField                   < 0))
                                {
                                    bByte                              ^= (Byte) (this.lIdxRow + this.bIdxByteField); // Entschlüsselung
                                    ++this.bIdxByteField;
                                    if (this.bIdxByteField              >= this.CntBytesFields[this.iIdxField])
                                    {
                                        this.bIdxByteField              = 0;
                                        ++this.iIdxField;
                                        if  (this.iIdxField             >= this.CntBytesFields.Count)
                                        {
                                            this.iIdxField              = -1;
                                            ++this.lIdxRow;
                                        }
                                    }
                                }
                                else
                                {
                                    // The first byte of each row is written as received and only
                                    // starts the field counting.
                                    this.iIdxField                      = 0;
                                }
                            }
                            this.FileTransfer.FStream.WriteByte (bByte);
                        }
                    }
                    else
                    {
                        // Without dBase handling, bytes are written exactly as received.
                        this.FileTransfer.FStream.WriteByte (payload[idxPayload]);
                    }

                }
            }

            // Runs for uploads and downloads alike, after the whole block has been handled.
            OnReportCntBytesTransf (this.CfmBlockIdx * this.FileTransfer.NegByteCntPerBlock);

        }
    }
}
