namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System.Windows.Controls;

    /// <summary>
    /// <inheritdoc cref="ContPl" path="/summary"/>, of type 'Rtu online'.
    /// </summary>
    public partial class contPlRtuOnl : DockPanel
    {
        /// <summary>
        /// Initialize a new instance of a container object, of type 'Rtu online'.
        /// </summary>
        public contPlRtuOnl() => this.InitializeComponent();
    }
}
