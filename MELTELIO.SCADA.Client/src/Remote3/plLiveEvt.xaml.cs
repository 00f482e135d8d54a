using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// Interaction logic for plLiveEvt.xaml
    /// </summary>
    public partial class plLiveEvt : Grid
    {
        /// <summary>
        /// Has no code of its own; all behaviour comes from its XAML.
        /// </summary>
        public plLiveEvt()
        {
            InitializeComponent();
        }
    }
}
