/*
 * Ties a fluid composition view model to validation of the component grid. On each data context
 * change the view takes back its validation callback from the old view model and hands it to the
 * new one. It then rebuilds the grid's binding group around a rule built from the current view
 * model, which it also does when the grid loads.
 */
namespace Velroren.Production.Engineering.Views.Fluid
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    /// <summary>
    /// Interaction logic for FluidCompositionView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class FluidCompositionView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FluidCompositionView"/> class.
        /// </summary>
        public FluidCompositionView()
        {
            this.InitializeComponent();
            // Subscribed after InitializeComponent so ComponentGrid exists when the handler runs.
            this.DataContextChanged += this.FluidCompositionView_DataContextChanged;
        }

        private void FluidCompositionView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is FluidCompositionViewModel oldVm)
            {
                // Detached so the old view model can no longer commit this grid.
                oldVm.TriggerValidation = null;
            }

            if (e.NewValue is FluidCompositionViewModel newVm)
            {
                newVm.TriggerValidation = this.TriggerValidation;
            }

            this.UpdateTheComponentBindingGroup();
        }

        private void ComponentGridLoaded(object sender, RoutedEventArgs e)
        {
            // Repeats the setup on load, so the rule is present even if no data context change
            // follows.
            this.UpdateTheComponentBindingGroup();
        }

        private void UpdateTheComponentBindingGroup()
        {
            if (this.ComponentGrid.BindingGroup == null)
            {
                // Created once and reused; NotifyOnValidationError raises validation error events
                // for failures.
                this.ComponentGrid.BindingGroup = new BindingGroup { NotifyOnValidationError = true };
            }

            if (this.DataContext is FluidCompositionViewModel vm)
            {
                this.ComponentGrid.BindingGroup.BeginEdit();
                // Clearing first leaves exactly one rule, bound to the current view model.
                this.ComponentGrid.BindingGroup.ValidationRules.Clear();
                this.ComponentGrid.BindingGroup.ValidationRules.Add(new FluidCompositionComponentGridValidationRule(vm));
                this.ComponentGrid.BindingGroup.CommitEdit();
            }
        }

        private void TriggerValidation()
        {
            // A call from another thread is queued on the UI thread and returns at once.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(new Action(this.TriggerValidation));
                return;
            }

            if (this.ComponentGrid.BindingGroup != null)
            {
                // Committing the group runs its validation rules against the grid's bindings.
                this.ComponentGrid.BindingGroup.CommitEdit();
            }
        }
    }
}
