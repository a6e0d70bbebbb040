/*
 * Data source contract for a grid of charts. Upper and lower key lists, and their selected
 * subsets, feed GetChartDefinitions. Each definition is turned into a chart view model by
 * CreateChartDefinitionViewModel. Optional maximums, row and column counts, a single-column flag
 * and a key column width lay out the grid.
 */
namespace Velroren.Production.Engineering.UI.MultiChart
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public interface IMultiChartDataModel
    {
        ObservableCollection<IValueAndName> UpperKeys { get; }

        ObservableCollection<IValueAndName> LowerKeys { get; }

        ObservableCollection<IValueAndName> SelectedUpperKeys { get; }

        ObservableCollection<IValueAndName> SelectedLowerKeys { get; }

        /// <summary>
        /// The selected keys are passed in as arguments, not read from the Selected collections by
        /// the signature itself.
        /// </summary>
        IEnumerable<IMultiChartDefinition> GetChartDefinitions(IEnumerable<IValueAndName> selectedUpperKeys, IEnumerable<IValueAndName> selectedLowerKeys);

        int? MaxNumberOfColumns { get; }

        int? MaxNumberOfRows { get; }

        int NumColumns { get; }

        int NumRows { get; }

        bool IsSingleColumn { get; }

        IChartDefinitionViewModel CreateChartDefinitionViewModel(IMultiChartDefinition definition);

        bool IsLoadingCharts { get; }

        IValueAndName UpperKeyLabelAndMeasurement { get; }

        IValueAndName LowerKeyLabelAndMeasurement { get; }

        double KeyColumnWidth { get; }
    }
}
