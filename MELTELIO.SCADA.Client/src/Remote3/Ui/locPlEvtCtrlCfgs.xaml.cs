/*
 * Adds twenty value columns to the grid that InitializeComponent builds from markup.
 */
using System.Windows.Controls;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class locPlEvtCtrlCfgs : DockPanel
    {
        public locPlEvtCtrlCfgs()
        {
            // This call must come before the loop, because it creates GdVw.
            InitializeComponent();

            for (int iIdx = 0; iIdx < 20; iIdx++)
            {
                GridViewDataColumn objGdVwDatCol = new GridViewDataColumn();

                // Each column binds to one slot of CfgDeviceEventCtrlM.Values. For iIdx = 3, the
                // path is "CfgDeviceEventCtrlM.Values[3]".
                objGdVwDatCol.DataMemberBinding = new System.Windows.Data.Binding(string.Format("CfgDeviceEventCtrlM.Values[{0}]", iIdx));
                // The header is the translated word "Value" followed by the index, for example the
                // translation plus " 3".
                objGdVwDatCol.Header = string.Format("{0} {1}", (System.Windows.Application.Current as applicationRemote).DataApp.GetTransl("Value"), iIdx);

                GdVw.Columns.Add(objGdVwDatCol);
            }
        }
    }
}
