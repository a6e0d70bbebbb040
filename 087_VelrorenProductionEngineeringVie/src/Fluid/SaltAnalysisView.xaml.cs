/*
 * Code-behind for the salt analysis view that attaches salinity validation rules to the binding
 * groups of the cation and anion grids. On each data context change it moves the TriggerValidation
 * callback from the old view model to the new one and rebuilds both rules. The view model can then
 * invoke the callback to commit both groups, which runs the rules.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Fluid
{
	[ExcludeFromCodeCoverage]
	public partial class SaltAnalysisView : UserControl
	{
		public SaltAnalysisView()
		{
			this.InitializeComponent();
			this.DataContextChanged += this.SaltAnalysisView_DataContextChanged;
		}

		private void SaltAnalysisView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (e.OldValue is SaltAnalysisViewModel oldViewModel)
			{
				// Clears the old view model's callback so it no longer calls into this view.
				oldViewModel.TriggerValidation = null;
			}

			if (e.NewValue is SaltAnalysisViewModel newViewModel)
			{
				newViewModel.TriggerValidation = this.TriggerValidation;
			}

			this.UpdateTheCationBindingGroup();
			this.UpdateTheAnionBindingGroup();
		}

		private void CationsGridLoaded(object sender, RoutedEventArgs e)
		{
			this.UpdateTheCationBindingGroup();
		}

		private void AnionsGridLoaded(object sender, RoutedEventArgs e)
		{
			this.UpdateTheAnionBindingGroup();
		}

		private void UpdateTheCationBindingGroup()
		{
			// Creates the group once, with NotifyOnValidationError set, so failures raise
			// validation error events.
			if (this.CationsDataGrid.BindingGroup == null)
			{
				this.CationsDataGrid.BindingGroup = new BindingGroup
				{
					NotifyOnValidationError = true
				};
			}

			if (this.DataContext is SaltAnalysisViewModel viewModel)
			{
				this.CationsDataGrid.BindingGroup.BeginEdit();
				// Clears before adding so each grid has only one rule, bound to the current view
				// model.
				this.CationsDataGrid.BindingGroup.ValidationRules.Clear();
				this.CationsDataGrid.BindingGroup.ValidationRules.Add(new SalinityAnalysisIonsValidationRule(viewModel, CoreStrings.Cations));
				// BeginEdit and CommitEdit around the change make the group validate at once with
				// the new rule.
				this.CationsDataGrid.BindingGroup.CommitEdit();
			}
		}

		private void UpdateTheAnionBindingGroup()
		{
			if (this.AnionsDataGrid.BindingGroup == null)
			{
				this.AnionsDataGrid.BindingGroup = new BindingGroup
				{
					NotifyOnValidationError = true
				};
			}

			if (this.DataContext is SaltAnalysisViewModel viewModel)
			{
				this.AnionsDataGrid.BindingGroup.BeginEdit();
				this.AnionsDataGrid.BindingGroup.ValidationRules.Clear();
				this.AnionsDataGrid.BindingGroup.ValidationRules.Add(new SalinityAnalysisIonsValidationRule(viewModel, CoreStrings.Anions));
				this.AnionsDataGrid.BindingGroup.CommitEdit();
			}
		}

		private void TriggerValidation()
		{
			if (this.CationsDataGrid.BindingGroup != null)
			{
				this.CationsDataGrid.BindingGroup.CommitEdit();
			}

			if (this.AnionsDataGrid.BindingGroup != null)
			{
				this.AnionsDataGrid.BindingGroup.CommitEdit();
			}
		}
	}
}
