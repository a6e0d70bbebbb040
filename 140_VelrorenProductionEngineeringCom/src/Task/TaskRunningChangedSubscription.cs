using System;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Common
{
    public class TaskRunningChangedSubscription : StandardEventSubscription<ITaskService, EventArgs>
    {
        public TaskRunningChangedSubscription(ITaskService eventPublisher, EventHandler<EventArgs> del, bool useWeakDelegate = false)
            : base(eventPublisher, del, (x, y) => x.TaskRunningChanged += y, (x, y) => x.TaskRunningChanged -= y, useWeakDelegate)
        {
        }
    }
}
