/*
 * Keeps the 32-byte main header of a dBASE file in one private array and reads and writes its
 * fields in place at fixed byte offsets. It is built either empty for a new file or from the first
 * 32 bytes read from a file, and both constructors mark the version byte as version 3. Row count,
 * header length and row length are little-endian multi-byte integers (BitConverter follows machine
 * order), and the column count is derived from the header length. GetDbaseHeader hands out the
 * live array, so every property setter shows up in it at once.
 */
using System;
using System.Globalization;

namespace MELTELIO.SCADA.Commons.File.DBaseHead
{
    /// <summary>
    /// Die DbaseHeader Klasse beschreibt den DbaseHeader
    /// </summary>
    public class DBaseHeader
    {
        /// <summary>
        /// Aufzählung für die verschiedenen Header Byte Belegungen.
        /// </summary>
        private enum enHeaderBytes : int
        {
            /// <summary>
            /// Each member's value is its byte offset in the header: row count at 4–7, header
            /// length at 8–9, row length at 10–11.
            /// </summary>
            iVERSION = 0,
            iLAST_ACCESS_YY,
            iLAST_ACCESS_MM,
            iLAST_ACCESS_DD,
            iNO_ROWS_1,
            iNO_ROWS_2,
            iNO_ROWS_3,
            iNO_ROWS_4,
            iHEADER_LENGHT_1,
            iHEADER_LENGHT_2,
            iROW_LENGHT_1,
            iROW_LENGHT2,
            iRESERVED_BYTE_1,
            iRESERVED_BYTE_2,
            iTRANSACTION,
            iDESCRIPTION,
            iNET_WORK_VERSION_1,
            iNET_WORK_VERSION_2,
            iNET_WORK_VERSION_3,
            iNET_WORK_VERSION_4,
            iNET_WORK_VERSION_5,
            iNET_WORK_VERSION_6,
            iNET_WORK_VERSION_7,
            iNET_WORK_VERSION_8,
            iNET_WORK_VERSION_9,
            iNET_WORK_VERSION_10,
            iNET_WORK_VERSION_11,
            iNET_WORK_VERSION_12,
            iINDEX_FILE,
            iRESERVED_BYTE_29,
        }
        /// <summary>
        /// Header
        /// </summary>
        private readonly byte[] abHeader;
        /// <summary>
        /// Versionseigenschaft
        /// </summary>
        public int iDbaseVersion
        {
            // Always reports 3, whatever byte 0 holds; only the setter touches the byte.
            get
            { return 3; }
            set
            {
                // Other values are ignored; for 3 bits 0 and 1 are ORed in, so byte 0 becomes 0x03
                // when it was zero and its other bits stay.
                if (value == 3)
                {
                    abHeader[(int)enHeaderBytes.iVERSION] = this.SetBit(abHeader[(int)enHeaderBytes.iVERSION], 0);
                    abHeader[(int)enHeaderBytes.iVERSION] = this.SetBit(abHeader[(int)enHeaderBytes.iVERSION], 1);
                }
            }
        }
        /// <summary>
        /// Datum der letzen Änderung.
        /// </summary>
        public DateTime dtLastEdit
        {
            // The year byte counts from 2000, e.g. 24 gives 2024; a zero month or day makes the
            // DateTime constructor throw.
            get
            {
                //Jahr
                int iJahr = 2000 + abHeader[(int)enHeaderBytes.iLAST_ACCESS_YY];
                //Monat
                int iMonat = abHeader[(int)enHeaderBytes.iLAST_ACCESS_MM];
                //Tag
                int iTag = abHeader[(int)enHeaderBytes.iLAST_ACCESS_DD];
                //Rückgabe
                return new DateTime(iJahr, iMonat, iTag);
            }
            set
            {
                byte[] abYY, abMM, abDD;
                // Only the first byte of each converted value is stored, e.g. 2024 − 2000 = 24.
                abYY = BitConverter.GetBytes(value.Year - 2000);
                abMM = BitConverter.GetBytes(value.Month);
                abDD = BitConverter.GetBytes(value.Day);

                abHeader[(int)enHeaderBytes.iLAST_ACCESS_YY] = abYY[0];
                abHeader[(int)enHeaderBytes.iLAST_ACCESS_MM] = abMM[0];
                abHeader[(int)enHeaderBytes.iLAST_ACCESS_DD] = abDD[0];
            }
        }
        /// <summary>
        /// Anzahl der Zeilen.
        /// </summary>
        public uint iNoRows
        {
            get
            {
                // Reads the four bytes from offset 4 as one unsigned 32-bit count.
                return BitConverter.ToUInt32(abHeader, (int)enHeaderBytes.iNO_ROWS_1);
            }
            set
            {
                byte[] abNoRows;
                abNoRows = BitConverter.GetBytes(value);
                abHeader[(int)enHeaderBytes.iNO_ROWS_1] = abNoRows[0];
                abHeader[(int)enHeaderBytes.iNO_ROWS_2] = abNoRows[1];
                abHeader[(int)enHeaderBytes.iNO_ROWS_3] = abNoRows[2];
                abHeader[(int)enHeaderBytes.iNO_ROWS_4] = abNoRows[3];
            }
        }
        /// <summary>
        /// Länge des Headers.
        /// </summary>
        public ushort iHeaderLenght
        {
            get
            {
                // Header length covers the 32-byte main header, the column descriptors and one
                // terminating byte.
                return BitConverter.ToUInt16(abHeader, (int)enHeaderBytes.iHEADER_LENGHT_1);
            }
            set
            {
                byte[] abHeaderLenght;
                abHeaderLenght = BitConverter.GetBytes(value);
                abHeader[(int)enHeaderBytes.iHEADER_LENGHT_1] = abHeaderLenght[0];
                abHeader[(int)enHeaderBytes.iHEADER_LENGHT_2] = abHeaderLenght[1];
            }
        }
        /// <summary>
        /// Länge einer Zeile
        /// </summary>
        public ushort iRowLenght
        {
            get
            {
                return BitConverter.ToUInt16(abHeader, (int)enHeaderBytes.iROW_LENGHT_1);
            }
            set
            {
                byte[] abRowLenght;
                abRowLenght = BitConverter.GetBytes(value);
                abHeader[(int)enHeaderBytes.iROW_LENGHT_1] = abRowLenght[0];
                abHeader[(int)enHeaderBytes.iROW_LENGHT2] = abRowLenght[1];
            }
        }
        /// <summary>
        /// Anzahl der Spalten, berechnet aus der Headerlänge.
        /// </summary>
        public int iNoColumns
        {
            // Subtracts the main header and terminator and divides by the 32-byte column
            // descriptor size, e.g. (97 − 33) / 32 = 2 columns.
            get
            { return (iHeaderLenght - 32 - 1) / 32; }
        }
        /// <summary>
        /// Setzt ein Bit in einem Byte;
        /// </summary>
        /// <param name="b">Byte in dem ein Bit gesetzt werden soll.</param>
        /// <param name="BitNumber">Zu setzende Bitnummer.</param>
        /// <returns>Byte mit eingestellten Bit.</returns>
        private byte SetBit(byte b, int BitNumber)
        {
            // Accepts only 0–7; e.g. b = 0, BitNumber = 1 gives 2, anything else throws
            // InvalidOperationException.
            if (BitNumber < 8 && BitNumber > -1)
            {
                return (byte)(b | (byte)(1 << BitNumber));
            }
            else
            {
                throw new InvalidOperationException("Der Wert für BitNumber " + BitNumber.ToString(CultureInfo.InvariantCulture) + " war nicht im zulässigen Bereich! (BitNumber = (min)0 - (max)7)");
            }
        }
        /// <summary>
        /// Standardkontruktor.
        /// </summary>
        public DBaseHeader()
        {
            // All bytes start at zero, so dtLastEdit throws when read until it has been set.
            abHeader = new byte[32];
            //Version
            this.iDbaseVersion = 3;
        }
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="abHeader">Headerbytes aus einer DBF Datei.</param>
        public DBaseHeader(byte[] abHeader)
        {
            this.abHeader = new byte[32];
            // The source must hold at least 32 bytes or Array.Copy throws; later changes to it do
            // not reach this copy.
            Array.Copy(abHeader, this.abHeader, this.abHeader.Length);
            this.iDbaseVersion = 3;
            // Round-trips the date so a header whose date bytes are not a valid date throws here,
            // at construction.
            this.dtLastEdit = this.dtLastEdit;
        }
        /// <summary>
        /// Gibt die internen Bytes des DBaseHeaders zurück.
        /// </summary>
        /// <returns></returns>
        public byte[] GetDbaseHeader()
        {
            // Returns the internal array itself, not a copy, so changes by the caller alter this
            // header.
            return abHeader;
        }
    }
}
