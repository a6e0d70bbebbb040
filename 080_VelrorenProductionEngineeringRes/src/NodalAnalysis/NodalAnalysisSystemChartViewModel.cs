using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Results.NodalAnalysis
{
    /// <summary>The chart beside the nodal analysis system results: the task's inflow and outflow curves against the chosen flow rate.</summary>
    public class NodalAnalysisSystemChartViewModel : ViewModel
    {
        public NodalAnalysisSystemChartViewModel(TaskExecution task, SingleBranchOperation operation, NodalAnalysisResult result, string flowRateVariableKey)
        {
            Task = task;
            Operation = operation;
            Result = result;
            FlowRateVariableKey = flowRateVariableKey;
        }

        public TaskExecution Task { get; }

        public SingleBranchOperation Operation { get; }

        public NodalAnalysisResult Result { get; }

        public string FlowRateVariableKey { get; }

        public override string Title => Task?.TaskName;
    }
}
