namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System.Windows.Controls;

    /// <summary>
    /// Representation panel, of type <see cref="ViewModel.plRtuOnlRed"/> redundant RTU online.
    /// </summary>
    public partial class plRtuOnlRed : Grid
    {
        /// <summary>
        /// Initializes a new instance of a representation panel, of type <see cref="ViewModel.plRtuOnlRed"/>
        /// redundant RTU online.
        /// </summary>
        public plRtuOnlRed() => this.InitializeComponent();
    }
}
