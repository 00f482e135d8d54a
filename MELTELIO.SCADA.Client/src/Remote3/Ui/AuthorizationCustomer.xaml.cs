/*
 * Code-behind for a Grid whose content comes from its XAML markup; the constructor only loads that
 * markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for AuthorizationCustomer.xaml
    /// </summary>
    public partial class AuthorizationCustomer : Grid
    {
        public AuthorizationCustomer()
        {
            this.InitializeComponent();

        }

    }
}
