using System;
using System.Globalization;
using System.Text;
using System.Linq;
using MELTELIO.SCADA.Commons.File.DBaseColumn;

namespace MELTELIO.SCADA.Commons.File
{
    /// <summary>
    ///     Definiert Felder für Datei
    /// </summary>
    public class DBase : DBaseData
    {
        /// <summary>
        ///     aktuelle Zeilenposition beim Schreiben
        /// </summary>
        private uint? iRowPos;

        /// <summary>
        ///     aktuelle Zeilenposition beim Lesen
        /// </summary>
        private uint? iReadPos;

        /// <summary>
        /// Dbase Codepage
        /// </summary>
        public Encoding Encoding { get; set; }

        /// <summary>
        ///     konstruktor
        /// </summary>
        public DBase(DBaseFormatTolerance formatTol = DBaseFormatTolerance.NoFaultsAllowed) : base(formatTol)
        {
            // Both cursors start unset: the first AddRow writes to row 0 and the first ReadRow
            // moves to row 0, so null means "before the first row", not row 0.
            iRowPos = null;
            iReadPos = null;

            // The provider must be registered before GetEncoding(850); .NET Standard only knows a
            // few encodings by itself and would throw for a DOS code page.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            Encoding = Encoding.GetEncoding(850);
        }

        /// <summary>
        ///     fügt Rest der Datei mit \0 auf, damit Datensatz die korrekte Länge hat
        /// </summary>
        /// <param name="bFieldLenght">gesamtlänge des datensatzes</param>
        /// <param name="sData">daten die eingesetzt werden sollen</param>
        /// <returns>string mit gesamtlänge des datensatzes</returns>
        private string FillData(byte bFieldLenght, string sData)
        {
            // Pads with '\0' up to the field length, so an empty string becomes a field of zeros
            // that readers turn back into an empty value. The length is counted in chars, so it
            // only matches the byte length for single-byte code pages such as the default one.
            while (sData.Length < bFieldLenght)
                sData += '\0';

            // Too-long values are rejected, not cut off. Example: field length 5 and "ABCDEF"
            // throws, while "ABC" becomes "ABC\0\0".
            if (sData.Length > bFieldLenght)
                throw new DBaseExeption("feldwert ist laenger als vereinbart in bFieldLenght");
            
            return sData;
        }

        /// <summary>
        /// liest daten aus bytearray ohne \0
        /// </summary>
        /// <param name="iOffset">byteadresse der daten im bytearray</param>
        /// <param name="bFieldLenght">länge des datenfeldes im bytearray</param>
        /// <returns>daten ohne \0</returns>
        private string StripData(uint iOffset, byte bFieldLenght)
        {
            // Reads from the row selected by ReadRow, not from the row AddRow writes to. The two
            // cursors move independently.
            var chparrXmeldung = new byte[bFieldLenght];       // create an array of the correct length
            if (!iReadPos.HasValue)
                throw new DBaseExeption("no data read");

            // The offset is relative to the stored row, which has no leading deletion-flag byte,
            // so column offsets start at 0.
            if (listRows.Count > iReadPos)
                Array.Copy(listRows[(int) iReadPos], iOffset, chparrXmeldung, 0, chparrXmeldung.Length);
            else throw new IndexOutOfRangeException("end of data is already reached");

            var xOut = Encoding.GetString(chparrXmeldung);
            // Only the text before the first '\0' is returned. Spaces are kept, and the numeric
            // getters trim them afterwards.
            var termNull = xOut.IndexOf('\0');
            return (termNull == -1) ? xOut : xOut.Substring(0, termNull);
        }

        /// <summary>
        /// liest den kompletten inhalt des streams; the read cursor goes back before the first row
        /// </summary>
        /// <param name="pstrData">stream mit den daten</param>
        public override void ReadStream(System.IO.Stream pstrData)
        {
            iReadPos = null;
            base.ReadStream(pstrData);
        }

        /// <summary>
        ///     fügt neue zeile in dateibereich ein
        /// </summary>
        public void AddRow()
        {
            // The new row's index equals the old row count, because the row is appended after
            // this.
            if (!iRowPos.HasValue)
                iRowPos = 0;
            else
                iRowPos = (uint) listRows.Count;

            // Called before Add so that iRowLenght reflects the current columns when sizing the
            // buffer. Called again afterwards to update the row count in the header.
            SetVariableHeaderValues();

            // iRowLenght includes the one-byte deletion flag, which is written separately by
            // WriteData. Example: fields of 10 and 8 give a row length of 19 and a buffer of 18.
            listRows.Add(new byte[objHeader.iRowLenght - 1]);

            SetVariableHeaderValues();
        }

