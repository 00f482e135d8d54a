/*
 * Handles location connections, plant item lists, channel configuration files and reports for the
 * client data context. Connection requests first try to reuse a matching conLoc entry in the first
 * management content and otherwise start the process only when no item with the same id and
 * service type exists. For reports, GetCfgReport turns the configured data pair names into a
 * cfgReport that fixes the position of each name and the positions of derived values.
 * CalculateDataLoggerValues then clears undefined samples and appends the derived values in that
 * same order, so the indices line up. Other helpers format bus values, build WPF spans with
 * superscripts, and compose download and token file paths.
 */
using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.RemoteCom.Service;
using MELTELIO.SCADA.ViewModel;
using ConTcpIp = MELTELIO.SCADA.Client.Remote3.ViewModel.ConTcpIp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;

namespace MELTELIO.SCADA.Client.Remote3.Data
{

    public partial class dataApp : DataContext
    {
        /// <summary>
        /// Returns if the location with the TCP/IP service is available.
        /// </summary>
        /// <param name="processConnect">Process start instance.</param>
        /// <param name="conArgs">Connection arguments.</param>
        /// <returns>True if the location with the service is already available.</returns>
        private bool IsConnectedLocService(ProcessConnect processConnect, conArgs conArgs)
        {
            bool isConnectedLocService = false;
            // Collects every item in the first management content whose iId matches the process;
            // these may be ProcessConnect, Location or conLoc entries.
            var itemContents = MgmtContent[0].ItemsContent.Where((item) => item.iId == processConnect.iId).ToList();
            // If no item has the same id, the result stays false and a new process may start.
            if (itemContents.Count > 0)
            {
                // Only TCP/IP connections compare service types; any other connection kind counts
                // as connected as soon as an item with the same id exists.
                var connectionTcpIp = conArgs.Connection as ConTcpIp;
                if (connectionTcpIp is not null)
                {
                    foreach (var itemContent in itemContents)
                    {
                        // Each alternative is a type test combined with a service type comparison,
                        // because && binds tighter than ||. The first item of any of the three
                        // kinds whose service type equals the requested one ends the search with
                        // true.
                        if (itemContent is ProcessConnect processConnectSel && processConnectSel.Location.Connection?.TypeService == connectionTcpIp.TypeService ||
                            itemContent is Location location && location.Connection?.TypeService == connectionTcpIp.TypeService ||
                            itemContent is conLoc conLoc && conLoc.TcpIpCon.TypeService == connectionTcpIp.TypeService)
                        {
                            isConnectedLocService = true;
                            break;
                        }
                    }
                }
                else
                {
                    // A non-TCP/IP connection is treated as already present whenever an item with
                    // the same id exists, whatever its service.
                    isConnectedLocService = true;
                }
            }
            return isConnectedLocService;
        }

        /// <summary>
        /// Adds asynchronous the process to connect to the location.
        /// </summary>
        /// <param name="processConnect">Process start instance.</param>
        /// <param name="conArgs">Connection arguments.</param>
        /// <returns>Asynchronous task.</returns>
        private async Task AddProcessConnect(ProcessConnect processConnect, conArgs conArgs)
        {
            // The reuse check runs before IsConnectedLocService because that method would also
            // report a matching conLoc as connected and show the error instead of reconnecting it.
            bool isConnectedLocService = false;
            var connectionTcpIp = conArgs.Connection as ConTcpIp;
            if (connectionTcpIp is not null)
            {
                // Looks for an existing conLoc with the same id and TCP/IP service type, so its
                // own connect command can be reused.
                var itemContent = MgmtContent[0].ItemsContent.FirstOrDefault((item) => item is conLoc conLocSel &&
                    conLocSel.TcpIpCon.TypeService == connectionTcpIp.TypeService && conLocSel.iId == processConnect.iId);
                if (itemContent is not null)
                {
                    // The found entry's connect command is executed with the first management
                    // content as argument, and no new process is started.
                    isConnectedLocService = true;
                    (itemContent as conLoc)?.CmdLocCon.Execute(MgmtContent[0]);
                }
            }
            if (!isConnectedLocService)
            {
                // A new process starts only when no item with this id and service exists;
                // otherwise the user gets a translated error dialog.
                if (!IsConnectedLocService(processConnect, conArgs))
                {
                    await processConnect.RunAsync(conArgs);
                }
                else
                {
                    Dialog.Show(GetTransl("Error"), GetTransl("The service of the location has already been added."));
                }
            }
        }

