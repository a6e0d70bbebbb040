using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>The desktop's register of tasks: the modules register theirs, the ribbon and the results viewers list them.</summary>
    public interface ITaskService
    {
        event NotifyCollectionChangedEventHandler TaskRegistryChanged;

        event EventHandler<EventArgs> TaskRunningChanged;

        IEnumerable<ITask> GetAllRegisteredTasks();

        void RegisterTask(ITask task);

        void RegisterLoadingTask(string operationId, bool isLoading);

        bool HasRunningTasks();

        bool LaunchTask(ITask task);
    }
}