        /// <summary>
        ///     remove the last row (it is removed from all columns)
        /// </summary>
        public void RemoveLastRow()
        {
            // Removing from an empty table does nothing and does not throw.
            if ( listRows.Any())
                listRows.RemoveAt(listRows.Count - 1);

            // After removal the write cursor equals the row count, which is one past the last row.
            // StoreToByteArray then silently ignores writes until AddRow is called again.
            if (!iRowPos.HasValue)
                iRowPos = 0;
            else
                iRowPos = (uint) listRows.Count;

            SetVariableHeaderValues();
        }

        /// <summary>
        ///     liest nächste zeile in den speicher
        /// </summary>
        /// <returns>false wenn letzte zeile erreicht</returns>
        public bool ReadRow()
        {
            // The first call succeeds only if rows exist. Later calls advance while a next row
            // exists. Returns false without moving the cursor once the end is reached.
            if (!iReadPos.HasValue && listRows.Count > 0 || iReadPos + 1 < listRows.Count)
            {
                if (!iReadPos.HasValue)
                    iReadPos = 0;
                else
                    iReadPos = iReadPos + 1;

                return true;
            }

            return false;
        }

        /// <summary>
        /// add data to column in actual row
        /// </summary>
        /// <param name="sColumnName">column name</param>
        /// <param name="objData">data to add</param>
        public void AddData(string sColumnName, object objData)
        {
            string sData;

            if (objData != null)
            {
                // An unknown column name throws KeyNotFoundException here. Unlike the getters, the
                // name is not lowercased, so with case tolerance the caller must pass the
                // lowercase key.
                switch (mapColumns[sColumnName].cFieldType)
                {
                    case ColumnBasic.enFieldTypes.cCHAR:
                        string sText = objData.ToString();
                        sData = AddText(mapColumns[sColumnName], sText);
                        break;
                    case ColumnBasic.enFieldTypes.cDATE:
                        DateTime dtDate = Convert.ToDateTime(objData);
                        sData = AddDate(dtDate);
                        break;
                    case ColumnBasic.enFieldTypes.cNUMERIC:
                        long iNumber;
                        // A NUMERIC column with zero decimals takes an integer and pads it to the
                        // field length. With decimals, the value goes through the floating-point
                        // path, which also pads to the field length.
                        if (mapColumns[sColumnName].bNoDec == 0)
                        {
                            iNumber = Convert.ToInt64(objData);
                            sData = AddNumeric(mapColumns[sColumnName], iNumber);
                        }
                        else
                        {
                            double fNumber = Convert.ToDouble(objData);
                            sData = AddFloatingPointNumber(mapColumns[sColumnName], fNumber);
                        }
                        break;
                    case ColumnBasic.enFieldTypes.cDOUBLE:
                        double fFloat = Convert.ToDouble(objData);
                        sData = AddFloatingPointNumber(mapColumns[sColumnName], fFloat);
                        break;
                    case ColumnBasic.enFieldTypes.cBOOL:
                        sData = AddBoolean(Convert.ToBoolean(objData));
                        break;
                    default:
                        throw new DBaseExeption("invalid data: " + objData);
                }
            }
            else
                sData = CheckAddDataForNull(sColumnName);

            // A null value writes an all-'\0' field. The value is copied into the current write
            // row at the column's offset.
            StoreToByteArray((int) mapColumns[sColumnName].iColumnIndexOffset, sData);
        }

        /// <summary>
        /// check for NULL
        /// </summary>
        /// <param name="sColumnName">column with null data</param>
        private string CheckAddDataForNull(string sColumnName)
        {
            string sData;
            // Null is accepted for every defined field type. The field is then stored as zeros,
            // which every getter reads as empty.
            if (Enum.IsDefined(typeof (ColumnBasic.enFieldTypes), mapColumns[sColumnName].cFieldType))
                sData = FillData(mapColumns[sColumnName].bFieldLenght, "");
            else
                throw new DBaseExeption("invalid column: " + sColumnName);
            return sData;
        }

