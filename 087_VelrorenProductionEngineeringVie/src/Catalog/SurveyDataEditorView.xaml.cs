/*
 * Lets a SurveyDataEditorViewModel push the view's pending edits into its bindings. When the data
 * context becomes such a view model, it receives a callback that commits the view's binding group.
 * A routed handler does the same for the profile grid's own binding group.
 */
namespace Velroren.Production.Engineering.Views.Catalog
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for <see cref="SurveyDataEditorView"/>.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class SurveyDataEditorView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SurveyDataEditorView"/> class.
        /// </summary>
        public SurveyDataEditorView()
        {
            this.InitializeComponent();
            this.DataContextChanged += this.SurveyDataEditorView_DataContextChanged;
        }

        private void SurveyDataEditorView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is SurveyDataEditorViewModel viewmodel)
            {
                // The view model can call this after each data context change, and only a
                // SurveyDataEditorViewModel receives it.
                viewmodel.TriggerValidation = this.TriggerValidation;
            }
        }

        private void TriggerValidation()
        {
            // Commit changes from view to viewmodel
            this.bindingGroup.CommitEdit();
        }

        private void ValidateCurves(object sender, RoutedEventArgs e)
        {
            // A grid without a binding group has nothing to commit, so the call is skipped.
            if (this.ProfileDataGrid.BindingGroup != null)
            {
                this.ProfileDataGrid.BindingGroup.CommitEdit();
            }
        }
    }
}
