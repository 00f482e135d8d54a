using Telerik.Windows.Controls.ChartView;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// A chart series for one data item; oIsSelected tells whether it is shown in the chart.
    /// </summary>
    public class Mapping
    {
        public Mapping(CartesianSeries cartesianSeries)
        {
            objCartesianSeries = cartesianSeries;
        }

        public CartesianSeries objCartesianSeries { get; set; }

        public bool oIsSelected { get; set; }
    }
}