        /// <summary>
        /// gets data from curren actrow in column objCol and converts to TDateTime, string, bool, double
        /// </summary>
        /// <param name="sColumnName">column name</param>
        /// <param name="oNullable">return nullable types</param>
        /// <returns>converted data, datatype of returned object depends on column field type</returns>
        public object GetData(string sColumnName, bool oNullable)
        {
            object oData;
            sColumnName = IgnoreCaseSensivityCheck(sColumnName);
            // The returned object type depends on the column: string for CHAR, long or double for
            // NUMERIC (by decimal count), double for DOUBLE, bool for BOOL, DateTime for DATE.
            // With oNullable, each becomes its nullable form.
            switch (mapColumns[sColumnName].cFieldType)
            {
                case ColumnBasic.enFieldTypes.cCHAR:
                    // Text is always returned as it is, even with oNullable. An empty field
                    // becomes "" and never null.
                    oData = GetText(sColumnName, false);
                    break;
                case ColumnBasic.enFieldTypes.cNUMERIC:
                    if (mapColumns[sColumnName].bNoDec == 0)
                        oData = oNullable ? GetInteger<long?>(sColumnName) : GetInteger<long>(sColumnName);
                    else
                        oData = oNullable ? GetFloatingPointNumber<double?>(sColumnName) : GetFloatingPointNumber<double>(sColumnName);
                    break;
                case ColumnBasic.enFieldTypes.cDOUBLE:
                    oData = oNullable ? GetFloatingPointNumber<double?>(sColumnName) : GetFloatingPointNumber<double>(sColumnName);
                    break;
                case ColumnBasic.enFieldTypes.cBOOL:
                    oData = oNullable ? GetBooleanNullable(sColumnName) : GetBoolean(sColumnName);
                    break;
                case ColumnBasic.enFieldTypes.cDATE:
                    oData = oNullable ? GetDateNullable(sColumnName) : GetDate(sColumnName);
                    break;
                default:
                    throw new DBaseExeption("not supported data type : " + mapColumns[sColumnName].cFieldType.ToString());
            }

            return oData;
        }

        /// <summary>
        /// stores byte data into stringarray
        /// </summary>
        /// <param name="iIndexPos">indexposition in stringarray where data is stored</param>
        /// <param name="sData">data which are stored</param>
        private void StoreToByteArray(int iIndexPos, string sData)
        {
            byte[] bData = Encoding.GetBytes(sData);
            // If no row has been added, or the cursor is past the last row, the data is dropped
            // without an error.
            if (iRowPos.HasValue && listRows.Count > iRowPos)
                Array.Copy(bData, 0, listRows[(int) iRowPos], iIndexPos, bData.Length);
        }

        /// <summary>
        /// check for Nullable
        /// </summary>
        private static bool IsNullable<T>()
        {
            Type t = typeof(T);
            // Reference types count as nullable, so default(T) returns null for them when the
            // field is empty.
            if (!t.IsValueType) return true; // ref-type
            if (Nullable.GetUnderlyingType(t) != null) return true; // Nullable<T>
            return false; // value-type
        }

        /// <summary>
        /// add data to column in actual row
        /// </summary>
        /// <param name="sColumnName">column name</param>
        /// <param name="sDataRaw">data to add</param>
        public void AddDataRaw(string sColumnName, string sDataRaw)
        {
            string sData;

            if (sDataRaw != null)
            {
                // Raw input is trimmed first, so surrounding spaces are never stored in text
                // fields either.
                sDataRaw = sDataRaw.Trim();
                switch (mapColumns[sColumnName].cFieldType)
                {
                    case ColumnBasic.enFieldTypes.cCHAR:
                        sData = AddText(mapColumns[sColumnName], sDataRaw);
                        break;
                    case ColumnBasic.enFieldTypes.cDATE:
                        // Raw dates must be exactly yyyyMMdd, for example "20240131". Any other
                        // format throws FormatException.
                        DateTime dtDate = DateTime.ParseExact(sDataRaw, "yyyyMMdd", CultureInfo.InvariantCulture);
                        sData = AddDate(dtDate);
                        break;
                    case ColumnBasic.enFieldTypes.cNUMERIC:
                        long iNumber;
                        if (mapColumns[sColumnName].bNoDec == 0)
                        {
                            iNumber = Convert.ToInt64(sDataRaw);
                            sData = AddNumeric(mapColumns[sColumnName], iNumber);
                        }
                        else
                        {
                            // A comma is accepted as the decimal separator. Example: "3,5" becomes
                            // "3.5" and parses to 3.5 under invariant culture.
                            double fNumber = double.Parse(sDataRaw.Replace(',', '.'), CultureInfo.InvariantCulture);
                            sData = AddFloatingPointNumber(mapColumns[sColumnName], fNumber);
                        }
                        break;
                    case ColumnBasic.enFieldTypes.cDOUBLE:
                        var fFloat = double.Parse(sDataRaw.Replace(',', '.'), CultureInfo.InvariantCulture);
                        sData = AddFloatingPointNumber(mapColumns[sColumnName], fFloat);
                        break;
                    case ColumnBasic.enFieldTypes.cBOOL:
                        bool tmpBool;
                        // Accepts the same letters as ConvertDbaseBoolean, including J/N. The
                        // value is always stored as "T" or "F".
                        if (sDataRaw == "1" || sDataRaw == "J" || sDataRaw == "j" || sDataRaw == "T" || sDataRaw == "t")
                            tmpBool = true;
                        else if (sDataRaw == "0" || sDataRaw == "N" || sDataRaw == "n" || sDataRaw == "F" || sDataRaw == "f")
                            tmpBool = false;
                        else
                            throw new DBaseExeption("invalid bool value : " + sDataRaw);

                        sData = AddBoolean(tmpBool);
                        break;
                    default:
                        throw new DBaseExeption("invalid data: " + sDataRaw.ToString(CultureInfo.InvariantCulture));
                }
            }
            else
                sData = CheckAddDataForNull(sColumnName);

            StoreToByteArray((int) mapColumns[sColumnName].iColumnIndexOffset, sData);
        }

