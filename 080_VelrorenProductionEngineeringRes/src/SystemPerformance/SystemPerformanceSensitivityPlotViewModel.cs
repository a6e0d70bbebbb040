using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Results.SystemPerformance
{
    /// <summary>The sensitivity plot tab of a system performance run.</summary>
    public class SystemPerformanceSensitivityPlotViewModel : DomainObjectViewModel<TaskExecution>
    {
        public SystemPerformanceSensitivityPlotViewModel(TaskExecution taskExecution)
            : base(taskExecution)
        {
        }

        public override string Title => DataSource.TaskName;
    }
}