        /// <summary>
        /// Sets the items of wind energy converters of personal configuration.
        /// </summary>
        public void SetItemsWec()
        {
            // The dictionary is rebuilt from scratch on each call and is keyed by location key,
            // then by device key.
            ItemsWec.Clear();
            if (LocsPersonal is not null)
            {
                foreach (var locPair in LocsPersonal)
                {
                    // Each personal location gets an entry even when none of its devices qualify,
                    // so empty inner dictionaries can occur.
                    ItemsWec.Add(locPair.Key, new Dictionary<byte, itemWec>());
                    foreach (var devPair in locPair.Value.Devices)
                    {
                        // Only devices whose control type belongs to the Wec plant group and which
                        // are not flagged as hidden are included.
                        if (Calculator.GetIsCtrlTypeInPlantGroup(devPair.Value.ControlType, PlantGroup.Wec) && !devPair.Value.IsNotDisplayed)
                        {
                            ItemsWec[locPair.Key].Add(devPair.Key, new itemWec(locPair.Key, devPair.Value));
                        }
                    }
                }
            }
            // Raises the change for ItemsWecView so bindings re-read the view after ItemsWec was
            // rebuilt.
            OnPropertyChanged(nameof(ItemsWecView));
        }

        /// <summary>
        /// Reads channel management configuration.
        /// </summary>
        /// <param name="fileStream">Stream with file content.</param>
        public void ReadChannelMgmt(FileStream fileStream)
        {
            // Parses the stream as a dBase table with Xbase format tolerance; each ReadRow call
            // below advances to the next record.
            var dBase = new Commons.File.DBase(Commons.File.DBaseFormatTolerance.Xbase);
            dBase.ReadStream(fileStream);
            // Replaces the whole channel configuration, so keys from an earlier read do not
            // survive.
            ChannelMgmt = new channelMgmt();
            double? version = default;
            while (dBase.ReadRow())
            {
                // The version is taken from the VERS column of the first row only; VERS values in
                // later rows are ignored.
                if (version is null)
                {
                    version = (double)dBase.GetData("VERS", false);
                    ChannelMgmt.Version = CommunicationProtocol.ToVersion((double)version);
                }
                // Name and unit are trimmed because dBase character fields are padded with spaces
                // to their fixed width.
                var channelCfg = new channelCfg()
                {
                    Name = (dBase.GetData("NAME", false) as string).Trim(),
                    Unit = (dBase.GetData("UNIT", false) as string).Trim(),
                    IsSigned = (bool)dBase.GetData("SIGNED", false),
                    Scale = (double)dBase.GetData("SCALE", false),
                    Offset = (double)dBase.GetData("OFFSET", false)
                };
                // Only versions strictly greater than 1.10 carry the PGROUP and T columns; at 1.10
                // or below, GroupPlant and TypesPlant keep their defaults.
                if (ChannelMgmt.Version > new Version(1, 10))
                {
                    // Numeric columns come back as long and are narrowed to byte for the plant
                    // group.
                    channelCfg.GroupPlant = (byte)(long)dBase.GetData("PGROUP", false);
                    var cntColumnsTypePlant = GetMaxCntColumnsTypePlant(ChannelMgmt.Version);
                    // Columns T1 to Tn set bits 1 to n, so bit 0 is never set by this loop.
                    // Example: T1 and T3 true give bits 2 and 8, that is 10 if no other bit was
                    // set.
                    for (var t = 1; t < cntColumnsTypePlant + 1; t++)
                    {
                        if ((bool)dBase.GetData("T" + t, false))
                        {
                            channelCfg.TypesPlant |= 1u << t;
                        }
                    }
                }
                // The KEY column is narrowed to ushort; a later row with the same key overwrites
                // the earlier configuration.
                ChannelMgmt.ChannelCfgs[(ushort)(long)dBase.GetData("KEY", false)] = channelCfg;
            }
        }

        /// <summary>
        /// Returns how many T columns a channel file of the given version has: below 1.25 it is 15,
        /// below 1.30 it is 30, otherwise 31. Example: version 1.27 gives 30, so T1 to T30 are
        /// read.
        /// </summary>
        private int GetMaxCntColumnsTypePlant(Version version)
        {
            if (version < new Version(1, 25))
            {
                return 15;
            }
            else if (version < new Version(1, 30))
            {
                return 30;
            }
            else
            {
                return 31;
            }
        }