        /// <summary>
        /// gets data from curren actrow in column objCol and converts to TDateTime, string, bool, int
        /// </summary>
        /// <param name="columnName">column name</param>
        /// <param name="fieldType">expected field type</param>
        /// <returns>converted data, datatype of returned object depends on column field type</returns>
        private string GetRawData(string columnName, ColumnBasic.enFieldTypes fieldType)
        {
            if (columnName == null) throw new ArgumentNullException("columnName");
            // Versuche, die RAW-Daten zu lesen:
            columnName = IgnoreCaseSensivityCheck(columnName);

            ColumnBasic objCol;

            try
            {
                objCol = mapColumns[columnName];
            }
            catch (System.Collections.Generic.KeyNotFoundException ex)
            {
                throw new System.Collections.Generic.KeyNotFoundException("Column not found in file, ColumnName: " + columnName, ex);
            }

            // A NUMERIC column with decimals can be read as a double. Without decimals it has to
            // be read as an integer, and any other type mismatch throws.
            if (objCol.cFieldType == ColumnBasic.enFieldTypes.cNUMERIC && fieldType == ColumnBasic.enFieldTypes.cDOUBLE)
            {
                // wenn die Spalte vom Typ NUMERIC ist und double angefordert wird, dann wird geprüft ob Schachkommastellen vorhanden sind
                if (objCol.bNoDec == 0)
                {
                    throw new InvalidCastException("Column " + columnName + " is not a floating point datatyte, " +
                                                   " type: " + objCol.cFieldType + " with no decimals");

                }
            } else if (objCol.cFieldType != fieldType)
            {
                throw new InvalidCastException("Column " + columnName + " is type: " + objCol.cFieldType + ", not a " + fieldType);
            }
            
            // Die decodierten Rohdaten lesen
            return StripData(objCol.iColumnIndexOffset, objCol.bFieldLenght);
        }
        /// <summary>
        /// gets RAW data from current row in column objCol 
        /// </summary>
        /// <param name="columnName">column name</param>
        public string GetRawData(string columnName)
        {
            if (columnName == null) throw new ArgumentNullException("columnName");

            columnName = IgnoreCaseSensivityCheck(columnName);

            ColumnBasic objCol;

            try
            {
                objCol = mapColumns[columnName];
            }
            catch (System.Collections.Generic.KeyNotFoundException ex)
            {
                throw new System.Collections.Generic.KeyNotFoundException("Column not found in file, ColumnName: " + columnName, ex);
            }

            // Die decodierten Rohdaten lesen
            return StripData(objCol.iColumnIndexOffset, objCol.bFieldLenght);
        }
        

        /// <summary>
        /// adds text
        /// </summary>
        /// <param name="objCol">column definition</param>
        /// <param name="sData">text data</param>
        private string AddText(ColumnBasic objCol, string sData)
        {
            return FillData(objCol.bFieldLenght, sData);
        }

