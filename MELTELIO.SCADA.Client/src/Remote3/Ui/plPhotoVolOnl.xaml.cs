namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System.Windows.Controls;

    /// <summary>
    /// <inheritdoc cref="ContPl" path="/summary"/>, of type 'Photovoltaic output online'.
    /// </summary>
    public partial class contPlPhotoVolOnl : DockPanel
    {
        /// <summary>
        /// Initialize a new instance of a container object, of type 'Photovoltaic output online'.
        /// </summary>
        public contPlPhotoVolOnl() => this.InitializeComponent();
    }
}