        /// <summary>
        /// Returns bus value as string with limitation.
        /// </summary>
        /// <param name="busItem">Bus item instance.</param>
        /// <returns>Bus value as string.</returns>
        public string GetTxtBusValue(Client.Protocol.BusItem busItem)
        {
            string txtBusValue = null;
            // Names unknown to DataIts are formatted with N2 without any undefined check, using
            // the current culture, e.g. 1234.5 becomes "1,234.50" in en-US.
            if (CfgScada.DataIts.TryGetValue(busItem.Name, out var dataItem))
            {
                // Values at or above the data item's dValUndef count as undefined. Example: with
                // dValUndef 1000, a value of 999.5 is formatted and 1000 shows the translated "Not
                // avail." text.
                if (busItem.dValue < dataItem.dValUndef)
                {
                    // The category format takes precedence; N2 is the fallback when the item has
                    // no category or the category has no format.
                    if (dataItem.Category?.Format is not null)
                        txtBusValue = busItem.dValue.ToString(dataItem.Category.Format);
                    else
                        txtBusValue = busItem.dValue.ToString("N2");
                }
                else
                {
                    txtBusValue = GetTransl("Not avail.");
                }
            }
            else
            {
                txtBusValue = busItem.dValue.ToString("N2");
            }
            return txtBusValue;
        }

        /// <summary>
        /// Returns bus value as nullable with limitation.
        /// </summary>
        /// <param name="busItem">Bus item instance.</param>
        /// <returns>Bus value, otherwise null.</returns>
        public double? GetBusValue(Client.Protocol.BusItem busItem)
        {
            // Uses the same undefined rule as GetTxtBusValue but returns null instead of text;
            // values of names unknown to DataIts are returned unchanged.
            double? busValue = busItem.dValue;
            if (CfgScada.DataIts.TryGetValue(busItem.Name, out var dataItem) && busItem.dValue >= dataItem.dValUndef)
            {
                busValue = null;
            }
            return busValue;
        }

