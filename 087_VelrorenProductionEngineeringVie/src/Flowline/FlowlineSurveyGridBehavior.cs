/*
 * Validates a grid's edits against the riser view model it shows: a data-context change to a riser
 * view model installs a deviation-survey rule built from it, and losing focus commits the binding
 * group so that rule runs.
 */
using System.Windows;
using System.Windows.Data;
using Microsoft.Xaml.Behaviors;
using Velroren.Production.Engineering.UI.Grid;

namespace Velroren.Production.Engineering.Views.Flowline
{
    public class FlowlineSurveyGridBehavior : Behavior<CustomDataGrid>
    {
        protected override void OnAttached()
        {
            AssociatedObject.LostFocus += GridOnLostFocus;
            AssociatedObject.DataContextChanged += GridOnDataContextChanged;
            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            // Releases the handlers that OnAttached added to the grid.
            AssociatedObject.LostFocus -= GridOnLostFocus;
            AssociatedObject.DataContextChanged -= GridOnDataContextChanged;
            base.OnDetaching();
        }

        private void GridOnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (AssociatedObject.BindingGroup == null)
            {
                // NotifyOnValidationError makes validation failures raise Validation.Error on the
                // grid.
                AssociatedObject.BindingGroup = new BindingGroup() {NotifyOnValidationError = true};
            }

            if (AssociatedObject.DataContext is FlowlineRiserViewModel riserViewModel)
            {
                AssociatedObject.BindingGroup.BeginEdit();
                // Rules are replaced rather than added, so only the current riser view model's
                // rule applies; any other data context keeps the previous rule.
                AssociatedObject.BindingGroup.ValidationRules.Clear();
                AssociatedObject.BindingGroup.ValidationRules.Add(new FlowlineRiserDeviationSurveyValidation(riserViewModel));
                AssociatedObject.BindingGroup.CommitEdit();
            }
        }

        private void GridOnLostFocus(object sender, RoutedEventArgs routedEventArgs)
        {
            if (AssociatedObject.BindingGroup != null)
            {
                // Committing runs the group's validation rules and updates the bound sources.
                AssociatedObject.BindingGroup.CommitEdit();
            }
        }
    }
}
