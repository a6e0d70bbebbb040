#pragma warning disable SA1649 

namespace Velroren.Production.Engineering.Desktop.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Input;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.CommonInterfaces;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    using UiUtilities = Velroren.Production.Engineering.UI.Utilities;

    /// <summary>
    /// A command called by a button to start a task.
    /// </summary>
    internal sealed class TaskLaunchCommand : ICommand
    {
        #region Fields
        private readonly static Dictionary<ITask, TaskLaunchCommand> taskCommands = new Dictionary<ITask, TaskLaunchCommand>();

        private readonly Action<ITask> executedAction;

        private readonly IInvokeMethodService invokeMethodService;
        private ISubscription _stateChangedSubscription;
        private ITask task;
        private bool _canExecute;
        #endregion

        #region TaskCommand
        private event EventHandler _canExecuteChanged = (s, e) => {}; 


        private TaskLaunchCommand(ITask task, Action<ITask> executedAction = null)
        {
            this.Task = task;
            this.executedAction = executedAction;
            IStateService stateService = ServiceDirectory.GetService<IStateService>();
            if (stateService != null)
            {
                this._stateChangedSubscription = new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, this.OnChanged);
            }

            // Get invoke method service to handle the pipesimDispatcher.
            invokeMethodService = ServiceDirectory.GetService<IInvokeMethodService>();
        }

        /// <summary>
        /// New a task command
        /// </summary>
        /// <param name="task">the ITask to be launched</param>
        /// <param name="executedAction">the action that will be executed after execute this task</param>
        /// <returns>task command</returns>
        public static TaskLaunchCommand NewTaskCommand(ITask task, Action<ITask> executedAction = null)
        {
            if (taskCommands.TryGetValue(task, out var tc))
            {
                return tc;
            }

            tc = new TaskLaunchCommand(task, executedAction);
            taskCommands[task] = tc;

            return tc;
        }

        private void OnChanged(ActionEventArgs<string, object, object> n)
        {
            var type = n.Key;
            if (type == WorkspaceActions.WorkspaceChanged)
            {
                this.invokeMethodService?.BeginInvoke(new Action(this.ReExecuteCanExecute), PipesimDispatcherPriority.Background);
            }
        }
        #endregion

        #region ICommand Implementation

        /// <summary>
        /// Gets the task associated with this <code>TaskCommand</code>.
        /// </summary>
        public ITask Task
        {
            get
            {
                return this.task;
            }

            private set
            {
                this.task = value;
            }
        }

        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">
        /// The payload of the invoked command. In this case the parameter is not used.
        /// </param>
        /// <returns>Returns true if the command can be executed</returns>
        public bool CanExecute(object parameter)
        {
            var canExecute = this.Task != null && this.Task.CanLaunch();

            // execute the code when execute status changed.
            if (canExecute == this._canExecute)
            {
                return canExecute;
            }

            this._canExecute = canExecute;
            this._canExecuteChanged(this, null); 
            return canExecute;
        }

        /// <summary>
        /// Occurs when CanExecute changes
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
                _canExecuteChanged += value;
            }

            remove
            {
                CommandManager.RequerySuggested -= value;
                _canExecuteChanged -= value;
            }
        }

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">
        /// The payload of the invoked command. In this case the parameter is not used.
        /// </param>
        public void Execute(object parameter)
        {
            if (this.Task != null)
            {
                StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.LaunchingTask, this.Task.Name);

                UiUtilities.SetCursor(true);

                var taskService = ServiceDirectory.GetService<ITaskService>();
                if (taskService != null)
                {
                    if (taskService.LaunchTask(this.Task))
                    {
                        UiUtilities.SetCursor(false);
                        StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.TaskReady, this.Task.Name);
                    }
                    else
                    {
                        UiUtilities.SetCursor(false);
                        StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.Message_WorkspaceReady);
                    }
                }
            }

            if (this.executedAction != null)
            {
                this.executedAction(this.Task);
            }
        }
        #endregion

        #region private Method
        private void ReExecuteCanExecute()
        {
            this.CanExecute(null);
        }
        #endregion
    }
}
#pragma warning restore SA1649 
