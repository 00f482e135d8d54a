namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System;
    using System.Windows.Controls;

    /// <summary>
    /// Representation panel for aggregated activity logs and logs configuration <see cref="plTypeDataCur"/>.
    /// </summary>
    public partial class plTypeDataCur : dataLogs
    {   
        /// <summary>
        /// Initialize a new instance of a representation panel for aggregated logs and logs configuration
        /// <see cref="plTypeDataCur"/>.
        /// </summary>
        public plTypeDataCur()
        {
            this.InitializeComponent();
            // A property descriptor is used because CfgReport is declared on the base class, so
            // this panel gets change notifications without overriding the property metadata.
            System.ComponentModel.DependencyPropertyDescriptor.FromProperty(CfgReportProperty, typeof(plTypeDataCur)).AddValueChanged(this, this.CfgReportChanged);
        }
        /// <summary>
        /// Handles the CfgReport change event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="evtArgs">Contains the event data.</param>
        private void CfgReportChanged(object? sender, EventArgs evtArgs) =>
            this.GdVw!.SetCfgReport(this.CfgReport);
    }
    
    /// <summary>
    /// <inheritdoc cref="ContPl" path="/summary"/>, of type 'Wec online'.
    /// </summary>
    public partial class contPlWecOnl : DockPanel
    {
        /// <summary>
        /// Initialize a new instance of a container object, of type 'Wec online'.
        /// </summary>
        public contPlWecOnl() => this.InitializeComponent();
    }
}
