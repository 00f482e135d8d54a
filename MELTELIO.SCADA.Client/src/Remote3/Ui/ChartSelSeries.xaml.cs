/*
 * A Telerik cartesian chart whose series come from a string-keyed dictionary of mappings. Setting
 * Mappings adds every selected mapping's series, after marking keys stored in the application's
 * persisted chart selection as selected. Context-menu checkbox handlers add or remove single
 * series and keep that persisted key list in step. The chart's own VerticalAxis is taken from the
 * first series added: that series gives up its axis and is left with a null VerticalAxis, so it
 * draws against the chart axis, while later series with their own axes show them on the right.
 * RemoveCartSeries hands the axis back and, when needed, promotes another series' axis to the
 * chart.
 */
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls.ChartView;

namespace MELTELIO.SCADA.Client.Remote3.Ui;

/// <summary>
/// RadCartesianChart with selectable series from context menu.
/// </summary>
public class ChartSelSeries : Telerik.Windows.Controls.RadCartesianChart
{
    /// <summary>
    /// Dependency property for channel mappings.
    /// </summary>
    public static readonly DependencyProperty MappingsProperty = DependencyProperty.Register("Mappings", typeof(Dictionary<string, Mapping>), typeof(ChartSelSeries));

    /// <summary>
    /// Dependency property for whether chart series is selectable from context menu.
    /// </summary>
    public static readonly DependencyProperty IsSeriesSelectableProperty =
        DependencyProperty.Register("IsSeriesSelectable", typeof(Boolean), typeof(ChartSelSeries));

    public ChartSelSeries()
    {
        // The Mappings registration has no change callback, so each instance subscribes here;
        // MappingsChanged runs when the dictionary object is replaced, not when its contents
        // change.
        System.ComponentModel.DependencyPropertyDescriptor.FromProperty(MappingsProperty,
        typeof(ChartSelSeries)).AddValueChanged(this, MappingsChanged);

        // The registration default is false, so each chart starts out with series selectable.
        IsSeriesSelectable = true;
    }

    /// <summary>
    /// Channel mappings.
    /// </summary>
    public Dictionary<string, Mapping> Mappings
    {
        get => (Dictionary<string, Mapping>)GetValue(MappingsProperty);
        set => SetValue(MappingsProperty, value);
    }

    /// <summary>
    /// Whether chart series is selectable from context menu.
    /// </summary>
    public Boolean IsSeriesSelectable
    {
        get => (Boolean)GetValue(IsSeriesSelectableProperty);
        set => SetValue(IsSeriesSelectableProperty, value);
    }

