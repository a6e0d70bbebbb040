/*
 * Abstract base that ties a task-result view model to its TaskExecution by passing it straight to
 * the domain-object view model base.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Results.Controls
{
    public abstract class TaskResultViewModel : DomainObjectViewModel<TaskExecution>
    {
        #region Constructor
        protected TaskResultViewModel(TaskExecution result)
            : base(result)
        {}
        #endregion
    }
}
