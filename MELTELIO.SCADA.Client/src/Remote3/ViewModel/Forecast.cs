using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.ClientEssp;
using MELTELIO.SCADA.ClientEssp.ServiceForecastProvider;
using MELTELIO.SCADA.ClientEssp.ServiceSiam;
using MELTELIO.SCADA.Remote3.Site;
using MELTELIO.SCADA.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Telerik.Windows.Controls.ChartView;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// Selection of the forecast view: a location and one of its plants. With IsSetSelectedWec
    /// the selection follows the wind energy converter selected in the tree. A selected plant's
    /// forecast is read from the forecast provider and shown through <see cref="Mappings"/>.
    /// </summary>
    public class Forecast : Notify
    {
        private uint? idLocationSel;
        private byte? idPlantSel;
        private bool isSetSelectedWec;
        private Dictionary<string, Mapping> mappings;

        public Forecast(Dictionary<uint, Site> locations)
        {
            Locations = locations ?? new Dictionary<uint, Site>();
            isSetSelectedWec = true;
        }

        public Dictionary<uint, Site> Locations { get; }

        public bool IsSetSelectedWec
        {
            get { return isSetSelectedWec; }
            set { isSetSelectedWec = value; OnPropertyChanged(nameof(IsSetSelectedWec)); }
        }

        /// <summary>
        /// A new location drops the plant selection of the previous one.
        /// </summary>
        public uint? IdLocationSel
        {
            get { return idLocationSel; }
            set
            {
                if (idLocationSel != value)
                {
                    idLocationSel = value;
                    IdPlantSel = null;
                    OnPropertyChanged(nameof(IdLocationSel));
                }
            }
        }

        public byte? IdPlantSel
        {
            get { return idPlantSel; }
            set { idPlantSel = value; OnPropertyChanged(nameof(IdPlantSel)); ReadForecastAsync(); }
        }

        /// <summary>
        /// The chart's series of the selected plant's forecast, one per forecast collection and
        /// key; null while there is none.
        /// </summary>
        public Dictionary<string, Mapping> Mappings
        {
            get { return mappings; }
            private set { mappings = value; OnPropertyChanged(nameof(Mappings)); }
        }

        /// <summary>
        /// Reads the forecast of the selected plant from the forecast provider (address from the
        /// setting EndpointAddressForecastProvider1) with the app token of the signed-in SIAM
        /// session. A reply for a selection that has changed meanwhile is dropped.
        /// </summary>
        private async void ReadForecastAsync()
        {
            Mappings = null;
            if (!idLocationSel.HasValue || !idPlantSel.HasValue)
            {
                return;
            }
            var plant = new Plant { ScadaNumber = idLocationSel.Value, PlantNumber = idPlantSel.Value };
            dataApp dataApp = (Application.Current as applicationRemote).DataApp;
            ForecastProviderClient client = null;
            try
            {
                GetAppTokenResult1 token = await dataApp.MgmtSIAM.GetAppTokenAsync(AppSystem.ForecastProvider);
                if (token.Status != TokenStatus.NoError)
                {
                    throw new Exception($"{dataApp.GetTransl("Reading of token from IDP failed.")} {token.Status}");
                }
                client = new ForecastProviderClient(ForecastProviderClient.EndpointConfiguration.NetTcpBinding_IForecastProvider,
                    SessionBase<ForecastProviderClient, IForecastProvider>.GetEndpointAdressesFromAppSettings("EndpointAddressForecastProvider", 1).FirstOrDefault());
                ClientEssp.ServiceForecastProvider.Forecast forecast = await client.GetForecastByPlantAsync(plant, token.SignedTokenData);
                if (idLocationSel == plant.ScadaNumber && idPlantSel == plant.PlantNumber)
                {
                    Mappings = GetMappings(forecast);
                }
            }
            catch (Exception ex)
            {
                dataApp.ShowError("Reading of the forecast failed.", ex.Message);
            }
            finally
            {
                client?.Abort();
            }
        }

        /// <summary>
        /// One line series over time per forecast collection and key (e.g. "Power 100"); the
        /// series of one collection share a vertical axis.
        /// </summary>
        private static Dictionary<string, Mapping> GetMappings(ClientEssp.ServiceForecastProvider.Forecast forecast)
        {
            var points = (forecast?.ForecastEvents ?? new List<ForecastEvent>())
                .Where(forecastEvent => forecastEvent.ForecastCollections != null)
                .SelectMany(forecastEvent => forecastEvent.ForecastCollections.SelectMany(collection => collection.Value.Select(value =>
                    (Collection: collection.Key, Key: $"{collection.Key} {value.Key}", Point: new KeyValuePair<DateTime, float>(forecastEvent.Timestamp, value.Value.Value)))));
            var axes = new Dictionary<string, CartesianAxis>();
            var mappings = new Dictionary<string, Mapping>();
            foreach (var series in points.GroupBy(point => (point.Collection, point.Key)))
            {
                if (!axes.TryGetValue(series.Key.Collection, out CartesianAxis axis))
                {
                    axes[series.Key.Collection] = axis = new LinearAxis { Title = series.Key.Collection };
                }
                var lineSeries = new LineSeries
                {
                    CategoryBinding = new PropertyNameDataPointBinding("Key"),
                    ValueBinding = new PropertyNameDataPointBinding("Value"),
                    VerticalAxis = axis,
                    StrokeThickness = 1,
                    Stroke = new SolidColorBrush(dataApp.COLORS[mappings.Count % dataApp.COLORS.Length]),
                };
                lineSeries.SetValue(ChartSeries.ItemsSourceProperty, series.Select(point => point.Point).OrderBy(point => point.Key).ToList());
                mappings[series.Key.Key] = new Mapping(lineSeries) { oIsSelected = true };
            }
            return mappings;
        }
    }
}
