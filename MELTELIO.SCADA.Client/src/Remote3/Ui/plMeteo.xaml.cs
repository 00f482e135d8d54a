namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System.Windows.Controls;

    /// <summary>
    /// <inheritdoc cref="ContPl" path="/summary"/>, of type 'Meteo'.
    /// </summary>
    public partial class contPlMeteoOnl : DockPanel
    {
        /// <summary>
        /// Initialize a new instance of a container object, of type 'Meteo'.
        /// </summary>
        public contPlMeteoOnl()
        {
            this.InitializeComponent();
            // The air density label text is taken from the application data rather than from the
            // XAML, keyed by the unit string.
            this.LabelAirDens.Content = (System.Windows.Application.Current as applicationRemote)!.DataApp.GetSpan("kg/m[3]");
        }
    }
}
