/*
 * DockPanel showing a plant's parameters, with handlers for visibility changes and double-clicks.
 * A visibility change starts a parameter read on the plant in the DataContext without waiting for
 * it. Double-clicking a value starts a parameter edit on the plant taken from GdVw.
 * Double-clicking a user name on a parameter-change entry has the application's MgmtSIAM show that
 * name de-anonymised.
 */
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    /// <summary>
    /// Interaction logic for paramsplsingle.xaml
    /// </summary>
    public partial class ParamsPlSingle : DockPanel
    {
        #region constructor
        public ParamsPlSingle()
        {
            InitializeComponent();
        }
        #endregion
        #region private methods
        /// <summary>
        /// Reads the plant's parameters when the view becomes visible, or shows another plant while
        /// visible.
        /// </summary>
        private void PlantIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs evtArgs)
        {
            // The event fires on hiding as well as showing; IsVisible skips the hide case, and the
            // pattern match skips any DataContext that is not a plant.
            if (IsVisible && DataContext is plant oPlant)
            {
                // The task is discarded, so the handler returns at once and the outcome of the
                // read is not awaited here.
                _ = oPlant.ReadParametersAsync();
            }
        }
        private void OnMouseDoubleClickValue(object sender, MouseButtonEventArgs evtArgs)
        {
            // The plant comes from the GdVw element's DataContext, not from the clicked sender.
            plant oPlant = GdVw.DataContext as plant;
            oPlant.RunParamEditGet();
        }
        private void OnMouseDoubleClickUserName(object sender, MouseButtonEventArgs evtArgs)
        {
            if (sender is ContentControl ctrl)
            {
                if (ctrl.DataContext is DeviceParameterChange devParChange)
                {
                    // Only entries carrying a user name go on; the ?. cast does nothing if the
                    // running application is not an applicationRemote.
                    if (devParChange.DeviceParameterChangeM.UserName != null)
                    {
                        (Application.Current as applicationRemote)?.DataApp.MgmtSIAM.ShowUserNameDeanonymised(devParChange.DeviceParameterChangeM.UserName);
                    }
                }
            }
        }
        #endregion
    }
}