        /// <summary>
        /// Keys are stored in lowercase under this tolerance (see AddColumnDefinition), so lookups
        /// must lowercase the name the same way.
        /// </summary>
        private string IgnoreCaseSensivityCheck(string columnName)
        {
            if (this.DBaseFormatTolerance.HasFlag(DBaseFormatTolerance.IgnoreColumnNameCaseSensivity))
                columnName = columnName.ToLower();
            return columnName;
        }

        /// <summary>
        /// gets text
        /// </summary>
        /// <param name="columnName">column name</param>
        /// <returns>text data</returns>
        public string GetTextNotNullable(string columnName)
        {
            var temp = GetRawData(columnName, ColumnBasic.enFieldTypes.cCHAR);

            // An empty string, or a field of only '\0', counts as null and is rejected.
            if (String.IsNullOrEmpty(temp))
                throw new DBaseExeption("not allowed NULL in column " + columnName);
            return temp;
        }

        /// <summary>
        /// gets text
        /// </summary>
        /// <param name="columnName">column name</param>
        /// <param name="returnNullForEmptyString">return null instead of an empty string</param>
        /// <returns>text data</returns>
        public string GetText(string columnName, bool returnNullForEmptyString)
        {
            var temp = GetRawData(columnName, ColumnBasic.enFieldTypes.cCHAR);
            if (returnNullForEmptyString && String.IsNullOrEmpty(temp))
                return null;
            return temp;
        }

        /// <summary>
        /// converts boolean data to string
        /// </summary>
        /// <param name="oData">boolean data to convert</param>
        /// <returns>converted data</returns>
        private string AddBoolean(bool oData)
        {
            return oData ? "T" : "F";
        }

        /// <summary>
        /// converts read data on current position to correct datatype
        /// </summary>
        /// <param name="columnName">column name</param>
        /// <returns>converted data</returns>
        public bool GetBoolean(string columnName)
        {
            string temp = GetRawData(columnName, ColumnBasic.enFieldTypes.cBOOL);
            if (String.IsNullOrEmpty(temp))
                throw new DBaseExeption("not allowed NULL in column " + columnName);
            return ConvertDbaseBoolean(temp);
        }

        /// <summary>
        /// converts read data on current position to correct datatype
        /// </summary>
        /// <param name="columnName">column name</param>
        public bool? GetBooleanNullable(string columnName)
        {
            string temp = GetRawData(columnName, ColumnBasic.enFieldTypes.cBOOL);

            if (String.IsNullOrEmpty(temp))
                return null;

            return ConvertDbaseBoolean(temp);
        }

        private static bool ConvertDbaseBoolean(string sData)
        {
            if (sData == "1" || sData == "J" || sData == "j" || sData == "T" || sData == "t")
                return true;
            if (sData == "0" || sData == "N" || sData == "n" || sData == "F" || sData == "f")
                return false;
            throw new DBaseExeption("invalid bool value : " + sData);
        }

        /// <summary>
        /// converts floating point data to string
        /// </summary>
        /// <param name="objCol">column definition</param>
        /// <param name="fData">floating point data to convert</param>
        /// <returns>converted data</returns>
        private string AddFloatingPointNumber(ColumnBasic objCol, double fData)
        {
            // Rounds to the column's decimal count, but the "G" format drops trailing zeros.
            // Example: 2.5 with 2 decimals is written as "2.5" and not "2.50".
            fData = Math.Round(fData, objCol.bNoDec);
            // The en-US culture forces '.' as the decimal separator whatever the thread culture
            // is. The text is padded to the field length, and a longer value is rejected.
            return FillData(objCol.bFieldLenght, fData.ToString("G", CultureInfo.CreateSpecificCulture("en-US")));
        }

        /// <summary>
        /// converts read data on current position to correct datatype
        /// </summary>
        /// <param name="columnName">column name</param>
        public T GetFloatingPointNumber<T>(string columnName)
        {
            return GetFloatingPointNumber<T>(columnName, "");
        }

        /// <summary>
        /// converts read data on current position to correct datatype
        /// </summary>
        /// <param name="columnName">column name</param>
        /// <param name="defaultNullValue">string representation which is interpreted as null</param>
        public T GetFloatingPointNumber<T>(string columnName, string defaultNullValue)
        {
            var temp = GetRawData(columnName, ColumnBasic.enFieldTypes.cDOUBLE);

            // Numeric fields may be padded with spaces, so the value is trimmed before checking
            // for empty or for defaultNullValue.
            if (!String.IsNullOrEmpty(temp))
                temp = temp.Trim();

            if (String.IsNullOrEmpty(temp) || temp.Equals(defaultNullValue))
            {
                // An empty field gives null for T = double?, but throws for T = double.
                if (IsNullable<T>())
                    return default(T);
                throw new DBaseExeption("not allowed NULL in column " + columnName);
            }

            Type typeParameterType = typeof (T);

            Type underlyingType = Nullable.GetUnderlyingType(typeParameterType);
            if (underlyingType != null)
                return (T) Convert.ChangeType(temp, underlyingType, CultureInfo.CreateSpecificCulture("en-US"));
            return (T) Convert.ChangeType(temp, typeParameterType, CultureInfo.CreateSpecificCulture("en-US"));
        }

