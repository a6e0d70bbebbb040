using System.Linq;
using System.Windows.Media;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>The common part of the tasks: the name they are registered under and the defaults they override.</summary>
    public abstract class TaskBase : ITask
    {
        protected TaskBase(string taskName)
        {
            Name = taskName;
        }

        public string Name { get; }

        public virtual string DisplayName => Name;

        public virtual string Description => Name;

        public virtual string KeyTipAccessText => null;

        public virtual string Group => null;

        public virtual string GroupTooltip => null;

        public virtual bool IsGroupDefault => false;

        public virtual TaskCategory TaskCategory => TaskCategory.Simulation;

        public abstract bool IsRunning { get; }

        public abstract ImageSource SmallImage { get; }

        public abstract ImageSource LargeImage { get; }

        public virtual GuidedTaskVisualState GetVisualState(object obj) => GuidedTaskVisualState.Enabled;

        public virtual bool CanLaunch() => !IsRunning;

        /// <summary>Whether the registered task of type T can launch now; true when none is registered.</summary>
        protected static bool CanLaunch<T>() where T : ITask
        {
            var taskService = Velroren.Production.Engineering.Model.Infrastructure.Basics.ServiceDirectory.GetService<ITaskService>();
            var task = taskService == null ? null : taskService.GetAllRegisteredTasks().OfType<T>().Cast<ITask>().FirstOrDefault();
            return task == null || task.CanLaunch();
        }

        public abstract bool Launch(out string error);

        /// <summary>The data root of the open workspace; null when none is open.</summary>
        public static WorkspaceDataRoot GetWorkspaceDataRoot()
        {
            return WorkspaceDataRoot.Current;
        }
    }
}
