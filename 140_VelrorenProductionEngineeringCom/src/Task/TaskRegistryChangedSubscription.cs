using System.Collections.Specialized;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>A subscription to the tasks registered with (or removed from) the task service.</summary>
    public class TaskRegistryChangedSubscription : EventSubscription<ITaskService, NotifyCollectionChangedEventHandler>
    {
        public TaskRegistryChangedSubscription(ITaskService taskService, NotifyCollectionChangedEventHandler handler)
            : base(taskService, handler, (x, y) => x.TaskRegistryChanged -= y)
        {
            if (taskService != null)
                taskService.TaskRegistryChanged += Fire;
        }

        private void Fire(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsActive)
                SubscriberDelegate(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (EventPublisher != null && !IsDisposed)
                EventPublisher.TaskRegistryChanged -= Fire;
            base.Dispose(disposing);
        }
    }
}
