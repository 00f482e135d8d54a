/*
 * Shared state for one file transfer, handed to two classes in turn. FileTransferProc sends the
 * Req* values and the file selection, then stores the negotiated Neg* values, size, modification
 * time and path from the reply. FileTransferFile then uses those values and FStream to move the
 * data block by block. The one object therefore carries both the request and the server's answer.
 * The caller must open the stream before the block transfer starts.
 */
using System;
using System.IO;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class FileTransfer
    {
        public FileTransfer()
        {
            this.UseDBase4              = true;                         // für Downloads wird primär eine DBase 4 erwartet
            this.ReqCompressionVersion  = 0;                            // noch nicht komprimiert
            this.Interval               = Commons.Enum.Interval.Undef;  // Initialisierung auf ungültig
            this.ReqByteCntPerBlock     = 0xFFFF;                       // unbegrenzt und damit möglicherweise
                                                                        // auch sehr große Blöcke

        }

        /// <summary>
        /// Decides the direction everywhere. FileTransferFile picks its action id and payload
        /// layout from it. FileTransferProc sends either a name or date selection, or the upload
        /// size and names.
        /// </summary>
        public Boolean      IsDownload                  
        {
            get; 
            set;
        }

        public Boolean      UseDBase4 
        {
            get; 
            set;
        }                                        // gibt an, ob für Downloads eine DBase 4 mit Header vorausgesetzt wird


        // In diesem Abschnitt sind die Datenstrukturen definiert, die der Client anfordert und der Server verwendet
        //
        public Byte         ReqCompressionVersion   // vom Client zu setzen
        {
            get;
            set; 
        }




        public UInt16       ReqByteCntPerBlock              
        { 
            get;
            set;
	    }                                           // gewünschte Byte-Anzahl je Datenblock, Obergrenze

        /// <summary>
        /// FileTransferProc sends this value as the action id of its request.
        /// </summary>
        public    Byte    File
        {  
            get;
            set; 
        }                                           // File gemäß Enumeration MELTELIO.SCADA.Commons.Enum.ProcType eigentlich nach FileTransferProc

        public    Interval  Interval
        { 
            get;
            set; 
        }                                           // Exakt 1 Tag, 1 Monat, etc.


        /// <summary>
        /// When set, FileTransferProc uses this instead of Interval to choose which date parts to
        /// send.
        /// </summary>
        public    Interval?   IntervalReq
        { 
            get;
            set; 
        }

        public    DateTime    DateTimeFile
        { 
            get; 
            set; 
        }

        public    ControlType?    CtrlType
        {
            get; 
            set; 
        }

        public    Byte?       TriggerLogExtension
        {
            get; 
            set;
        }

        public    String      DirName
        {
            get; 
            set; 
        }

        public    String      FileName
        {
            get; 
            set; 
        }

        /// <summary>
        /// Filled from the first byte of the FileTransferProc reply, then used as ProcessAddr for
        /// the block transfer.
        /// </summary>
        public    Byte        ProcessAddrLoad
        {
            get; 
            set; 
        }

        public    Byte        NegCompressionVersion
        { 
            get; 
            set; 
        }

        public    UInt16      NegByteCntPerBlock
        {
            get; 
            set; 
        }

        /// <summary>
        /// Must be set before an upload request, which reads .Value; for downloads the reply sets
        /// it.
        /// </summary>
        public    UInt32? FileByteCnt
        {
            get;
            set;
        }	// Anzahl der Bytes in der Datei

        public    DateTime DateTimeFileMod
        {
            get; 
            set;
        }

        public    FileStream      FStream
        {
            get; 
            set; 
        }

        public    String          Path
        {
            get; 
            set; 
        }

    }
}
