using System;

namespace MELTELIO.SCADA.Commons.File.DBaseColumn
{
    /// <summary>
    /// Die Klasse stellt die Eigenschaft einer Spalte zur Verfügung
    /// </summary>
    public class ColumnBasic
    {
        /// <summary>
        /// Aufzählung für die verschiedenen Header Byte Belegungen.
        /// </summary>
        private enum enHeaderColumnDescBytes : int
        {
            iNAME_0 = 0,
            iNAME_1,
            iNAME_2,
            iNAME_3,
            iNAME_4,
            iNAME_5,
            iNAME_6,
            iNAME_7,
            iNAME_8,
            iNAME_9,
            iNAME_10,
            iFIELD_TYPE_11,
            iDATA_ADRESS_12,
            iDATA_ADRESS_13,
            iDATA_ADRESS_14,
            iDATA_ADRESS_15,
            iFIELD_LENGHT16,
            iFIELD_DECIMALS_17,
            iMULTI_USER_18,
            iMULTI_USER_19,
            iWORKSPACE_ID_20,
            iRESERVED_21,
            iRESERVED_22,
            iRESERVED_23,
            iRESERVED_24,
            iRESERVED_25,
            iRESERVED_26,
            iRESERVED_27,
            iRESERVED_28,
            iRESERVED_29,
            iRESERVED_30,
            iMDX_31
        }
        /// <summary>
        /// Feldtypenaufzählung
        /// </summary>
        public enum enFieldTypes : int
        {
            cCHAR = (int)'C',
            cNUMERIC = (int)'N',
            cDOUBLE = (int)'F',
            cBOOL = (int)'L',
            cDATE = (int)'D'
        }
        /// <summary>
        /// Header der Spalte (32 Bytes).
        /// </summary>
        private readonly byte[] abHeader;
        /// <summary>
        /// Name einer Spalte, maximale Länge 10 Zeichen.
        /// </summary>
        public string sColumnName
        {
            get
            {
                // Only the first 10 bytes are decoded; byte 10 is left out even though the setter
                // clears it.
                string sname = "";
                //ASCII Decodieren
                sname = new System.Text.ASCIIEncoding().GetString(abHeader, 0, 10);
                //am ersten Nullzeichen abschneiden
                int iEnd = sname.IndexOf('\0');
                // With no zero byte the name uses all 10 characters.
                if (iEnd == -1)
                { return sname; }
                else
                { return sname.Substring(0, iEnd); }
            }
            set
            {
                // Checked on string length before encoding; a null value throws here from the
                // Length access.
                if (value.Length > 10)
                { throw new DBaseExeption("fieldname to long(more than 10 chars) - " + value); }

                int iLen = 0;
                byte[] abName;

                //den String ASCII codieren
                abName = new System.Text.ASCIIEncoding().GetBytes(value);

                // ASCII encoding gives one byte per character, so the length already matches the
                // check above; the clamp only guards that rule.
                iLen = abName.Length;

                //wenn zu lang auf 10 Schneiden
                if (iLen > 10)
                { iLen = 10; }

                //byteweise kopieren
                for (int i = 0; i < iLen; i++)
                { abHeader[i] = abName[i]; }

                //Rest der Ziele auf 0 setzen
                for (int i = iLen; i < 11; i++)
                { abHeader[i] = 0; }
            }
        }
        /// <summary>
        /// Datentyp der Spalte.
        /// </summary>
        public enFieldTypes cFieldType
        {
            set
            { abHeader[(int)enHeaderColumnDescBytes.iFIELD_TYPE_11] = (byte)value; }
            // Any type byte is cast without checking, so an unknown letter yields an undefined
            // enum value.
            get
            { return (enFieldTypes)abHeader[(int)enHeaderColumnDescBytes.iFIELD_TYPE_11]; }
        }
        /// <summary>
        /// Länge des Datenfeldes.
        /// </summary>
        public byte bFieldLenght
        {
            set
            { abHeader[(int)enHeaderColumnDescBytes.iFIELD_LENGHT16] = value; }
            get
            { return abHeader[(int)enHeaderColumnDescBytes.iFIELD_LENGHT16]; }
        }
        /// <summary>
        /// Anzahl der Dezimalstellen.
        /// </summary>
        public byte bNoDec
        {
            set
            { abHeader[(int)enHeaderColumnDescBytes.iFIELD_DECIMALS_17] = value; }
            get
            { return abHeader[(int)enHeaderColumnDescBytes.iFIELD_DECIMALS_17]; }
        }
        /// <summary>
        /// Referenzoffset dieser Spalte
        /// bei Benutzung des Index ist
        /// hier der Wert aus dem index zu hinterlegen.
        /// Wird beim schreiben der Spaltenbeschreibungen im DBF Header ausgewertet.
        /// </summary>
        public uint iColumnIndexOffset { get; set; }
        /// <summary>
        /// Klasse für die Spalte Double Int Long Num
        /// </summary>
        /// <param name="sName">Name der Spalte</param>
        /// <param name="enType">Spaltentyp</param>
        /// <param name="bLen">Länge in der DBF Datei</param>
        /// <param name="bNoDec">Anzahl der Dezimalstellen</param>
        public ColumnBasic(string sName, enFieldTypes enType, byte bLen, byte bNoDec)
        {
            // All other descriptor bytes stay zero, including the data address and reserved bytes.
            abHeader = new byte[32];
            this.sColumnName = sName;
            this.cFieldType = enType;
            this.bFieldLenght = bLen;
            this.bNoDec = bNoDec;
        }
        /// <summary>
        /// Klasse für Spalte
        /// </summary>
        /// <param name="abColDesc">Spaltenbeschreibung</param>
        public ColumnBasic(byte[] abColDesc)
        {
            abHeader = new byte[32];
            // Exactly 32 bytes are copied; shorter input throws, and no field is checked.
            Array.Copy(abColDesc, abHeader, 32);
        }
        /// <summary>
        /// Gibt den Header dieser Spalte als Byte Array zurück.
        /// </summary>
        /// <returns>Header des Datenfeldes</returns>
        public byte[] GetHeader()
        {
            // Returns the internal array itself, so changes by the caller alter this column.
            return abHeader;
        }
    }
}
