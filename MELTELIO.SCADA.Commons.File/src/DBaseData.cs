using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using MELTELIO.SCADA.Commons.File.DBaseColumn;
using MELTELIO.SCADA.Commons.File.DBaseHead;

namespace MELTELIO.SCADA.Commons.File
{
    /// <summary>
    /// Definiert Felder für Datei
    /// </summary>
    public class DBaseData
    {
        protected DBaseFormatTolerance DBaseFormatTolerance { get; private set; }

        /// <summary>mapColumns
        /// Spaltendefinitionen (key = spaltenname; mapColumns = der restliche Header der Datei)
        /// </summary>
        public Dictionary<string, ColumnBasic> mapColumns { get; set; }

        /// <summary>
        /// dBase Datei Header
        /// </summary>
        public DBaseHeader objHeader;

        /// <summary>
        /// Datenbytes im Speicher
        /// </summary>
        protected List<byte[]> listRows;

        /// <summary>
        /// insert empty records
        /// </summary>
        public DBaseData(DBaseFormatTolerance formatTol = DBaseFormatTolerance.NoFaultsAllowed)
        {
            DBaseFormatTolerance = formatTol;

            mapColumns = new Dictionary<string, ColumnBasic>();
            listRows = new List<byte[]>();
            iColumnIndexOffset = 0;
            objHeader = new DBaseHeader();
        }

        /// <summary>
        /// berechnet variable Header-Daten
        /// sollten bei Datensatzänderung immer aufgerufen werden!
        /// </summary>
        protected void SetVariableHeaderValues()
        {
            ushort iHeadLenght = 0;
            ushort iRowLenght = 0;
            uint iNoRows = 0;

            // 32 bytes of file header, 32 per column descriptor, plus the 0x0D terminator.
            // Example: 3 columns give 32*3+32+1 = 129.
            iHeadLenght = (ushort)((mapColumns.Count * 32) + 32 + 1);

            foreach (ColumnBasic objCol in mapColumns.Values)
                iRowLenght += objCol.bFieldLenght;

            iNoRows = (uint)listRows.Count;
            // Adds one byte for the deletion flag that starts each record.
            iRowLenght++;

            objHeader.iHeaderLenght = iHeadLenght;
            objHeader.iRowLenght = iRowLenght;
            objHeader.iNoRows = iNoRows;
        }

        /// <summary>
        /// Aktuelle Position für das Einfügen von Spalten im Row-Puffer
        /// </summary>
        private uint iColumnIndexOffset;

        /// <summary>
        /// fügt eine neue spalte zur definition der datei hinzu
        /// </summary>
        /// <param name="objCol">spaltendefinition</param>
        public void AddColumnDefinition(ColumnBasic objCol)
        {
            // Offsets are assigned in the order columns are added. Reading rebuilds them in
            // descriptor order, so row buffers line up only if that order matches the file layout.
            objCol.iColumnIndexOffset = iColumnIndexOffset;
            iColumnIndexOffset += objCol.bFieldLenght;

            if(this.DBaseFormatTolerance.HasFlag(DBaseFormatTolerance.IgnoreColumnNameCaseSensivity))
                mapColumns.Add(objCol.sColumnName.ToLower(), objCol);
            else
                mapColumns.Add(objCol.sColumnName, objCol);
        }

        /// <summary>
        /// liest den kompletten inhalt der datei ein in den arbeitsspeicher
        /// </summary>
        /// <param name="sPath">pfad zur datei</param>
        public void ReadFile(string sPath)
        {
            var dFileStream = new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            ReadStream(dFileStream);
            dFileStream.Close();
        }

