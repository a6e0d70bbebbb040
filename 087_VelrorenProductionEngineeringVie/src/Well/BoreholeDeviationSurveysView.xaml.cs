using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Velroren.Production.Engineering.Views.Well
{
	[ExcludeFromCodeCoverage]
	public partial class BoreholeDeviationSurveysView
	{
		public BoreholeDeviationSurveysView()
		{
			InitializeComponent();

			// Changing either selection can show or hide columns, so the grid width is recomputed
			// each time.
			this.combo_SurveyType.SelectedValueChanged += DropDownValueChanged;
			this.combo_DependantParameter.SelectedValueChanged += DropDownValueChanged;
		}

		void DropDownValueChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			RecalculateGridWidth();
		}

		void ValidateSurveyGrid(object sender, RoutedEventArgs e)
		{
			// Committing on focus loss runs the validation rules over all rows.
			if (this.SurveyGrid.BindingGroup != null)
				this.SurveyGrid.BindingGroup.CommitEdit();
		}

		void SurveyGridLoaded(object sender, RoutedEventArgs e)
		{
			if (this.SurveyGrid.BindingGroup == null)
				this.SurveyGrid.BindingGroup = new BindingGroup { NotifyOnValidationError = true };

			if (this.DataContext is BoreholeDeviationSurveysViewModel)
			{
				// Rules are replaced inside a begin/commit pair; clearing first keeps repeat loads
				// from stacking duplicate rules.
				this.SurveyGrid.BindingGroup.BeginEdit();
				this.SurveyGrid.BindingGroup.ValidationRules.Clear();
				// The rule gets the current view model, so it can check rows against the survey
				// type and parameter selected there.
				this.SurveyGrid.BindingGroup.ValidationRules.Add(new BoreholeDeviationSurveyValidation((BoreholeDeviationSurveysViewModel)this.DataContext));
				// Committing right after adding the rule runs validation at once, so existing rows
				// show errors on first display.
				this.SurveyGrid.BindingGroup.CommitEdit();

				this.RecalculateGridWidth();
			}
		}

		/// <summary>
		/// Recalculates grid width based upon visibility of all the columns.
		/// Everytime a column becomes visible/hidden, grid width must be recalculated.
		/// This allows horizontal scrollbar to display if grid width exceeds
		/// width of the visible region in the window.
		/// </summary>
		void RecalculateGridWidth()
		{
			this.SurveyGrid.ColumnWidth = DataGridLength.SizeToHeader;

			// Manually compute width of the grid due to variable visibility
			// 50 to account for width of the add/delete icon
			double gridWidth = 50;
			foreach (var column in this.SurveyGrid.Columns)
			{
				if (column.Visibility == Visibility.Visible)
				{
					// ActualWidth for visible columns is set to min width
					// Needed in order to set a fixed width per column,
					// which ensures grid width is dynamically
					// recomputed when columns are shown/hidden.
					column.MinWidth = column.ActualWidth;
					// Every visible column gets at least the same fixed width; with three narrow visible
					// columns the grid is 50 + 3 × 90 = 320.
					double columnWidth = System.Math.Max(90, column.MinWidth);
					gridWidth += columnWidth;
					column.Width = columnWidth;
				}
			}

			// Setting DockPanel and SecondColumn width
			// also needed to force grid width to recompute
			// when columns are shown/hidden
			this.DockPanel.Width = gridWidth;
			this.SurveyGrid.Width = gridWidth;
			this.SecondColumn.Width = new GridLength(gridWidth, GridUnitType.Star);
			// Forces layout now so the new widths take effect before the next render.
			this.UpdateLayout();
		}
	}
}
