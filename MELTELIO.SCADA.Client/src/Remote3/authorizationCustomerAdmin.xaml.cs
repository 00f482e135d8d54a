/*
 * Code-behind for a DockPanel whose content is defined in its XAML; the constructor only loads
 * that markup.
 */
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.Remote3;
using MELTELIO.SCADA.Util;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// Interaction logic for authorizationCustomerAdmin.xaml
    /// </summary>
    public partial class AuthorizationCustomerAdmin : DockPanel
    {
        public AuthorizationCustomerAdmin()
        {
            InitializeComponent();
        }

    }
}
