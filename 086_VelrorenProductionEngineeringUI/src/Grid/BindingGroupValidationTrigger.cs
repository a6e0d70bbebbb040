/*
 * Attached integer property whose only job is to commit the element's BindingGroup whenever its
 * value changes, which runs that group's validation. Binding it to any changing count makes
 * validation rerun on each change.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.UI.Grid
{
    public static class BindingGroupValidationTrigger
    {
        public static readonly DependencyProperty HasErrorsProperty = DependencyProperty.RegisterAttached(
            "HasErrors",
            typeof(int),
            typeof(BindingGroupValidationTrigger),
            new PropertyMetadata(0, HasErrorsChanged));

        /// <summary>
        /// Fires only on a real change, so the default 0 alone never commits; non-FrameworkElement
        /// targets are ignored.
        /// </summary>
        private static void HasErrorsChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            if (sender is FrameworkElement element)
            {
                element.BindingGroup.CommitEdit();
            }
        }

        public static int GetHasErrors(FrameworkElement element)
        {
            return (int)element.GetValue(HasErrorsProperty);
        }

        public static void SetHasErrors(FrameworkElement element, int value)
        {
            element.SetValue(HasErrorsProperty, value);
        }
    }
}