        /// <summary>
        /// liest den kompletten inhalt des streams in den arbeitsspeicher
        /// </summary>
        /// <param name="pstrData">stream mit den daten</param>
        public virtual void ReadStream(Stream pstrData)
        {
            // The column definitions, offset and rows are reset, so only the rows read are kept
            // in memory.
            mapColumns.Clear();
            listRows.Clear();
            iColumnIndexOffset = 0;
            int iBytesRead = 0;

            // Requires a seekable stream with a known Length.
            var iNumBytesToRead = (int) pstrData.Length;

            iBytesRead = ReadHeader(pstrData, iBytesRead);
            ReadData(pstrData, iBytesRead, iNumBytesToRead);
        }

        /// <summary>
        /// reads the dbase header into memory
        /// </summary>
        /// <param name="pstrData">data to read</param>
        /// <param name="iBytesRead">header bytes are added</param>
        private int ReadHeader(Stream pstrData, int iBytesRead)
        {
            var bHeadTempArray = new byte[32];

            iBytesRead += pstrData.Read(bHeadTempArray, 0, bHeadTempArray.Length);
            objHeader = new DBaseHeader(bHeadTempArray);

            for (ushort x = 0; x < objHeader.iNoColumns; x++)
            {
                iBytesRead += pstrData.Read(bHeadTempArray, 0, bHeadTempArray.Length);
                switch ((ColumnBasic.enFieldTypes) bHeadTempArray[11])
                {
                    case ColumnBasic.enFieldTypes.cCHAR:
                        AddColumnDefinition(new TextColumn(bHeadTempArray));
                        break;
                    case ColumnBasic.enFieldTypes.cDATE:
                        AddColumnDefinition(new DateColumn(bHeadTempArray));
                        break;
                    case ColumnBasic.enFieldTypes.cDOUBLE:
                        AddColumnDefinition(new DoubleColumn(bHeadTempArray));
                        break;
                    case ColumnBasic.enFieldTypes.cNUMERIC:
                        var tmpIntColumn = new IntColumn(bHeadTempArray);
                        // NUMERIC columns with decimals are built as DoubleColumn, while the field
                        // type byte they carry stays the same.
                        if (tmpIntColumn.bNoDec == 0)
                            AddColumnDefinition(new IntColumn(bHeadTempArray));
                        else
                            AddColumnDefinition(new DoubleColumn(bHeadTempArray));
                        break;
                    case ColumnBasic.enFieldTypes.cBOOL:
                        AddColumnDefinition(new BoolColumn(bHeadTempArray));
                        break;
                    default:
                        throw new DBaseExeption("unsupported dbase datatype : " + bHeadTempArray[11].ToString(CultureInfo.InvariantCulture));
                }
            }

            iBytesRead += pstrData.Read(bHeadTempArray, 0, 1);

            // The descriptor list must end with 0x0D. Any other byte means the column count in the
            // header does not match.
            if (bHeadTempArray[0] != 13)
                throw new DBaseExeption("dbase header format fehler");

            int iFieldLengths = 0;
            foreach (ColumnBasic objCol in mapColumns.Values)
                iFieldLengths += objCol.bFieldLenght;

            // The row length may be larger than the sum of fields plus the flag byte, but not
            // smaller, because that would overrun the field offsets.
            if (objHeader.iRowLenght < iFieldLengths + 1)
                throw new DBaseExeption("dbase header format fehler");

            return iBytesRead;
        }

