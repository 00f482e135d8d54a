/*
 * A WrapPanel that exposes a list of data log processes and one selected process as dependency
 * properties, so that its markup and outside code can bind to them. The constructor only loads the
 * markup.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class dataLogSel : WrapPanel
    {
        /// <summary>
        /// Registered without metadata, so the value starts as null and no change callback runs
        /// when it is set.
        /// </summary>
        public static readonly DependencyProperty DataLogProcessesProperty = DependencyProperty.Register("DataLogProcesses", typeof(List<Protocol.Process>), typeof(dataLogSel));

        /// <summary>
        /// Gets available <see cref="Protocol.Process"/>es.
        /// </summary>
        public List<Protocol.Process> DataLogProcesses { get { return (List<Protocol.Process>)GetValue(DataLogProcessesProperty); } set { SetValue(DataLogProcessesProperty, value); } }
        /// <summary>
        /// Also registered without metadata. It holds one Process and starts as null until a
        /// binding or caller sets it.
        /// </summary>
        public static readonly DependencyProperty SelDataLogProcessProperty = DependencyProperty.Register("SelDataLogProcess", typeof(Protocol.Process), typeof(dataLogSel));

        /// <summary>
        /// Gets or sets selected <see cref="Protocol.Process"/>es.
        /// </summary>
        public Protocol.Process SelDataLogProcess { get { return (Protocol.Process)GetValue(SelDataLogProcessProperty); } set { SetValue(SelDataLogProcessProperty, value); } }

        /// <summary>
        /// Sets up new instance.
        /// </summary>
        public dataLogSel()
        {
            this.InitializeComponent();
        }
    }
}
