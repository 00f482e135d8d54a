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
            // Insertion order is the display order; these are the intervals the availability
            // request handles.
            pstrIntervals.Add(Interval.Day);
            pstrIntervals.Add(Interval.Month);
            pstrIntervals.Add(Interval.Quarter);
            pstrIntervals.Add(Interval.Year);
            
            InitializeComponent();
        }
    }
}
