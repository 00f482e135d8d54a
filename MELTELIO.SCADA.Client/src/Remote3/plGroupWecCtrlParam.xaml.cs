/*
 * Panel whose grid, each time its ItemsSource is replaced, resets sorting to a single ascending
 * sort on bId.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// Interaction logic for plGroupWecCtrlParam.xaml
    /// </summary>
    public partial class plGroupWecCtrlParam : DockPanel
    {
        public plGroupWecCtrlParam()
        {
            InitializeComponent();
			// Hooked after InitializeComponent, once GdVw exists.
			DependencyPropertyDescriptor.
			FromProperty(DataControl.ItemsSourceProperty, typeof(RadGridView)).
			AddValueChanged(GdVw, ItemsSourceChanged);
        }

		private void ItemsSourceChanged(object sender, EventArgs evtArgs)
		{
			// Clearing before adding drops any sort left from the previous source, so exactly one
			// sort on bId remains.
			GdVw.SortDescriptors.Clear();
			GdVw.SortDescriptors.Add(new SortDescriptor() { Member = "bId" });
		}

	}
}
