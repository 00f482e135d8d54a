/*
 * Panel whose grid, whenever its ItemsSource is replaced, regroups the rows by the date part of
 * each item's DateTime.Value.
 */
using Telerik.Windows.Controls;
using System.Windows.Controls;
using Telerik.Windows.Data;
using System;
using System.ComponentModel;
using MELTELIO;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// Interaction logic for plBusComStats.xaml
    /// </summary>
    public partial class plBusComStats : DockPanel
    {
        public plBusComStats()
        {
            InitializeComponent();
			// Registered after InitializeComponent because GdVwBusComStats exists only once the
			// XAML is loaded; ItemsSourceChanged then runs on each later change of ItemsSource.
			DependencyPropertyDescriptor.
                    FromProperty(DataControl.ItemsSourceProperty, typeof(RadGridView)).
                    AddValueChanged(GdVwBusComStats, ItemsSourceChanged);
        }

		private void ItemsSourceChanged(object sender, EventArgs evtArgs)
		{
			// Clearing first keeps one date grouping instead of adding another each time a new
			// source arrives.
			GdVwBusComStats.GroupDescriptors.Clear();
			GdVwBusComStats.GroupDescriptors.Add(new GroupDescriptor() { Member = "DateTime.Value.Date" });
		}

    }
}