        /// <summary>
        /// reads the data part into memory into
        /// </summary>
        /// <param name="pstrData">data to read</param>
        /// <param name="iBytesRead">value to set to bytes read</param>
        /// <param name="iNumBytesToRead">total amount of stream lenght.</param>
        private int ReadData(Stream pstrData, int iBytesRead, int iNumBytesToRead)
        {
            var bArray = new byte[1];
            var endReached = false;
            
            while (iBytesRead < iNumBytesToRead)
            {
                //Compare parity byte
                var iRead = pstrData.Read(bArray, 0, bArray.Length);
                if (iRead == 0)
                    break;
                iBytesRead += iRead;
                // A space marks a live record, whose bytes after the flag are stored.
                if (bArray[0] == 32)
                {
                    var bData = new byte[objHeader.iRowLenght - 1];
                    iBytesRead += pstrData.Read(bData, 0, bData.Length);
                    if (bData.Length > iColumnIndexOffset)
                        Array.Resize(ref bData, (int) iColumnIndexOffset);

                    listRows.Add(bData);
                }
                else if (bArray[0] == 42) //0x2A wild card
                {
                    // Records marked '*' (deleted) are skipped and not loaded. The new stream
                    // position is used as the byte count.
                    iBytesRead = (int) pstrData.Seek(objHeader.iRowLenght - 1, SeekOrigin.Current);
                }
                else if (bArray[0] == 26) // CP/M EOF
                {
                    endReached = true;
                }
                else
                {
                    // Any other flag byte is an error, unless the tolerance flag is set and the
                    // EOF marker 0x1A has already been seen. In that case trailing bytes are
                    // skipped one at a time.
                    if (!DBaseFormatTolerance.HasFlag(DBaseFormatTolerance.IgnoreBytesAfterEof) || !endReached)
                        throw new DBaseExeption("Datei fehlerhaft");
                }
            }
            return iBytesRead;
        }

        /// <summary>
        /// Schreibt die daten die sich im arbeitsspeicher befinden nach Datei
        /// </summary>
        /// <param name="sPath">directory</param>
        /// <param name="sFileName">file name</param>
        /// <param name="dLastEdit">date beinhaltet das tagesdatum was geschrieben werden soll</param>
        public void GenerateFile(String sPath, string sFileName, DateTime dLastEdit)
        {
            string sFilePath = Path.Combine(sPath, sFileName);

            if (!Directory.Exists(sPath))
                Directory.CreateDirectory(sPath);

            // Only the last-edit date comes from the caller. The length fields and row count are
            // recomputed in WriteHeader.
            objHeader.dtLastEdit = dLastEdit;

            if (mapColumns.Count < 1)
                throw new DBaseExeption("no columns in file");

            // FileMode.Create overwrites an existing file.
            var dFileStream = new FileStream(sFilePath, FileMode.Create);
            WriteHeader(dFileStream);
            WriteData(dFileStream);
            dFileStream.Close();
        }

        /// <summary>
        /// schreibt den dbase datei header bzw. datensatzdefinition
        /// Überträgt im array die informationen über die datenart der felder
        /// HANDLER muss am ende des headers gesetzt werden 
        /// </summary>
        /// <param name="pstrData">datenstream</param>
        private void WriteHeader(FileStream pstrData)
        {
            var bArray = new byte[1];

            // Recomputes the lengths and row count first, so the header always matches the
            // in-memory rows.
            SetVariableHeaderValues();
            byte[] headByteArryay = objHeader.GetDbaseHeader();
            pstrData.Write(headByteArryay, 0, headByteArryay.Length);

            foreach (ColumnBasic objCol in mapColumns.Values)
            {
                byte[] byteArray = objCol.GetHeader();
                pstrData.Write(byteArray, 0, byteArray.Length);
            }

            // 0x0D closes the field descriptor array, and ReadHeader checks for it.
            bArray[0] = 13;
            pstrData.Write(bArray, 0, bArray.Length);
        }

        /// <summary>
        /// writes rows and records to file
        /// Jeder Datensatz erhält einen Paritybyte 20 normale zeile
        /// </summary>
        /// <param name="pstrData">daten stream</param>
        private void WriteData(FileStream pstrData)
        {
            var bArray = new byte[1];

            foreach (byte[] bData in listRows)
            {
                //Compare parity byte
                bArray[0] = 32;
                pstrData.Write(bArray, 0, bArray.Length);
                pstrData.Write(bData, 0, bData.Length);
            }

            //CP/M EOF character at end of a normal text file.
            var eofByte = new byte[1];
            // The file ends with 0x1A, which ReadData takes as end of data.
            eofByte[0] = 26; //0x1a but following bytes are sometimes ignore by some importers
            pstrData.Write(eofByte, 0, eofByte.Length);
        }
    }
}
