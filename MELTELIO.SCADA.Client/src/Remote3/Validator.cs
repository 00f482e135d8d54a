/*
 * Validates a WPF element tree before its data is used: for the element and then, depth first,
 * each of its logical children, it pushes known bindings back to their sources and then reads the
 * element's validation error flag. The search stops at the first element reporting an error and
 * returns true; it returns false only when no enabled element in the walked tree has an error.
 * Because sources are updated as the walk goes, controls after the first error are left unpushed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3
{
    public static class Validator
    {
        public static bool HasError(DependencyObject depObjParent)
        {
            // Starts false so that an element with no error and no children, or a disabled
            // element, counts as valid unless a child says otherwise.
            bool hasError = false;

            //manually push update
            if (depObjParent.DependencyObjectType.Name == "TextBox")
            {
                BindingExpression binding = (depObjParent as TextBox).GetBindingExpression(TextBox.TextProperty);
                if (binding != null)
                    binding.UpdateSource();
            }
            if (depObjParent.DependencyObjectType.Name == "ListView")
            {
                BindingExpression binding = (depObjParent as ListView).GetBindingExpression(ListView.SelectedItemProperty);
                if (binding != null)
                    binding.UpdateSource();
            }
            if (depObjParent.DependencyObjectType.Name == "gridViewLocs")
            {
                BindingExpression binding = (depObjParent as RadGridView).GetBindingExpression(RadGridView.SelectedItemProperty);
                if (binding != null)
                    binding.UpdateSource();
            }
            // All three ComboBox bindings are pushed because a combo may bind any of SelectedItem,
            // SelectedValue or Text; unbound ones return null and are skipped.
            if (depObjParent.DependencyObjectType.Name == "ComboBox")
            {
                BindingExpression binding;
                
                binding = (depObjParent as ComboBox).GetBindingExpression(ComboBox.SelectedItemProperty);
                if (binding != null)
                    binding.UpdateSource();

                binding = (depObjParent as ComboBox).GetBindingExpression(ComboBox.SelectedValueProperty);
                if (binding != null)
                    binding.UpdateSource();

                binding = (depObjParent as ComboBox).GetBindingExpression(ComboBox.TextProperty);
                if (binding != null)
                    binding.UpdateSource();
            }
            if (depObjParent.DependencyObjectType.Name == "CheckBox")
            {
                BindingExpression binding = (depObjParent as CheckBox).GetBindingExpression(CheckBox.IsCheckedProperty);
                if (binding != null)
                    binding.UpdateSource();
            }

            // Disabled elements are not checked for errors, but the walk still descends into their
            // children and pushes their bindings.
            if (depObjParent is UIElement && (depObjParent as UIElement).IsEnabled)
            {
                hasError = Validation.GetHasError(depObjParent);
            }

            if (!hasError)
            {
                foreach (object obj in LogicalTreeHelper.GetChildren(depObjParent))
                {
                    if (obj is DependencyObject)
                    {
                        // Each child's result overwrites hasError; children that are not
                        // DependencyObjects, such as plain text content, leave it unchanged.
                        hasError = Validator.HasError((DependencyObject)obj);
                    }

                    if (hasError)
                        break;
                }
            }
            return hasError;
        }
    }
}
