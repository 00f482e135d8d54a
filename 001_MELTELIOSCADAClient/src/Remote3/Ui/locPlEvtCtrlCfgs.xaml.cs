using System.Windows.Controls;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class locPlEvtCtrlCfgs : DockPanel
    {
        public locPlEvtCtrlCfgs()
        {
            InitializeComponent();

            // Adds 20 columns, index 0 to 19, each bound to one entry of Values; column 3 binds
            // Values[3] with header "Value 3" in translated form.
            for (int lstrInd = 0; lstrInd < 20; lstrInd++)
            {
                GridViewDataColumn leGdVmGrd = new GridViewDataColumn();

                leGdVmGrd.DataMemberBinding = new System.Windows.Data.Binding(string.Format("CfgDeviceEventCtrlM.Values[{0}]", lstrInd));
                // The header text is translated through the application's data object, so the
                // current Application must be applicationRemote here.
                leGdVmGrd.Header = string.Format("{0} {1}", (System.Windows.Application.Current as applicationRemote).DataApp.GetTransl("Value"), lstrInd);

                GdVw.Columns.Add(leGdVmGrd);
            }
        }
    }
}