        /// <summary>
        /// converts integer data to string
        /// </summary>
        /// <param name="objCol">column definition</param>
        /// <param name="iData">integer data to convert</param>
        /// <returns>converted data</returns>
        private string AddNumeric(ColumnBasic objCol, long iData)
        {
            return FillData(objCol.bFieldLenght, iData.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// converts read data on current position to correct datatype
        /// </summary>
        /// <param name="columnName">column name</param>
        public T GetInteger<T>(string columnName)
        {
            return GetInteger<T>(columnName, "");
        }

        /// <summary>
        /// converts read data on current position to correct datatype
        /// </summary>
        /// <param name="columnName">column name</param>
        /// <param name="defaultNullValue">string representation which is interpreted as null</param>
        public T GetInteger<T>(string columnName, string defaultNullValue)
        {
            var temp = GetRawData(columnName, ColumnBasic.enFieldTypes.cNUMERIC);

            if (!String.IsNullOrEmpty(temp))
                temp = temp.Trim();

            if (String.IsNullOrEmpty(temp) || temp.Equals(defaultNullValue))
            {
                if (IsNullable<T>())
                    return default(T);
                throw new DBaseExeption("not allowed NULL in column " + columnName);
            }

            Type typeParameterType = typeof (T);

            Type underlyingType = Nullable.GetUnderlyingType(typeParameterType);
            if (underlyingType != null)
                return (T) Convert.ChangeType(temp, underlyingType);
            return (T) Convert.ChangeType(temp, typeParameterType);
        }

        /// <summary>
        ///     converts date data to string
        /// </summary>
        /// <param name="dtData">date data to convert</param>
        /// <returns>converted data</returns>
        private string AddDate(DateTime dtData)
        {
            // DateTime.MinValue is written as "00000000", which GetDate maps back to MinValue and
            // GetDateNullable maps to null.
            return dtData == DateTime.MinValue ? "00000000" : dtData.ToString("yyyyMMdd");
        }

        /// <summary>
        /// converts read data on current position to correct datatype
        /// </summary>
        public DateTime GetDateTime(string dateColumn, string hourColumn, string minuteColumn, string secoundColumn)
        {
            var date = GetDate(dateColumn);
            // Hour, minute and second each have to fit in a byte, and TimeSpan accepts values
            // beyond 23/59. Example: a minute value of 75 adds 1h15m.
            var hour = GetInteger<byte>(hourColumn);
            var minute = GetInteger<byte>(minuteColumn);
            var secound = GetInteger<byte>(secoundColumn);
            var time = new TimeSpan(hour, minute, secound);

            // The time of day from the date column is discarded, and only the separate time
            // columns are used.
            return date.Date + time;
        }

        /// <summary>
        /// converts read data on current position to correct datatype
        /// </summary>
        public DateTime GetDate(string columnName)
        {
            string temp = GetRawData(columnName, ColumnBasic.enFieldTypes.cDATE);

            if (String.IsNullOrEmpty(temp))
                throw new DBaseExeption("not allowed NULL in column " + columnName);

            if (temp == "00000000")
                return DateTime.MinValue;

            return ConvertDbaseDate(temp);
        }

        /// <summary>
        /// converts read data on current position to correct datatype
        /// </summary>
        /// <param name="columnName">column name</param>
        public DateTime? GetDateNullable(string columnName)
        {
            string temp = GetRawData(columnName, ColumnBasic.enFieldTypes.cDATE);

            // Unlike GetDate, the zero date is treated the same as an empty field and gives null.
            if (String.IsNullOrEmpty(temp) || temp == "00000000")
                return null;

            return ConvertDbaseDate(temp);
        }

        private DateTime ConvertDbaseDate(string sData)
        {
            return DateTime.ParseExact(sData, "yyyyMMdd", CultureInfo.InvariantCulture);
        }
    }
}
