using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Report.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Velroren.Production.Ofm.Charts.Report.ViewModel
{
    /// <summary>
    /// Variable to be shown in the grid as a column
    /// </summary>
    public sealed class ReportVariableViewModel : GridColumnBaseViewModel
    {
        #region Private Fields

        // Variable information from the model
        private readonly OfmVariableColumn _variableColumn;

        #endregion

        #region Public Interface

        /// <summary>
        /// Parent viewmodel. The group viewmodel
        /// </summary>
        public ReportEntityViewModel Parent { get; set; }

        /// <summary>
        /// Create a view model based on a OfmVariableColumn instance
        /// </summary>
        /// <param name="variableColumn"></param>
        public ReportVariableViewModel(OfmVariableColumn variableColumn) : base(variableColumn)
        {
            if (variableColumn == null)
                throw new ArgumentNullException(nameof(variableColumn));

            // cache
            Name = variableColumn.Name;

            // Names the forwarded data properties. The handler below raises a change on this
            // column only for a name in this list, so a display setting left out here never
            // reaches the grid header.
            DataPropertyNames = new List<string>
            {
                nameof(ReportVariableViewModel.Variable),
                nameof(ReportVariableViewModel.TextAlignment),
                nameof(ReportVariableViewModel.LabelAlignment),
                nameof(ReportVariableViewModel.Multiplier),
                nameof(ReportVariableViewModel.Frequency),
                nameof(ReportVariableViewModel.FillType),
                nameof(ReportVariableViewModel.ReportDecimals),
                nameof(ReportVariableViewModel.ShowSummaries)
            };

            // The column is stored before the variable view model is built and subscribed, so a
            // change raised during subscription already finds the column set.
            this._variableColumn = variableColumn;
            this.VariableViewModel = new ContainerVariableViewModel(variableColumn.ContainerVariable);
            // This subscription is never removed in the code shown, so the variable view model
            // keeps this column alive for as long as the variable view model itself lives.
            VariableViewModel.PropertyChanged += VariableViewModelOnPropertyChanged;
        }

        /// <summary>
        /// Forwards a change from the variable view model under the same property name. Names
        /// outside DataPropertyNames are dropped.
        /// </summary>
        private void VariableViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (DataPropertyNames.Contains(e.PropertyName))
                OnPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// The variable reference. It holds the selected variable from combobox. 
        /// </summary>
        public ContainerVariableViewModel VariableViewModel { get; set; }

        /// <summary>The variable's settings, as the variable view model holds them.</summary>
        public ContainerVariableViewModel Variable => VariableViewModel;

        public Velroren.Production.Ofm.Api.Multiplier Multiplier => VariableViewModel.Multiplier;

        public Velroren.Production.Ofm.Api.ResultTimePeriodLength Frequency => VariableViewModel.Frequency;

        public string FillType => VariableViewModel.FillType;

        public int ReportDecimals => VariableViewModel.ReportDecimals;

        /// <summary>The column's alignment ("Left", "Center" or "Right") as a text alignment.</summary>
        public System.Windows.TextAlignment TextAlignment =>
            Alignment == "Left" ? System.Windows.TextAlignment.Left : Alignment == "Center" ? System.Windows.TextAlignment.Center : System.Windows.TextAlignment.Right;

        /// <summary>
        /// Get container variable based on currently selected variable view model.
        /// </summary>
        public OfmContainerVariable ContainerVariable => _variableColumn.ContainerVariable;

        /// <summary>
        /// Check whether the date type of variable is date
        /// </summary>
        public override bool IsDateType => VariableViewModel.IsVariableTypeDate;

        /// <summary>
        /// Variable Name
        /// </summary>
        public override string Name { get; }

        /// <summary>
        /// Underlying variable name
        /// </summary>
        public override string VariableName => VariableViewModel?.VariableName;

        /// <summary>
        ///  Name to use in case it's used for a legend.
        /// </summary>
        /// <param name="nameType">name option</param>
        /// <returns>Localised variable name</returns>
        public string LegendName(VariableNameType nameType) => VariableViewModel?.LegendName(nameType);

        /// <summary>
        /// Key of the view model
        /// </summary>
        public override string Key => $"RVVM{VariableName}|{Name}{Index}";

        #endregion

        #region Private Implementation

        /// <summary>
        /// The header label uses a shared default name for date variables and the report name
        /// otherwise. It writes through to the model column, not to this view model.
        /// </summary>
        private void BuildVariableColumnHeaderLabel()
        {
            _variableColumn.LabelText = VariableViewModel.IsVariableTypeDate
                ? VariableHelper.GetDefaultDateDisplayName()
                : VariableViewModel.ReportName;
        }
        #endregion
    }
}
