namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System.Windows.Controls;

    /// <summary>
    /// <inheritdoc cref="ContPl" path="/summary"/>, of type 'Substation online, acquisition #2'.
    /// </summary>
    public partial class contPlSubStat2Onl : DockPanel
    {
        /// <summary>
        /// Initialize a new instance of a container object, of type 'Substation online,
        /// acquisition #2'.
        /// </summary>
        public contPlSubStat2Onl() => this.InitializeComponent();
    }
}