        /// <summary>
        /// Returns the span with superscripts for integer text pieces created by spliting text given.
        /// </summary>
        /// <param name="text">Text with integer text pieces.</param>
        /// <returns>Span with superscripts for integer text pieces.</returns>
        public Span GetSpan(string text)
        {
            Span span = new();
            // Splits on both brackets and drops empty pieces. Example: "m[2]" gives "m" and "2",
            // and "[1][2]" gives "1" and "2" with nothing between them.
            string[] textPieces = text.Split(new char[] { '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string textPiece in textPieces)
            {
                // Any piece that parses as an integer becomes superscript, even outside brackets,
                // so plain "2" is raised while "m2" stays one normal run. int.TryParse also
                // accepts surrounding spaces and a sign.
                if (int.TryParse(textPiece, out int integer))
                {
                    var runSuperscript = new Run(textPiece)
                    {
                        BaselineAlignment = BaselineAlignment.Superscript
                    };
                    // The reduced size is set as a local value from the run's current FontSize, so
                    // the run no longer inherits a different font size from its parent.
                    runSuperscript.FontSize = runSuperscript.FontSize * 0.7;
                    span.Inlines.Add(runSuperscript);
                }
                else
                {
                    // Adding a string creates a normal Run for the non-numeric piece.
                    span.Inlines.Add(textPiece);
                }
            }
            return span;
        }

        /// <summary>
        /// Returns the unit as span enclosed by '[', ']' and with a leading empty run.
        /// </summary>
        /// <param name="text">Text to create the span with.</param>
        /// <returns>Unit as span.</returns>
        public Span GetSpanUnit(string text)
        {
            // Example: "m[2]" yields " [", then "m" with a superscript "2", then "]", so the unit
            // sits one space after the preceding text.
            return new()
            {
                Inlines =
                {
                    new Run(" ["),
                    GetSpan(text),
                    new Run("]")
                }
            };
        }

        /// <summary>
        /// Gets configuration of the report.
        /// </summary>
        /// <param name="processInstanceName">Process instance name.</param>
        /// <param name="interval">Interval.</param>
        /// <param name="versionBus">Bus version.</param>
        /// <returns>Configuration of the report.</returns>
        public cfgReport GetCfgReport(string processInstanceName, Interval? interval, Version versionBus)
        {
            List<string> datPairNames = null;
            // The == true comparison turns a missing CfgDataLog into false. If any lookup fails,
            // datPairNames stays null and the overload below returns an empty configuration.
            if (CfgScada.CfgDataLog?.DataLogConstraints.TryGetValue(processInstanceName, out var dataLogConstraint) == true &&
                dataLogConstraint.DatPairNames.TryGetValue(interval.Value, out datPairNames))
            {
                // Builds a new list so the constraint's own list is not changed. It keeps only
                // names known to DataIts whose minimum bus version is unset or at most versionBus.
                datPairNames = new(datPairNames.Where(datPairName => CfgScada.DataIts.ContainsKey(datPairName) &&
                (CfgScada.DataIts[datPairName].VersionBusMin == null || CfgScada.DataIts[datPairName].VersionBusMin <= versionBus)));
            }
            return GetCfgReport(datPairNames, interval);
        }

        /// <summary>
        /// Gets configuration of the report.
        /// </summary>
        /// <param name="datPairNames">Data pair names corresponding to it with the specified interval.</param>
        /// <param name="interval">Interval.</param>
        /// <returns>Configuration of the report.</returns>
        public cfgReport GetCfgReport(List<string> datPairNames, Interval? interval)
        {
            // Every name given here must exist in DataIts; the overload above filters its list to
            // such names.
            cfgReport cfgReport = new();
            if (datPairNames is not null)
            {
                foreach (var datPairName in datPairNames)
                {
                    // Grouping by category of data item.
                    var category = CfgScada.DataIts[datPairName].Category;
                    // Names are grouped by the data item's category, keeping input order within
                    // each category.
                    if (!cfgReport.DatPairNames.TryGetValue(category, out var datPairNamesCat))
                    {
                        datPairNamesCat = new List<string>();
                        cfgReport.DatPairNames[category] = datPairNamesCat;
                    }
                    datPairNamesCat.Add(datPairName);
                }
                // The flattened list defines the position of each name. The sample and signal
                // lists passed to CalculateDataLoggerValues must be in this same order.
                var datPairNamesOrd = cfgReport.DatPairNames.Values.SelectMany(v => v).ToList();
                // Energy counter indices are set only for Day and Month; for other intervals they
                // stay null and CalculateEnergyDiff skips them. If several matching names occur,
                // the last one in order wins.
                if (interval.Value == Interval.Day || interval.Value == Interval.Month)
                {
                    for (var i = 0; i < datPairNamesOrd.Count; i++)
                    {
                        switch (datPairNamesOrd[i])
                        {
                            case nameof(mrmSig.arwAbW):
                            case nameof(mrmSig.arsoW):
                            case nameof(mrmSig.arawW):
                            case "arucAbWpr":
                            case "aruwAbWpr":
                            case "aruiAbWpr":
                            case "aruuAbW":
                                cfgReport.IdxEnergyProdAbs = i;
                                break;
                            case "arucAbWcm":
                            case "aruwAbWcm":
                            case "aruiAbWcm":
                                cfgReport.IdxEnergyConsAbs = i;
                                break;
                        }
                    }
                }
                // Records the positions of source values needed for derived columns; as above, a
                // later duplicate match overwrites an earlier index.
                for (var i = 0; i < datPairNamesOrd.Count; i++)
                {
                    switch(datPairNamesOrd[i])
                    {
                        case nameof(mrmSig.mrwAbGoPos):
                            cfgReport.IdxPositionYaw = i;
                            break;
                        case nameof(mrmSig.arwAbWorkH):
                        case "arbcAbWrkh":
                            cfgReport.IdxOpHours = i;
                            break;
                        case "arbcAbWrkm":
                        case "arwAbWrkM":
                            cfgReport.IdxOpMinutes = i;
                            break;
                        case "mrmSmpPx1":
                            cfgReport.IdxWindDir1AvgX = i;
                            break;
                        case "mrmSmpPy1":
                            cfgReport.IdxWindDir1AvgY = i;
                            break;
                        case "mrmSmpPx2":
                            cfgReport.IdxWindDir2AvgX = i;
                            break;
                        case "mrmSmpPy2":
                            cfgReport.IdxWindDir2AvgY = i;
                            break;
                        case nameof(mrmSig.mrmSmpPx5):
                            cfgReport.IdxWindDir5AvgX = i;
                            break;
                        case nameof(mrmSig.mrmSmpPy5):
                            cfgReport.IdxWindDir5AvgY = i;
                            break;
                    }
                }
                // Derived values are numbered after all real names in a fixed order: total hours,
                // nacelle position, then wind directions 1, 2 and 5, each only when all its
                // sources exist. Example: 10 names including hours, minutes and yaw but no wind
                // pairs give IdxOpTotal 10 and IdxPosNacelle 11.
                int idxAdded = datPairNamesOrd.Count;
                if (cfgReport.IdxOpHours.HasValue && cfgReport.IdxOpMinutes.HasValue)
                {
                    cfgReport.IdxOpTotal = idxAdded;
                    idxAdded++;
                }
                if (cfgReport.IdxPositionYaw.HasValue)
                {
                    cfgReport.IdxPosNacelle = idxAdded;
                    idxAdded++;
                }
                if (cfgReport.IdxWindDir1AvgX.HasValue && cfgReport.IdxWindDir1AvgY.HasValue)
                {
                    cfgReport.IdxWindDir1Avg = idxAdded;
                    idxAdded++;
                }
                if (cfgReport.IdxWindDir2AvgX.HasValue && cfgReport.IdxWindDir2AvgY.HasValue)
                {
                    cfgReport.IdxWindDir2Avg = idxAdded;
                    idxAdded++;
                }
                if (cfgReport.IdxWindDir5AvgX.HasValue && cfgReport.IdxWindDir5AvgY.HasValue)
                {
                    cfgReport.IdxWindDir5Avg = idxAdded;
                    idxAdded++;
                }
            }
            return cfgReport;
        }

        /// <summary>
        /// Calculates additional data logger values like operating hours in total and position of the nacelle using existing ones.
        /// </summary>
        /// <param name="cfgReport">Configuration of the report.</param>
        /// <param name="dataLogSamples">Samples to inspect.</param>
        public void CalculateDataLoggerValues(cfgReport cfgReport, List<DataLogSample> dataLogSamples)
        {
            // Samples are matched to names by position, so the list must have at least as many
            // entries as there are names.
            var datPairNames = cfgReport.DatPairNames.Values.SelectMany(v => v).ToList();
            for (int i = 0; i < datPairNames.Count; i++)
            {
                // Values at or above dValUndef are cleared first, so the derived values below see
                // null instead of an undefined marker.
                if (dataLogSamples[i].Value is not null &&
                    dataLogSamples[i].Value >= CfgScada.DataIts[datPairNames[i]].dValUndef)
                {
                    dataLogSamples[i].Value = null;
                }
            }
            if (cfgReport is not null)
            {
                if (cfgReport.IdxOpTotal != null)
                {
                    // A sample is appended even when a source is null, leaving its Value empty, so
                    // the next derived value still lands on the index GetCfgReport assigned.
                    var dataLogSample = new DataLogSample();
                    if (dataLogSamples[cfgReport.IdxOpHours.Value].Value is not null &&
                        dataLogSamples[cfgReport.IdxOpMinutes.Value].Value is not null)
                    {
                        dataLogSample.Value = GetOpHoursDec(dataLogSamples[cfgReport.IdxOpHours.Value].Value.Value,
                            dataLogSamples[cfgReport.IdxOpMinutes.Value].Value.Value);
                    }
                    dataLogSamples.Add(dataLogSample);
                }
                if (cfgReport.IdxPosNacelle != null)
                {
                    var dataLogSample = new DataLogSample();
                    if (dataLogSamples[cfgReport.IdxPositionYaw.Value].Value is not null)
                    {
                        // The value is passed through the application resource "ConvPosNacelle"
                        // with only the value argument, and the result is read as a nullable
                        // double.
                        dataLogSample.Value = (double?)((convPosNacelle)Application.Current.Resources["ConvPosNacelle"]).
                            Convert(dataLogSamples[cfgReport.IdxPositionYaw.Value].Value, null, null, null);
                    }
                    dataLogSamples.Add(dataLogSample);
                }
                if (cfgReport.IdxWindDir1Avg != null)
                {
                    var dataLogSample = new DataLogSample();
                    // Both components must be present; GetWindDir can still return null when
                    // either one is too large.
                    if (dataLogSamples[cfgReport.IdxWindDir1AvgX.Value].Value is not null &&
                        dataLogSamples[cfgReport.IdxWindDir1AvgY.Value].Value is not null)
                    {
                        dataLogSample.Value = GetWindDir(dataLogSamples[cfgReport.IdxWindDir1AvgX.Value].Value.Value,
                            dataLogSamples[cfgReport.IdxWindDir1AvgY.Value].Value.Value);
                    }
                    dataLogSamples.Add(dataLogSample);
                }
                if (cfgReport.IdxWindDir2Avg != null)
                {
                    var dataLogSample = new DataLogSample();
                    if (dataLogSamples[cfgReport.IdxWindDir2AvgX.Value].Value is not null &&
                        dataLogSamples[cfgReport.IdxWindDir2AvgY.Value].Value is not null)
                    {
                        dataLogSample.Value = GetWindDir(dataLogSamples[cfgReport.IdxWindDir2AvgX.Value].Value.Value,
                            dataLogSamples[cfgReport.IdxWindDir2AvgY.Value].Value.Value);
                    }
                    dataLogSamples.Add(dataLogSample);
                }
                if (cfgReport.IdxWindDir5Avg != null)
                {
                    var dataLogSample = new DataLogSample();
                    if (dataLogSamples[cfgReport.IdxWindDir5AvgX.Value].Value is not null &&
                        dataLogSamples[cfgReport.IdxWindDir5AvgY.Value].Value is not null)
                    {
                        dataLogSample.Value = GetWindDir(dataLogSamples[cfgReport.IdxWindDir5AvgX.Value].Value.Value,
                            dataLogSamples[cfgReport.IdxWindDir5AvgY.Value].Value.Value);
                    }
                    dataLogSamples.Add(dataLogSample);
                }
            }
        }

        /// <summary>
        /// Calculates additional data logger values like operating hours in total and position of the nacelle using existing ones.
        /// </summary>
        /// <param name="cfgReport">Configuration of the report.</param>
        /// <param name="signals">Signals to inspect.</param>
        public void CalculateDataLoggerValues(cfgReport cfgReport, List<RemoteCom.Dto.Signal> signals)
        {
            // Same steps as the sample overload, applied to Signal DTOs whose Value is cast to
            // double for comparisons and calculations. The appended signals must follow the same
            // order as the indices.
            var datPairNames = cfgReport.DatPairNames.Values.SelectMany(item => item).ToList();
            for (int i = 0; i < datPairNames.Count; i++)
            {
                if (signals[i].Value is not null && (double)signals[i].Value >= CfgScada.DataIts[datPairNames[i]].dValUndef)
                {
                    signals[i].Value = null;
                }
            }
            if (cfgReport != null)
            {
                if (cfgReport.IdxOpTotal != null)
                {
                    RemoteCom.Dto.Signal signal = new();
                    if (signals[cfgReport.IdxOpHours.Value].Value is not null && signals[cfgReport.IdxOpMinutes.Value].Value is not null)
                    {
                        signal.Value = GetOpHoursDec((double)signals[cfgReport.IdxOpHours.Value].Value, (double)signals[cfgReport.IdxOpMinutes.Value].Value);
                    }
                    // Appended with a null Value when a source is missing, to keep later derived
                    // indices aligned.
                    signals.Add(signal);
                }
                if (cfgReport.IdxPosNacelle != null)
                {
                    RemoteCom.Dto.Signal signal = new();
                    if (signals[cfgReport.IdxPositionYaw.Value].Value is not null)
                    {
                        // Converted through the same "ConvPosNacelle" resource as in the sample
                        // overload.
                        signal.Value = (double?)((convPosNacelle)Application.Current.Resources["ConvPosNacelle"]).
                            Convert(signals[cfgReport.IdxPositionYaw.Value].Value, null, null, null);
                    }
                    signals.Add(signal);
                }
                if (cfgReport.IdxWindDir1Avg != null)
                {
                    RemoteCom.Dto.Signal signal = new();
                    // Wind direction 1 is derived from its averaged X and Y components when both
                    // are present.
                    if (signals[cfgReport.IdxWindDir1AvgX.Value].Value is not null &&
                        signals[cfgReport.IdxWindDir1AvgY.Value].Value is not null)
                    {
                        signal.Value = GetWindDir((double)signals[cfgReport.IdxWindDir1AvgX.Value].Value,
                            (double)signals[cfgReport.IdxWindDir1AvgY.Value].Value);
                    }
                    signals.Add(signal);
                }
                if (cfgReport.IdxWindDir2Avg != null)
                {
                    RemoteCom.Dto.Signal signal = new();
                    // Wind direction 2 follows the same rule as direction 1.
                    if (signals[cfgReport.IdxWindDir2AvgX.Value].Value is not null &&
                        signals[cfgReport.IdxWindDir2AvgY.Value].Value is not null)
                    {
                        signal.Value = GetWindDir((double)signals[cfgReport.IdxWindDir2AvgX.Value].Value,
                            (double)signals[cfgReport.IdxWindDir2AvgY.Value].Value);
                    }
                    signals.Add(signal);
                }
                if (cfgReport.IdxWindDir5Avg != null)
                {
                    RemoteCom.Dto.Signal signal = new();
                    // Wind direction 5 follows the same rule as direction 1.
                    if (signals[cfgReport.IdxWindDir5AvgX.Value].Value is not null &&
                        signals[cfgReport.IdxWindDir5AvgY.Value].Value is not null)
                    {
                        signal.Value = GetWindDir((double)signals[cfgReport.IdxWindDir5AvgX.Value].Value,
                            (double)signals[cfgReport.IdxWindDir5AvgY.Value].Value);
                    }
                    signals.Add(signal);
                }
            }
        }

        /// <summary>
        /// Calculates the differenece between the old and new aggregation counters.
        /// </summary>
        /// <param name="cfgReport">Configuration of the report.</param>
        /// <param name="aggregation">Aggregated values.</param>
        /// <param name="aggregationNew">Aggregated values of the recent readout.</param>
        public void CalculateEnergyDiff(cfgReport cfgReport, Aggregation aggregation, Aggregation aggregationNew)
        {
            if (cfgReport != null)
            {
                // The production difference is computed only when both aggregations have an error
                // count below 100; otherwise EnergyDiffProd keeps its previous value.
                if (cfgReport.IdxEnergyProdAbs is not null &&
                    aggregation.AggregationM.CntError < 100 &&
                    aggregationNew.AggregationM.CntError < 100)
                {
                    // Stored value minus newly read value at the production counter's index.
                    // Example: 1500 stored and 1200 new give EnergyDiffProd 300.
                    aggregation.EnergyDiffProd = (double)aggregation.AggregationM.Signals[(int)cfgReport.IdxEnergyProdAbs].Value - 
                        (double)aggregationNew.AggregationM.Signals[(int)cfgReport.IdxEnergyProdAbs].Value;
                }
                // Unlike production, the consumption difference has no error count check and only
                // needs the index to be set.
                if (cfgReport.IdxEnergyConsAbs is not null)
                { 
                    aggregation.EnergyDiffCons = (double)aggregation.AggregationM.Signals[(int)cfgReport.IdxEnergyConsAbs].Value -
                        (double)aggregationNew.AggregationM.Signals[(int)cfgReport.IdxEnergyConsAbs].Value;
                }
            }
        }

        /// <summary>
        /// Returns the operating hours value of the total using given ones as decimal.
        /// </summary>
        /// <param name="opHours">Operating hours.</param>
        /// <param name="opMinutes">Operating minutes.</param>
        /// <returns>Operating hours value of the total as decimal.</returns>
        public double GetOpHoursDec(double opHours, double opMinutes)
        {
            // The factor is 1/60, turning minutes into fractional hours. Example: 1234 hours and
            // 30 minutes give 1234.5.
            return opHours + (opMinutes * 0.01666666666666666667);
        }

        /// <summary>
        /// Returns the angle in degrees of the wind direction corrected according the quadrant using values of X and Y.
        /// </summary>
        /// <param name="windDirX">Wind direction X.</param>
        /// <param name="windDirY">Wind direction Y.</param>
        /// <returns>Angle in degrees of the wind direction corrected according the quadrant.</returns>
        public double? GetWindDir(double windDirX, double windDirY)
        {
            double? windDir = default;
            // Either component at 32767 or above yields null.
            if (windDirX < 32767 && windDirY < 32767)
            {
                // 57.2957... is 180/π, so the arctangent of Y/X is turned into degrees in the
                // range -90 to 90.
                windDir = Math.Atan(windDirY / windDirX) * 57.29577951308232;
                // Quadrant correction: X ≥ 0 and Y ≥ 0 stays in 0 to 90; X ≥ 0 and Y < 0 adds 360
                // for 270 to 360; X < 0 adds 180 for 90 to 270. Example: X=-1, Y=1 gives
                // -45+180=135, and X=1, Y=-1 gives 315. With X=0 and Y>0 the result is 90, while
                // X=0 and Y=0 yields NaN.
                if (windDirX >= 0)
                {
                    windDir += windDirY >= 0 ? 0 : 360;
                }
                else
                {
                    windDir += 180;
                }
            }
            return windDir;
        }

        /// <summary>
        /// Returns the angle in degrees of the average of wind direction corrected according the quadrant using data log sample values.
        /// </summary>
        /// <param name="reportDataItsGroup">Group of report data items in accordance with interval.</param>
        /// <param name="idxWindDirAvgX">Index of X position value for calculation of the average.</param>
        /// <param name="idxWindDirAvgY">Index of Y position value for calculation of the average.</param>
        /// <returns>Angle in degrees of the average of wind direction corrected according the quadrant.</returns>
        public double? GetWindDirAvg(IEnumerable<reportDataItem> reportDataItsGroup, int idxWindDirAvgX, int idxWindDirAvgY)
        {
            double? windDir = default;
            // Average over nullable values skips null samples and returns null only when the group
            // is empty or every value is null.
            var windDirAvgX = reportDataItsGroup.Average((value) => value.objDataLog.dataLogSamples[idxWindDirAvgX].Value);
            var windDirAvgY = reportDataItsGroup.Average((value) => value.objDataLog.dataLogSamples[idxWindDirAvgY].Value);
            // The angle comes from the averaged X/Y pair rather than from averaging the per-sample
            // angles.
            if (windDirAvgX is not null && windDirAvgY is not null)
            {
                windDir = GetWindDir((double)windDirAvgX, (double)windDirAvgY);
            }
            return windDir;
        }

        /// <summary>
        /// Returns the short text describing data item sufficient for clear readability within the report.
        /// </summary>
        /// <param name="dataItem">Data item to describe.</param>
        /// <returns>Short text describing data item sufficient for clear readability within the report.</returns>
        public string GetTxtDataItShort(dataItem dataItem)
        {
            string txtDataItShort = null;
            // Each object name is translated and joined with single spaces; with no names the text
            // stays null.
            foreach (var objName in dataItem.objNames)
            {
                if (txtDataItShort != null)
                {
                    txtDataItShort += " ";
                }
                txtDataItShort += GetTransl(objName);
            }
            string txtAggregate = null;
            if (dataItem.eAggregate is not null)
            {
                // Min and Max add their translated, lowercased labels and Average adds "Ø"; any
                // other aggregate adds nothing.
                switch (dataItem.eAggregate)
                {
                    case dataItem.aggregate.Min:
                        txtAggregate += GetTransl("Min.").ToLower();
                        break;
                    case dataItem.aggregate.Average:
                        txtAggregate += "Ø";
                        break;
                    case dataItem.aggregate.Max:
                        txtAggregate += GetTransl("Max.").ToLower();
                        break;
                }
            }
            // Example: names "Wind" and "Speed" with Average give their translations followed by "
            // Ø".
            if (txtAggregate != null)
            {
                if (txtDataItShort != null)
                {
                    txtDataItShort += " ";
                }
                txtDataItShort += txtAggregate;
            }
            return txtDataItShort;
        }

        /// <summary>
        /// Gets download directory path of the location.
        /// </summary>
        /// <param name="idLocation">Identifier of the location.</param>
        /// <returns>Download directory path of the location.</returns>
        public string GetDownloadPathLocation(int idLocation)
        {
            // The id is padded to at least four digits: 7 gives "Loc_0007" after the separator,
            // while 12345 is printed in full.
            return $"{Path.DirectorySeparatorChar}Loc_{idLocation:0000}";
        }

        /// <summary>
        /// Gets absolute path of the file with the token for persistence.
        /// </summary>
        /// <param name="idLocation">Identifier of the location.</param>
        /// <returns>Absolute path of the file with the token for persistence.</returns>
        public string GetFilePathTokenPersistence(int idLocation)
        {
            // Reads the application-wide DataApp rather than this instance. The result is local
            // app directory, then the login user name, then "<id>.tok", e.g. "<dir>\<user>\42.tok"
            // on Windows.
            dataApp dataApp = ((applicationRemote)Application.Current).DataApp;
            return $"{dataApp.PathDirectoryLocalApp}{Path.DirectorySeparatorChar}{dataApp.Login.UserName}{Path.DirectorySeparatorChar}{idLocation}.tok";
        }

        /// <summary>
        /// Gets download path of the date dependent on the interval.
        /// </summary>
        /// <param name="interval">Interval.</param>
        /// <param name="dateTime">Date time.</param>
        /// <returns>Download path of the date dependent on the interval.</returns>
        public string GetDownloadPathDate(Interval interval, DateTime dateTime)
        {
            string downloadPathDate = null;
            // Day gives a four-digit year folder plus a two-digit month folder, and Year gives
            // only the year folder. Month and any other interval return null.
            switch (interval)
            {
                case Interval.Day:
                    downloadPathDate += $"{Path.DirectorySeparatorChar}{dateTime.Year:0000}{Path.DirectorySeparatorChar}{dateTime.Month:00}";
                    break;
                case Interval.Year:
                    downloadPathDate += $"{Path.DirectorySeparatorChar}{dateTime.Year:0000}";
                    break;
            }
            return downloadPathDate;
        }

        /// <summary>
        /// Converts channel value to display value.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <param name="isSigned">True if signed.</param>
        /// <param name="scale">Scale.</param>
        /// <param name="offset">Offset.</param>
        /// <returns>Converted value.</returns>
        public double CalcChannelVal(double value, bool isSigned, double scale, double offset)
        {
            // In signed mode the value is first truncated to a short, so 12.7 becomes 12. Scaling
            // is applied before the offset: value 100, scale 0.1 and offset -5 give 5.
            value = isSigned ? (short)value : value;
            value *= scale;
            value += offset;
            return value;
        }
        /// <summary>
        /// Applies the sign, scale and offset of a channel configuration as read by
        /// ReadChannelMgmt.
        /// </summary>
        public double CalcChannelVal(double value, channelCfg channelCfg)
        {
            return CalcChannelVal(value, channelCfg.IsSigned, channelCfg.Scale, channelCfg.Offset);
        }
    }
}
