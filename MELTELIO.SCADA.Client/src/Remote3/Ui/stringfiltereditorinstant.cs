namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.Filtering.Editors;

    /// <summary>
    /// Class StringFilterEditorInstant.
    /// Custom StringFilterEditor.
    /// </summary>
    public class StringFilterEditorInstant : StringFilterEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StringFilterEditorInstant" /> class.
        /// Constructor.
        /// </summary>
        public StringFilterEditorInstant()
        {
            // Text is bound two-way to the filter descriptor's Value. When no data context is
            // available, the text falls back to an empty string.
            this.SetBinding(
                StringFilterEditor.TextProperty,
                new Binding("Value") { Mode = BindingMode.TwoWay, FallbackValue = string.Empty });
            // Case sensitivity is bound the same way and falls back to false.
            this.SetBinding(
                StringFilterEditor.IsCaseSensitiveProperty,
                new Binding("IsCaseSensitive") { Mode = BindingMode.TwoWay, FallbackValue = false });
            // The inner TextBox can only be looked up after the template is applied. The first
            // focus is used as that point.
            this.GotFocus += this.HandleGotFocus;
        }

        /// <summary>
        /// Handles the GotFocus event, so the text box of the editor updates its source on every text change.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="evtArgs">Event argument.</param>
        private void HandleGotFocus(object sender, RoutedEventArgs evtArgs)
        {
            // The handler is detached right away, so the TextChanged hook is added only once per
            // editor.
            var editor = sender as StringFilterEditor;

            // One time event.
            editor.GotFocus -= this.HandleGotFocus;

            try
            {
                // Single throws InvalidOperationException when there are zero or several
                // TextBoxes. In that case the default update behaviour stays in place.
                var textBox = editor.ChildrenOfType<TextBox>().Single();
                // By default a TextBox updates its Text binding on lost focus. Pushing the value
                // on every change lets the grid filter update while the user types.
                textBox.TextChanged += (first, second) => textBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            }
            catch (System.InvalidOperationException)
            {
                // No texbox control, do nothing.
            }
        }
    }
}