    /// <summary>
    /// Update series list.
    /// </summary>
    private void MappingsChanged(object sender, EventArgs evtArgs)
    {
        // remove all series on null
        if (Mappings == null)
        {
            // Each series goes through RemoveCartSeries rather than Series.Clear, so it gets its
            // vertical axis back; index 0 is removed until the collection is empty.
            while (Series.Count > 0)
                RemoveCartSeries(Series[index: 0]);

            return;
        }

        // select default series
        foreach (var itMap in Mappings.Keys.Where(key => (Application.Current as applicationRemote).DataApp.PersistenceUi.KeysChartSel.Contains(key)))
            Mappings[itMap].oIsSelected = true;

        // iterate selected series
        foreach (var mapping in Mappings.Values.Where(mapping => mapping.oIsSelected))
        {
            // add selected series to chart
            try
            {
                // A failing series is swallowed so the remaining selected mappings are still
                // added.
                AddCartSeries(mapping.objCartesianSeries);
            }
            // error on unsupported data type
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Add cartesian series.
    /// </summary>
    public void AddCartSeries(CartesianSeries cartesianSeries)
    {
        // additional series
        if (Series.Count > 0)
        {
            // A later series that holds the same axis object as the chart is set to null and
            // shares the chart axis; any other axis is drawn on the right.
            if (cartesianSeries.VerticalAxis == VerticalAxis)
                cartesianSeries.VerticalAxis = null;
            else
                cartesianSeries.VerticalAxis.HorizontalLocation = Telerik.Charting.AxisHorizontalLocation.Right;
        }
        // first series
        else
        {
            // The first series' axis becomes the chart's left axis.
            cartesianSeries.VerticalAxis.HorizontalLocation = Telerik.Charting.AxisHorizontalLocation.Left;
            CartesianAxis objSwap = cartesianSeries.VerticalAxis;
            // The series drops its axis before the chart takes it, so afterwards only the chart
            // holds it and the series uses it through null.
            cartesianSeries.VerticalAxis = null;
            VerticalAxis = objSwap;
        }

        // sort series by tag
        if (Series.Count > 0 && cartesianSeries.Tag is Int32)
        {
            // Series with Int32 tags are kept in ascending order. For example, with tags 1, 3 and
            // 5 and a new tag of 4, the new series is inserted at index 2, before 5.
            Boolean boRet = false;

            for (Int32 iIdx = 0; iIdx < Series.Count; iIdx++)
            {
                // Series without an Int32 tag are skipped in the comparison; a tie inserts the new
                // series before the existing one.
                if (Series[iIdx].Tag is Int32 && (Int32)Series[iIdx].Tag >= (Int32)cartesianSeries.Tag)
                {
                    Series.Insert(iIdx, cartesianSeries);
                    boRet = true;
                    break;
                }
            }
            // No existing tag is greater than or equal to the new one, so the series goes at the
            // end.
            if (boRet == false)
                Series.Add(cartesianSeries);
        }
        else
            Series.Add(cartesianSeries);
    }

    /// <summary>
    /// Remove cartesian series.
    /// </summary>
    public void RemoveCartSeries(CartesianSeries cartesianSeries)
    {
        // It is removed first, so the checks below see only the remaining series.
        Series.Remove(cartesianSeries);

        // A series that was using the chart axis through null gets that axis object back. When it
        // is added again, AddCartSeries either makes it the chart axis again or nulls it as
        // shared.
        if (cartesianSeries.VerticalAxis == null)
            cartesianSeries.VerticalAxis = VerticalAxis;

        Boolean boCfgVerticalAxisNull = false;

        // The loop looks for any remaining series that still draws against the chart axis.
        foreach (CartesianSeries itSeries in Series)
            if (itSeries.VerticalAxis == null)
                boCfgVerticalAxisNull = true;

        // If none does, for example because the series that gave up its axis was just removed, the
        // axis of Series[0] becomes the chart axis. If nothing remains, the chart axis is left
        // unchanged.
        if (boCfgVerticalAxisNull == false && Series.Count > 0)
        {
            CartesianAxis objSwap = Series[0].VerticalAxis;
            objSwap.HorizontalLocation = Telerik.Charting.AxisHorizontalLocation.Left;
            // Every series sharing that axis object is nulled, so each of them uses the chart
            // axis.
            foreach (CartesianSeries itSeries in Series)
                if (itSeries.VerticalAxis == objSwap)
                    itSeries.VerticalAxis = null;
            VerticalAxis = objSwap;
        }
    }

    /// <summary>
    /// Handler for menu item check.
    /// </summary>
    public void MenuItemChecked(object sender, RoutedEventArgs evtArgs)
    {
        // The checkbox's DataContext must be a Mappings entry; any other type makes this cast
        // throw. The key is stored so the selection is applied again by MappingsChanged.
        KeyValuePair<String, Mapping> kvp = (KeyValuePair<String, Mapping>)((System.Windows.Controls.CheckBox)sender).DataContext;
        (Application.Current as applicationRemote).DataApp.PersistenceUi.KeysChartSel.Add(kvp.Key);
        AddCartSeries(kvp.Value.objCartesianSeries);
    }

    /// <summary>
    /// Handler for menu item check.
    /// </summary>
    public void MenuItemUnchecked(object sender, RoutedEventArgs evtArgs)
    {
        // This mirrors MenuItemChecked: the key leaves the persisted selection and the series is
        // removed along with its axis handling.
        KeyValuePair<String, Mapping> kvp = (KeyValuePair<String, Mapping>)((System.Windows.Controls.CheckBox)sender).DataContext;
        (Application.Current as applicationRemote).DataApp.PersistenceUi.KeysChartSel.Remove(kvp.Key);
        RemoveCartSeries(kvp.Value.objCartesianSeries);
    }
}
