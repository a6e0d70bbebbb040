using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Results.WellOptimizer
{
    /// <summary>The results of a well optimizer run: its well and network charts.</summary>
    public class WellOptimizerResultsViewModel : DomainObjectViewModel<TaskExecution>
    {
        private WellOptimizerWellChartViewModel wellChart;
        private WellOptimizerNetworkChartViewModel networkChart;

        public WellOptimizerResultsViewModel(TaskExecution taskExecution, WellOptimizerOperation operation)
            : base(taskExecution)
        {
            Operation = operation;
        }

        public WellOptimizerOperation Operation { get; }

        public override string Title => DataSource.TaskName;

        public WellOptimizerWellChartViewModel WellChart => wellChart ?? (wellChart = RegisterContent(new WellOptimizerWellChartViewModel(DataSource, Operation)));

        public WellOptimizerNetworkChartViewModel NetworkChart => networkChart ?? (networkChart = RegisterContent(new WellOptimizerNetworkChartViewModel(DataSource, Operation)));
    }
}
