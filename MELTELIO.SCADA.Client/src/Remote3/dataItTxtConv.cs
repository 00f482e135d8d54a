/*
 * WPF binding converters that turn SCADA configuration and live values into display text, numbers,
 * flags, brushes and colours. Nearly all of them read shared state from the running application,
 * cast as applicationRemote, through its DataApp and the CfgScada lookup tables, and translate
 * labels with GetTransl. Several converters reuse others by fetching them from the application
 * resources under the keys "DataItTxtConv", "ControlTypeTxtConv", "ReportTxtConv" and
 * "TxtIntervalConv", so those resources must be registered before these converters run. Only
 * undefBusItValueConv, geoPosBoolConv and colorConv support ConvertBack; every other converter
 * throws NotSupportedException there.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.Client.Remote3

{
    /// <summary>
    /// Builds the short label of a data item: the translated category name, then a space, then the
    /// item's short text. The other label converters in this file reuse it through the
    /// "DataItTxtConv" resource.
    /// </summary>
    public class dataItTxtConv : IValueConverter
    {
        public object Convert(object value, Type obTargetType, object parameter, CultureInfo cultureInfo)
        {
            string txt = null;
            applicationRemote app = System.Windows.Application.Current as applicationRemote;
            // The value may be a dataItem or a key into CfgScada.DataIts; any other value is
            // turned into a key with ToString, and a missing key throws KeyNotFoundException from
            // the dictionary indexer.
            dataItem dataIt = (value is dataItem) ? value as dataItem : app.DataApp.CfgScada.DataIts[value.ToString()];
            dataApp dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;

            if (dataIt.Category != null && dataIt.Category.Name != null)
            {
                // After this step txt is no longer null, even when the translation is null,
                // because string concatenation treats null as empty.
                txt += dataApp.GetTransl(dataIt.Category.Name);
            }

            // The space is added only if the category branch ran, so an item without a category
            // has no leading space, while a category whose translation is null still produces " "
            // plus the short text.
            if (txt != null)
                txt += " ";

            txt += dataApp.GetTxtDataItShort(dataIt);
            return txt;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Extends the dataItTxtConv label with the category unit in square brackets, for example a
    /// label "X" with unit "kW" gives "X [kW]".
    /// </summary>
    public class dataItDescTxtConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string txt = null;
            applicationRemote app = System.Windows.Application.Current as applicationRemote;
            // The value is resolved to a dataItem in the same way as in dataItTxtConv.
            dataItem dataIt = (value is dataItem) ? value as dataItem : app.DataApp.CfgScada.DataIts[value.ToString()];

            // Delegates to the dataItTxtConv instance registered as an application resource rather
            // than creating a new converter.
            object objTxt = (System.Windows.Application.Current.Resources["DataItTxtConv"] as dataItTxtConv).Convert(dataIt, null, null, null);
            // Appending null still yields an empty string, so txt is never null after this line.
            txt += (objTxt != null) ? objTxt.ToString() : null;

            if (dataIt.Category != null && dataIt.Category.Unit != null)
            {
                txt += " [" + dataIt.Category.Unit + "]";
            }
            return txt;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Takes a data item name and returns its label from dataItTxtConv, or an empty string when the
    /// name is not in CfgScada.DataIts.
    /// </summary>
    public class busItLabelConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string txt = "";

            // A value that is not a string becomes null here, and ContainsKey on a null key throws
            // ArgumentNullException.
            string name = value as string;
            Dictionary<string, dataItem> dataIts = (System.Windows.Application.Current as applicationRemote).DataApp.CfgScada.DataIts;
            if (dataIts.ContainsKey(name))
            {
                object objTxt = (System.Windows.Application.Current.Resources["DataItTxtConv"] as dataItTxtConv)
                    .Convert(dataIts[name], null, null, null);
                txt += (objTxt != null) ? objTxt.ToString() : null;
            }
            return txt;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Formats a live bus value with the number format of its data item category, or shows the
    /// translated "Inactive" text when the value is not valid.
    /// </summary>
    public class busItValueConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string txt = null;

            // Any value that is not a BusItem returns null.
            if (value is MELTELIO.SCADA.Client.Protocol.BusItem)
            {
                var busIt = value as MELTELIO.SCADA.Client.Protocol.BusItem;
                Dictionary<string, dataItem> dataIts = (System.Windows.Application.Current as applicationRemote).DataApp.CfgScada.DataIts;

                // A value counts as valid only when it is strictly below the item's dValUndef
                // threshold; a value equal to or above it is shown as "Inactive", as is a bus item
                // whose name is not configured.
                if (dataIts.ContainsKey(busIt.Name) && busIt.dValue < dataIts[busIt.Name].dValUndef)
                {
                    // With no category the format is null, and double.ToString(null) uses the
                    // general format.
                    string format = dataIts[busIt.Name].Category != null ? dataIts[busIt.Name].Category.Format : null;
                    txt = busIt.dValue.ToString(format);
                }
                else
                    txt = (System.Windows.Application.Current as applicationRemote).DataApp.GetTransl("Inactive");
            }
            return txt;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            throw new System.NotSupportedException();
        }
    }

    /// <summary>
    /// Looks up a data item by name and returns a formatted Span for its category unit, built by
    /// DataApp.GetSpan; it returns null when the item, its category or the unit is missing.
    /// </summary>
    public class busItUnitConv : IValueConverter
    {
        public object Convert(object value, Type type, object parameter, CultureInfo cultureInfo)
        {
            System.Windows.Documents.Span span = null;
            dataApp app = (System.Windows.Application.Current as applicationRemote).DataApp;
            dataItem dataIt;
            // TryGetValue keeps an unknown name from throwing, but a null name does throw
            // ArgumentNullException.
            if (app.CfgScada.DataIts.TryGetValue(value as string, out dataIt) && dataIt.Category != null && dataIt.Category.Unit != null)
            {
                span = app.GetSpan(dataIt.Category.Unit);
            }
            return span;
        }

        public object ConvertBack(object value, Type type, object parameter, CultureInfo cultureInfo)
        {
            throw new System.NotSupportedException();
        }
    }

    /// <summary>
    /// Passes a double through only when it is valid for the data item named in the converter
    /// parameter, and returns null otherwise so the binding shows no value.
    /// </summary>
    public class undefBusItValueConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            double? undefVal = null;
            Dictionary<string, dataItem> dataIts = (System.Windows.Application.Current as applicationRemote).DataApp.CfgScada.DataIts;
            // The parameter must name an item in CfgScada.DataIts and the value must be a boxed
            // double. With dValUndef of 1000, a value of 999.5 is returned and 1000 gives null.
            if (dataIts.ContainsKey(parameter.ToString()) && dataIts[parameter.ToString()].dValUndef > (double)value)// not undefined
            {
                undefVal = (double)value;
            }
            return undefVal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            // Back conversion returns the edited value unchanged, with no threshold check.
            return value;
        }
    }

    /// <summary>
    /// Turns the real and imaginary parts of a phasor into a phase angle in degrees, formatted with
    /// the CatPhi category format, or the translated "Inactive" text when there is no valid
    /// reading.
    /// </summary>
    public class phaseAnglConv : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            double? phase = null;
            dataApp app = (System.Windows.Application.Current as applicationRemote).DataApp;
            // Both inputs must be boxed doubles; any other type, or fewer than two values, leaves
            // the phase null.
            if (values.Length > 1 && values[0] is double && values[1] is double)
            {
                double rArgU1 = (double)values[0];
                double iArgU1 = (double)values[1];

                // A component at or above int.MaxValue is taken as having no valid reading and
                // leaves the phase null. Atan2 takes the imaginary part as y, so (1, 1) gives 45
                // degrees and (1, 0) gives 0.
                if (rArgU1 < int.MaxValue && iArgU1 < int.MaxValue)
                    phase = Math.Atan2(iArgU1, rArgU1) * (180 / Math.PI);
            }

            if (phase == null)
                return app.GetTransl("Inactive");
            // Math.Atan2 returns an angle from -180 to 180 degrees after scaling, so (-1, 0)
            // formats as 180 and (0, -1) as -90.
            return phase.Value.ToString(app.CfgScada.CatPhi.Format);
        }

        public object[] ConvertBack(object values, Type[] targetTypes, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Computes apparent power as the magnitude of the two bound components, for example 3 and 4
    /// give 5, and returns 0 while either binding is still unset.
    /// </summary>
    public class appPowerConv : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            double power = 0;

            // UnsetValue is checked because a multi-binding reports it for a source that has not
            // resolved yet; a non-double value that is set would make the casts below throw.
            if (values.Length > 1 && values[0] != System.Windows.DependencyProperty.UnsetValue && values[1] != System.Windows.DependencyProperty.UnsetValue)
            {
                power = Math.Sqrt(Math.Pow((double)values[0], 2) + Math.Pow((double)values[1], 2));
            }
            return power;
        }

        public object[] ConvertBack(object values, Type[] targetTypes, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Computes the power factor as the first component divided by the magnitude of both, for
    /// example 3 and 4 give 3 / 5 = 0.6; it returns 0 while either binding is unset.
    /// </summary>
    public class cosPhiConv : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            double cosPhi = 0;

            if (values.Length > 1 && values[0] != System.Windows.DependencyProperty.UnsetValue && values[1] != System.Windows.DependencyProperty.UnsetValue)
            {
                cosPhi = (double)values[0] / Math.Sqrt(Math.Pow((double)values[0], 2) + Math.Pow((double)values[1], 2));
            }
            return cosPhi;
        }

        public object[] ConvertBack(object values, Type[] targetTypes, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Translates a raw configuration value into its configured text from CfgScada.OldParaCfgTxts,
    /// keyed by control type, then a parameter key, then the raw value; when no text is found the
    /// raw double itself is returned.
    /// </summary>
    public class cfgTextConv : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            object txt = null;

            // values[0] must be a ControlType and values[1] a double, otherwise the result is
            // null.
            if (values[0] is MELTELIO.SCADA.Commons.Enum.ControlType && values[1] is double)
            {
                var ctrTyp = (MELTELIO.SCADA.Commons.Enum.ControlType)values[0];
                var rawVal = (double)values[1];
                string param = "";

                // A cfgBit parameter reduces the value to one bit. For a cfgBit of underlying
                // value 10, bitNr is 2 and the mask is 4, so a raw value of 6 (binary 110) becomes
                // 1 and a raw value of 3 becomes 0. The cfgBit name becomes the lookup key.
                if (parameter is cfgBit)
                {
                    int bitNr = (int)(cfgBit)parameter % 8; //get only bit 0-7
                    byte mask = (byte)(1 << bitNr);
                    // The double is cast to byte before masking, so only the low eight bits of its
                    // integer part are tested.
                    rawVal = ((byte)rawVal & mask) > 0 ? 1 : 0;
                    param += ((cfgBit)parameter).ToString();
                }

                // A string parameter is used, or appended, as the lookup key; with no parameter
                // the key is the empty string.
                if(parameter is string)
                {
                    param += parameter as string;
                }

                var oldParaCfgTxts = (System.Windows.Application.Current as applicationRemote).DataApp.CfgScada.OldParaCfgTxts;
                // Each nested level is checked with ContainsKey so a missing control type, key or
                // value falls through to the raw value.
                if (oldParaCfgTxts.ContainsKey(ctrTyp) && oldParaCfgTxts[ctrTyp].ContainsKey(param)
                    && oldParaCfgTxts[ctrTyp][param].ContainsKey(rawVal))
                {
                     txt = oldParaCfgTxts[ctrTyp][param][rawVal];
                }
                else
                    txt = rawVal;
            }
            return txt;
        }

        public object[] ConvertBack(object values, Type[] targetTypes, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Shows a byte-sized double as an eight-character binary string, left-padded with zeros, for
    /// example 5 gives "00000101".
    /// </summary>
    public class bitFormatConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            // The value must be a boxed double. Casting it through byte keeps only values from 0
            // to 255 meaningful, so the string never has more than eight digits.
            string bits = System.Convert.ToString((byte)(double)value, 2);
            string pad = "";
            for (int i = 0; i < 8 - bits.Length; i++)
            {
                pad += "0";
            }
            bits = pad + bits;

            // The parameter must be a boxed bool. When it is true the characters are mirrored, so
            // "00000101" becomes "10100000" and bit 0 is shown first.
            if ((bool)parameter)//  bits reversed
            {
                string temp = "";
                for (int i = 0; i < bits.Length; i++)
                {
                    temp += bits[bits.Length - 1 - i];
                }
                bits = temp;
            }
            return bits;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Scales a stored value down by ten for display, for example 250 becomes 25.
    /// </summary>
    public class noiseResConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            return (double)value * 0.1;//Db/10
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Builds the display name of a data log instance from the translated file text or the class
    /// name, then the translated instance name, then the control type text; any value that is not a
    /// dlInstance returns an empty string.
    /// </summary>
    public class dlInstTxtConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string txt = "";

            dataApp dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;
            if (value is dlInstance)
            {
                dlInstance dlInst = value as dlInstance;
                string className = dlInst.Process.ClassName;
                string instName = dlInst.Process.InstanceName;

                var DlFileIts = (System.Windows.Application.Current as applicationRemote).DataApp.CfgScada.DlFileIts;
                var InstNamesTxt = (System.Windows.Application.Current as applicationRemote).DataApp.CfgScada.InstNames;

                // The text comes from CfgScada.DlFileIts, keyed by the process class name and then
                // by the instance's file number; when either key is missing the bare class name is
                // used.
                if (DlFileIts.ContainsKey(className) && DlFileIts[className].ContainsKey(dlInst.bFile))
                {
                    txt += dataApp.GetTransl(DlFileIts[className][dlInst.bFile].pstrTxt);
                }
                else
                    txt += className;

                // Instance names are translated when configured. Otherwise the raw instance name
                // is appended only for the "DATLOG" class, and other classes get nothing after the
                // class text.
                if (InstNamesTxt.ContainsKey(instName))
                    txt += " " + dataApp.GetTransl(InstNamesTxt[instName]);
                else if (className == "DATLOG")
                    txt +=" "+ instName;

                // The control type text comes from the controlTypeTxtConv registered as the
                // "ControlTypeTxtConv" resource, and is appended only when the instance has a
                // control type.
                if (dlInst.bCtrlType != null)
                    txt += " " + (System.Windows.Application.Current.Resources["ControlTypeTxtConv"] as controlTypeTxtConv).Convert(dlInst.bCtrlType.Value, null, null, null).ToString();
            }
            return txt;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Returns the plant type text array configured for a ControlType, or null when that type has
    /// no entry; the value must be a boxed ControlType.
    /// </summary>
    public class typeTxtsConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string[] txts = null;

            var txtsDict = (System.Windows.Application.Current as applicationRemote).DataApp.CfgScada.PlantTypes;
            if (txtsDict.ContainsKey((MELTELIO.SCADA.Commons.Enum.ControlType)value))
            {
                txts = txtsDict[(MELTELIO.SCADA.Commons.Enum.ControlType)value];
            }
            return txts;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Gives the display name of a report selection: the value is a Process, whose InstanceName is
    /// used, or a plain string name. A configured name is translated and any other name is returned
    /// as it is.
    /// </summary>
    public class reportTxtConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string txt = null;

            string name = (value is MELTELIO.SCADA.Client.Protocol.Process) ? (value as MELTELIO.SCADA.Client.Protocol.Process).InstanceName : value as string;

            var InstNamesTxt = (System.Windows.Application.Current as applicationRemote).DataApp.CfgScada.InstNames;
            dataApp dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;
            if (name != null && InstNamesTxt.ContainsKey(name))
            {
                txt += dataApp.GetTransl(InstNamesTxt[name]);
            }
            else
                txt += name;
            return txt;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Turns a P control mode byte into text from TextEnum.TxtsRtuModusP; a mode without an entry
    /// falls back to the enum's ToString, which gives the member name or the bare number.
    /// </summary>
    public class rtuCtrlIfPModeTxtConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string txt = null;
            // The value must be a boxed byte; a boxed int or double fails the unboxing cast.
            var e = (rtuCtrlIfPMode)(byte)value;
            if (!MELTELIO.SCADA.Util.TextEnum.TxtsRtuModusP.TryGetValue(e, out txt))
            {
                txt = e.ToString();
            }
            return txt;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Works the same way as the P mode converter, using the Q mode enum and the TxtsRtuModusQ
    /// table.
    /// </summary>
    public class rtuCtrlIfQModeTxtConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string txt = null;
            var e = (rtuCtrlIfQMode)(byte)value;
            if (!MELTELIO.SCADA.Util.TextEnum.TxtsRtuModusQ.TryGetValue(e, out txt))
            {
                txt = e.ToString();
            }
            return txt;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Decides whether an event matches the search fields, expecting five bound values: status
    /// main, status additional, info main, info additional and the Event. It returns true when
    /// either the status pair or the info pair matches.
    /// </summary>
    public class convSearchHit : IMultiValueConverter
    {
        public object Convert(object[] values, Type type, object parameter, CultureInfo cultureInfo)
        {
            bool isHit = false;
            string statusMain = values[0] as string;
            string statusAdd = values[1] as string;
            string infoMain = values[2] as string;
            string infoAdd = values[3] as string;
            Event evt = values[4] as Event;

            if (evt != null)
            {
                bool statusOk = false;
                // The status pair matches only when the event has both status codes and the main
                // search text equals the main code as a string. The additional text must also
                // match unless it is empty. For example, a search of "3" with an empty additional
                // field matches any event whose StatusMain is 3.
                if (evt.StatusMain != null && evt.StatusAdditional != null)
                {
                    if (!string.IsNullOrEmpty(statusMain) && statusMain == evt.StatusMain.ToString() &&
                    (!string.IsNullOrEmpty(statusAdd) && statusAdd == evt.StatusAdditional.ToString()
                    || string.IsNullOrEmpty(statusAdd)))
                        statusOk = true;
                }
                bool infoOk = false;
                // The info pair follows the same rule as the status pair. An empty main search
                // text never matches, so leaving both main fields empty gives false.
                if (evt.InfoMain != null && evt.InfoAdditional != null)
                {
                    if (!string.IsNullOrEmpty(infoMain) && infoMain == evt.InfoMain.ToString() &&
                    (!string.IsNullOrEmpty(infoAdd) && infoAdd == evt.InfoAdditional.ToString()
                    || string.IsNullOrEmpty(infoAdd)))
                        infoOk = true;
                }
                isHit = statusOk || infoOk;
            }
            return isHit;
        }

        public object[] ConvertBack(object values, Type[] types, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Returns true when the first bound double is at or above the second; both values must be
    /// boxed doubles, otherwise the casts throw.
    /// </summary>
    public class thresholdBoolConv : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            return (double)values[0] >= (double)values[1];
        }

        public object[] ConvertBack(object values, Type[] targetTypes, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Maps the presence of a geographic position to a bool and back.
    /// </summary>
    public class geoPosBoolConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            return (value != null);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            // Back conversion from true creates a new, default GeoPos, and false clears it to
            // null, so turning the option off and on again loses the previous coordinates.
            MELTELIO.SCADA.Remote3.Site.GeoPos geoPos=null;
            if ((bool)value)
                geoPos = new MELTELIO.SCADA.Remote3.Site.GeoPos();
            return geoPos;
        }
    }

    /// <summary>
    /// Looks up a country code in CountryDescription.TxtsCountry and returns its translated name;
    /// an unknown code returns null because TryGetValue sets the text to null when it fails.
    /// </summary>
    public class countryTxtConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string txt = null;
            // The value must be a boxed uint; other numeric types fail the unboxing cast.
            if (value != null && MELTELIO.SCADA.Util.CountryDescription.TxtsCountry.TryGetValue((uint)value, out txt))
            {
                txt = (System.Windows.Application.Current as applicationRemote).DataApp.GetTransl(txt);
            }
            return txt;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }
    /// <summary>
    /// Joins two bound strings into a title with three spaces between them, leaving out any part
    /// whose binding is still unset.
    /// </summary>
    public class titleTxtConv : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string txt = null;

            if (values[0] != System.Windows.DependencyProperty.UnsetValue)
            {
                // When only the first value is set, the result keeps the three trailing spaces.
                txt += (values[0] as string) + "   ";
            }

            if (values[1] != System.Windows.DependencyProperty.UnsetValue)
            {
                txt += values[1] as string;
            }

            return txt;
        }

        public object[] ConvertBack(object values, Type[] targetTypes, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Describes a navigation light setting from two bytes, installed and LED string type. For
    /// example, 1 and 0 give the translated "Installed / Analogue measurement (1 / 0)", and 0 with
    /// any type gives "Inactive (0 / …)".
    /// </summary>
    public class navLightCfgTxtConv : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string txt = null;
            if (values.Length == 2 && values[0] is byte && values[1] is byte)
            {
                var installed = (byte)values[0];
                var ledStrType = (byte)values[1];
                dataApp dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;

                if (installed == 0)
                    txt += dataApp.GetTransl("Inactive");
                else
                {
                    txt += dataApp.GetTransl("Installed");
                    txt += " / ";
                    // An LED string type other than 0 or 1 adds no text after "Installed / ", but
                    // the raw numbers are still appended.
                    switch (ledStrType)
                    {
                        case 0:
                            txt += dataApp.GetTransl("Analogue measurement");
                            break;
                        case 1:
                            txt += dataApp.GetTransl("Digital measurement");
                            break;
                    }
                }
                txt += " (" + installed + " / " + ledStrType + ")";
            }
            return txt;
        }

        public object[] ConvertBack(object values, Type[] targetTypes, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Tells whether the user may edit a parameter, from the bound control type, the UInt16
    /// parameter number and the user level.
    /// </summary>
    public class paramIsEditConv : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            bool isEdit = false;
            if (values.Length == 3 && values[0] is MELTELIO.SCADA.Commons.Enum.ControlType
                && values[1] is UInt16 && values[2] is MELTELIO.SCADA.Commons.Enum.UserLevel)
            {
                var paramData = (System.Windows.Application.Current as applicationRemote).DataApp.CfgScada.ParamCfgsVers;
                ParamCfgsVers paramDataVersion;
                CfgParameter cfgParam;
                // The parameter version set is looked up by control type and the parameter by
                // number; if either is missing, or the table is null, editing stays off.
                if (paramData != null && paramData.TryGetValue((MELTELIO.SCADA.Commons.Enum.ControlType)values[0], out paramDataVersion)
                    && paramDataVersion.CfgsParameter.TryGetValue((UInt16)values[1], out cfgParam)
                    )
                {
                    // The parameter must be writable and its UserLevelWrite must be at or above
                    // the user's level, compared by the enums' underlying values.
                    isEdit = cfgParam.IsWrite && (cfgParam.UserLevelWrite >= (MELTELIO.SCADA.Commons.Enum.UserLevel)values[2]);
                }
            }
            return isEdit;
        }

        public object[] ConvertBack(object values, Type[] targetTypes, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Maps a Presentation value to its translated name; a value with no case in the switch returns
    /// null.
    /// </summary>
    public class paramCfgPresentationTxtConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string txt = null;
            dataApp dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;

            switch ((Presentation)value)
            {
                case Presentation.Decimal:
                    txt = dataApp.GetTransl("Decimal");
                    break;
                case Presentation.Hexadecimal:
                    txt = dataApp.GetTransl("Hexadecimal");
                    break;
                case Presentation.Binary:
                    txt = dataApp.GetTransl("Binary");
                    break;
                case Presentation.Enum:
                    txt = dataApp.GetTransl("Enumerator");
                    break;
                case Presentation.CharCurve:
                    txt = dataApp.GetTransl("Character curve");
                    break;
                case Presentation.MinuteOfDay:
                    txt = dataApp.GetTransl("Minute of day");
                    break;
                case Presentation.MinuteOfWeek:
                    txt = dataApp.GetTransl("Minute of week");
                    break;
                case Presentation.Date:
                    txt = dataApp.GetTransl("Date");
                    break;
            }
            return txt;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Shows a date range as two short dates joined by " - ", using the current culture's short
    /// date pattern; the result is null unless exactly two DateTime values are bound.
    /// </summary>
    public class timePeriodTxtConv : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string txt = null;

            if (values.Length == 2 && values[0] is DateTime && values[1] is DateTime)
            {
                txt += ((DateTime)values[0]).ToShortDateString() + " - " + ((DateTime)values[1]).ToShortDateString();
            }
            return txt;
        }

        public object[] ConvertBack(object values, Type[] targetTypes, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Builds a report title. Data reports get the selection name, "Report per" and the interval
    /// text, using the "ReportTxtConv" and "TxtIntervalConv" resources. Event reports get a status
    /// or information report title.
    /// </summary>
    public class txtReportTitleConv: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string txt = null;
            dataApp dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;

            if (value is reportDataGet)
            {
                var reportData = value as reportDataGet;
                // The null-conditional ToString keeps a null result from the delegated converter
                // from throwing; the missing part becomes empty text.
                txt += (System.Windows.Application.Current.Resources["ReportTxtConv"] as reportTxtConv).Convert(reportData.SelType, null, null, null)?.ToString() +" ";
                txt += dataApp.GetTransl("Report per") + " ";
                txt += (System.Windows.Application.Current.Resources["TxtIntervalConv"] as txtIntervalConv).Convert(reportData.SelInterval, null, null, null)?.ToString();
            }

            if(value is reportEvtGet)
            {
                var type = (value as reportEvtGet).bSelType;
                if(type!=null)
                {
                    // An event type with no case here leaves the title null.
                    switch(type)
                    {
                        case MELTELIO.SCADA.Client.Protocol.evtType.Status:
                            txt += dataApp.GetTransl("Status report");
                            break;
                        case MELTELIO.SCADA.Client.Protocol.evtType.Info:
                            txt += dataApp.GetTransl("Information report");
                            break;
                    }
                }
            }
            return txt;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }



    //log trigger
    public class convSolidColorBrush : IValueConverter
    {
        /// <summary>
        /// Wraps a Color value in a new SolidColorBrush; the value must be a boxed Color.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            return new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Builds a SolidColorBrush from the application's own color type, copying the alpha, red,
    /// green and blue bytes.
    /// </summary>
    public class solidColorBrushConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            var newColor = value as SCADA.Client.Remote3.Data.color;
            return new System.Windows.Media.SolidColorBrush(new System.Windows.Media.Color {
                A = newColor.bAlpha, R = newColor.bRed, G = newColor.bGreen, B = newColor.bBlue });
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Converts between the application's color type and a WPF Color, channel by channel, so a
    /// two-way binding can edit a stored colour.
    /// </summary>
    public class colorConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            var newColor = value as SCADA.Client.Remote3.Data.color;
            return new System.Windows.Media.Color
            {
                A = newColor.bAlpha,
                R = newColor.bRed,
                G = newColor.bGreen,
                B = newColor.bBlue
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            // Back conversion creates a new color object instead of changing the bound one.
            var newColor = (System.Windows.Media.Color)value;
            return new SCADA.Client.Remote3.Data.color
                {
                    bAlpha = newColor.A,
                    bRed = newColor.R,
                    bGreen = newColor.G,
                    bBlue = newColor.B
                };
        }
    }

    /// <summary>
    /// Picks a column header for a chart series. It finds the series' position in objSeries of the
    /// selected trigger log chart and returns the text at the same index in the List&lt;string&gt;
    /// parameter.
    /// </summary>
    public class txtHeaderConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            string txt = null;
            var txts= parameter as System.Collections.Generic.List<string>;
            int index = (System.Windows.Application.Current as applicationRemote).DataApp.MgmtCfgTriggerLog.ChartCfgTrigLogSel.objSeries.IndexOf(value as SCADA.Client.Remote3.ViewModel.series);
            // A series not in the list gives an index of -1 and a null header, as does an index
            // past the end of the text list.
            if (index >= 0 && index < txts.Count)
            {
                txt = txts[index];
            }
            return txt;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Uses the byte value as an index into the object array given as the converter parameter, for
    /// example 1 selects the second entry.
    /// </summary>
    public class verticalAxisConv : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            var param = parameter as object[];
            return param[(byte)value];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Appends the one-based number to a legend title, so a parameter "Axis" with a byte value of 0
    /// gives "Axis (1)".
    /// </summary>
    public class ConvTitleLegend : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            byte val = (byte)value;
            val++;
            return parameter.ToString() + " ("+val.ToString()+")";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }
}
