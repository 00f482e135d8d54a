using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// Previous events of the plant in its DataContext, read on demand.
    /// </summary>
    public partial class plPrevEvt : Grid
    {
        public plPrevEvt()
        {
            InitializeComponent();
        }

        private async void ButtonReadClick(object sender, RoutedEventArgs evtArgs)
        {
            if (DataContext is plant pl)
            {
                await pl.ReadEventsPrevAsync();
            }
        }
    }
}
