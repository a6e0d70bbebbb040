/*
 * A WPF control that hosts the completions grid and keeps its validation current. On each
 * DataContext change and when the grid loads, it gives the grid a BindingGroup whose only rule is
 * built from the current BoreholeCompletionsViewModel. Whenever the control becomes visible, it
 * re-runs validation on the location of each perforation. IsInTemplateWell is a bindable flag that
 * defaults to false.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Velroren.Production.Engineering.Views.Well
{
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage]
    public partial class BoreholeCompletionsView : UserControl
    {
        public static readonly DependencyProperty IsInTemplateWellProperty = DependencyProperty.Register("IsInTemplateWell", typeof (bool),
            typeof (BoreholeCompletionsView));

        public BoreholeCompletionsView()
        {
            this.InitializeComponent();
            // Removing the handler before adding it keeps this control subscribed to
            // IsVisibleChanged at most once.
            this.IsVisibleChanged -= CompletionsView_IsVisibleChanged;
            this.IsVisibleChanged += CompletionsView_IsVisibleChanged;

            // Both Loaded and DataContextChanged re-install the rule, so it always wraps the view
            // model currently bound.
            this.CompletionGrid.Loaded += CompletionsGridLoaded;
            this.CompletionGrid.DataContextChanged += this.CompletionGrid_OnDataContextChanged;
        }

        public bool IsInTemplateWell
        {
            get { return (bool) GetValue(IsInTemplateWellProperty); }
            set { SetValue(IsInTemplateWellProperty, value); }
        }

        private void CompletionsView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the change to visible matters; hiding the control does nothing.
            if (this.IsVisible)
            {
                if (this.DataContext == null)
                {
                    return;
                }
                var viewModel = this.DataContext as BoreholeCompletionsViewModel;
                if (viewModel == null)
                {
                    return;
                }
                var perforations = viewModel.BoreholePerforations;
                if ((perforations == null) || perforations.Count == 0)
                {
                    return;
                }
                foreach (var perforation in perforations)
                {
                    // Null entries and entries that are not a PerforationViewModel with a location
                    // are skipped, and the loop goes on to the next one.
                    if (perforation == null || perforation.ViewModel == null)
                    {
                        continue;
                    }
                    var perforationviewModel = perforation.ViewModel as PerforationViewModel;
                    if (perforationviewModel == null || perforationviewModel.LocationViewModel == null)
                    {
                        continue;
                    }
                    perforationviewModel.LocationViewModel.RefreshValidation();
                }
            }
        }

        private void ValidateCompletionsGrid(object sender, RoutedEventArgs e)
        {
            if (this.CompletionGrid.BindingGroup != null)
            {
                // Committing the group runs its validation rules against the grid's current
                // values.
                this.CompletionGrid.BindingGroup.CommitEdit();
            }
        }

        private void CompletionsGridLoaded(object sender, RoutedEventArgs e)
        {
            AddCompletionGridValidationRule();
        }

        private void AddCompletionGridValidationRule()
        {
            if (this.CompletionGrid.BindingGroup == null)
            {
                // The group is created only once, and with NotifyOnValidationError set, failed
                // rules raise Validation.Error events.
                this.CompletionGrid.BindingGroup = new BindingGroup() { NotifyOnValidationError = true };
            }

            var viewmodel = this.DataContext as BoreholeCompletionsViewModel;
            if (viewmodel != null)
            {
                this.CompletionGrid.BindingGroup.BeginEdit();
                // Clearing before adding replaces any rule tied to a previous view model. If the
                // DataContext is not a BoreholeCompletionsViewModel, the existing rules stay in
                // place.
                this.CompletionGrid.BindingGroup.ValidationRules.Clear();
                this.CompletionGrid.BindingGroup.ValidationRules.Add(new BoreholeCompletionsValidation(viewmodel));
                this.CompletionGrid.BindingGroup.CommitEdit();
            }
        }

    private void CompletionGrid_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      AddCompletionGridValidationRule();
    }

  }
}
