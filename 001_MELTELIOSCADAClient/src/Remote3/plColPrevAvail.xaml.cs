using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MELTELIO;
using MELTELIO.SCADA.Client.Remote3;
using MELTELIO.SCADA.Client.Remote3.Ui;
using MELTELIO.SCADA.Commons.Enum;
using Telerik.Windows.Controls;
using System.Xml.XPath;
using System.Windows.Markup;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// Interaction logic for plColPrevAvail.xaml
    /// </summary>
    public partial class plColPrevAvail : DockPanel
    {
        /// <summary>
        /// Recording intervals offered for selection; the list is filled before InitializeComponent
        /// so XAML bindings find it populated.
        /// </summary>
        public List<Interval> pstrIntervals { get; set; }

        public plColPrevAvail()
        {
            pstrIntervals = new List<Interval>();
            // Insertion order is the display order, with Minutes10 listed first rather than sorted by
            // length.
            pstrIntervals.Add(Interval.Minutes10);
            pstrIntervals.Add(Interval.Seconds10);
            pstrIntervals.Add(Interval.Minute);
            pstrIntervals.Add(Interval.Minutes5);
            
            InitializeComponent();
        }
    }
}
