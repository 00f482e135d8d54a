/*
 * Supplies the text that Telerik controls show for their built-in UI strings, such as docking menu
 * entries, map commands, the chart legend and the grid's filter, group and search labels. The
 * Telerik localization layer calls GetStringOverride with a resource key. Each known key is mapped
 * to an English phrase, which goes to the DataContext given at construction, and its GetTransl
 * returns the text in the current language. Keys with no case fall through to the Telerik base
 * class, and two keys get an empty string instead of a translation.
 */
using MELTELIO.SCADA.ViewModel;

namespace MELTELIO.SCADA.Localization
{
    public class LocalManager : Telerik.Windows.Controls.LocalizationManager
    {
        /// <summary>
        /// The dataContext is kept for every later lookup. Each mapped key dereferences it, so a
        /// null here only fails, with a NullReferenceException, on the first translated string
        /// rather than at construction.
        /// </summary>
        public LocalManager(DataContext dataContext)
        {
            DataContext = dataContext;
        }

        private DataContext DataContext { get; set; }

        public override string GetStringOverride(string sKey)
        {
            // The phrase handed to GetTransl is what gets translated, and it need not match the
            // key: "Auto_hide" looks up "Auto Hide" and "MapAerialCommand" looks up "Aerial view".
            // A new case therefore needs its phrase to be known to GetTransl, not the Telerik key.
            switch (sKey)
            {
                case "Hide":
                    return DataContext.GetTransl("Hide");
                case "Auto_hide":
                    return DataContext.GetTransl("Auto Hide");
                case "Floating":
                    return DataContext.GetTransl("Floating");
                case "Dockable":
                    return DataContext.GetTransl("Dockable");
                case "Tabbed_document":
                    return DataContext.GetTransl("Tabbed document");
                case "MapAerialCommand":
                    return DataContext.GetTransl("Aerial view");
                case "MapLabelsVisibleCommand":
                    return DataContext.GetTransl("Show labels");
                case "MapRoadCommand":
                    return DataContext.GetTransl("Road view");

                // Telerik.Windows.Controls.Input
                case "EnterDate":
                    // An empty string is returned rather than falling through to the base class,
                    // so this input's prompt text is blank instead of the Telerik default.
                    return "";

                // Telerik.Windows.Controls.Chart
                case "ChartNoDataMessage":
                    // Same as above for the chart: with no data the chart gets an empty message
                    // instead of the base class text.
                    return "";

                // Localization of the ChartLegend string
                case "ChartChartLegendHeader":
                    return DataContext.GetTransl("Legend");

                // Localization of the RadGridView strings

                // Header for AlwaysVisibleNewRow
                case "GridViewAlwaysVisibleNewRow":
                    return DataContext.GetTransl("Click here to add new item");

                // Localization of the filter descriptor strings
                case "GridViewClearFilter":
                    return DataContext.GetTransl("Clear filter");
                case "GridViewFilter":
                    return DataContext.GetTransl("Filter");
                case "GridViewFilterAnd":
                    return DataContext.GetTransl("And");
                case "GridViewFilterContains":
                    return DataContext.GetTransl("Contains");
                case "GridViewFilterDoesNotContain":
                    return DataContext.GetTransl("Does not contain");
                case "GridViewFilterEndsWith":
                    return DataContext.GetTransl("Ends with");
                case "GridViewFilterIsContainedIn":
                    return DataContext.GetTransl("Is contained in");
                case "GridViewFilterIsEqualTo":
                    return DataContext.GetTransl("Is equal to");
                case "GridViewFilterIsGreaterThan":
                    return DataContext.GetTransl("Is greater than");
                case "GridViewFilterIsGreaterThanOrEqualTo":
                    return DataContext.GetTransl("Is greater than or equal to");
                case "GridViewFilterIsNotContainedIn":
                    return DataContext.GetTransl("Is not contained in");
                case "GridViewFilterIsLessThan":
                    return DataContext.GetTransl("Is less than");
                case "GridViewFilterIsLessThanOrEqualTo":
                    return DataContext.GetTransl("Is less than or equal to");
                case "GridViewFilterIsNotEqualTo":
                    return DataContext.GetTransl("Is not equal to");
                case "GridViewFilterMatchCase":
                    return DataContext.GetTransl("Match case");
                case "GridViewFilterOr":
                    return DataContext.GetTransl("Or");
                case "GridViewFilterSelectAll":
                    return DataContext.GetTransl("Select all");
                case "GridViewFilterShowRowsWithValueThat":
                    return DataContext.GetTransl("Show rows with value that");
                case "GridViewFilterStartsWith":
                    return DataContext.GetTransl("Starts with");
                case "GridViewFilterIsNull":
                    return DataContext.GetTransl("Is null");
                case "GridViewFilterIsNotNull":
                    return DataContext.GetTransl("Is not null");
                case "GridViewFilterIsEmpty":
                    return DataContext.GetTransl("Is empty");
                case "GridViewFilterIsNotEmpty":
                    return DataContext.GetTransl("Is not empty");
                case "GridViewFilterDistinctValueNull":
                    // These two labels mark the distinct-value filter entries for null cells and
                    // for empty-string cells.
                    return DataContext.GetTransl("[Null]");
                case "GridViewFilterDistinctValueStringEmpty":
                    return DataContext.GetTransl("[Empty]");

                // Localization of the GroupPanel strings
                case "GridViewGroupPanelText":
                    return DataContext.GetTransl("Drag a column header and drop it here to group by that column");
                case "GridViewGroupPanelTopText":
                    return DataContext.GetTransl("Group header");
                case "GridViewGroupPanelTopTextGrouped":
                    return DataContext.GetTransl("Grouped by");

                // Localization of SearchPanel strings
                case "GridViewSearchPanelTopText":
                    return DataContext.GetTransl("Full text search");

                // Any key not listed here keeps whatever the Telerik base class returns, which
                // this class does not translate.
                default:
                    return base.GetStringOverride(sKey);
            }
        }
    }
}
