namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System.Windows.Controls;

    /// <summary>
    /// <inheritdoc cref="ContPl" path="/summary"/>, of type 'Medium voltage acquisition online'.
    /// </summary>
    public partial class contPlMedVolAcqOnl : DockPanel
    {
        /// <summary>
        /// Initialize a new instance of a container object, of type 'Medium voltage acquisition online'.
        /// </summary>
        public contPlMedVolAcqOnl() => this.InitializeComponent();
    }
}
