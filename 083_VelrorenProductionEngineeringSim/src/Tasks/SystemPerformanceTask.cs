/*
 * Checks that the active selection is an active well head, then finds the System Performance
 * operation for the open study and that well, or creates one, and opens or activates its view. One
 * cached visual state is shared across the class. Operation-service progress events set it to
 * Processing, while finished events and workspace closing set it back to Disabled. While it reads
 * Processing, GetVisualState returns it without looking at the selection. The constructor
 * registers a view factory, a deserializer and an equality check, and AddOrActivateView later
 * relies on that registration to build or reuse the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Simulation.NetworkSimulation;
using Velroren.Production.Engineering.Simulation.SystemPerformance;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
namespace Velroren.Production.Engineering.Simulation.Tasks
{
    /// <summary>
    /// This class represents System Performance simulation task
    /// </summary>
    internal class SystemPerformanceTask : TaskBase
    {
        private readonly IViewService _viewService;
        private readonly IStateService _stateService;
        /// <summary>
        /// Cached visual state shared by the event handlers and GetVisualState; once Processing, it
        /// stays so until an operation finishes or the workspace closes.
        /// </summary>
        private GuidedTaskVisualState currentVisualState = GuidedTaskVisualState.Disabled;

        /// <summary>
        /// Initializes a new instance of the SystemPerformanceTask class.
        /// </summary>
        public SystemPerformanceTask()
            : this(ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<IOperationService>(typeof(SystemPerformanceOperation)))
        {
        }

        /// <summary>
        /// The state service is taken from the ServiceDirectory instead of being passed in. Both
        /// services must be present, or an ArgumentNullException is thrown before any event is
        /// subscribed.
        /// </summary>
        public SystemPerformanceTask(IViewService viewService, IOperationService operationService)
            : base(CoreStrings.SystemPerformance)
        {
            _stateService = ServiceDirectory.GetService<IStateService>();
            if (_stateService == null)
            {
                throw new ArgumentNullException();
            }
            if (operationService == null)
            {
                throw new ArgumentNullException();
            }

            _viewService = viewService ?? throw new ArgumentNullException();

            // Must run after _viewService is assigned, because registration goes through that
            // field.
            this.RegisterViews();

            // unsubscribe the event handler first to avoid double registration.
            operationService.OperationProgress -= this.OperationService_OperationProgress;
            // Delegate removal only matches a handler with this same instance as its target, so a
            // second subscription is removed only when it comes from this object.
            operationService.OperationProgress += this.OperationService_OperationProgress;

            // unsubscribe the event handler first to avoid double registration.
            operationService.OperationFinished -= this.OperationService_OperationFinished;
            operationService.OperationFinished += this.OperationService_OperationFinished;

            var stateService = ServiceDirectory.GetService<IStateService>();

            if (stateService != null)
            {
                // Routes state-service changes to StateService_Changed; the local reference is not
                // used again after construction.
                var subscription = new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, this.StateService_Changed);
            }
        }

        private void StateService_Changed(ActionEventArgs<string, object, object> e)
        {
            // Only the workspace-closing topic is handled, and every other key is ignored.
            // Resetting to Disabled clears a Processing state left over from the closed workspace,
            // so the next GetVisualState call re-evaluates from scratch.
            if (e.Key == "topic://WorkspaceClosing")
            {
                currentVisualState = GuidedTaskVisualState.Disabled;
            }
        }

        /// <summary>
        /// Gets the image to be displayed when this task is
        /// used in a large button (such as a TaskUi).
        /// </summary>
        public override ImageSource LargeImage
        {
            get { return ImageKey.TaskSystemPerformance.ToImageSource(ImageSizes.Image32); }
        }

        /// <summary>
        /// Gets the image to be displayed when this task is
        /// used in a small button (such as a validation button within an AttentionInfo).
        /// </summary>
        public override ImageSource SmallImage
        {
            get { return ImageKey.TaskSystemPerformance.ToImageSource(ImageSizes.Image16); }
        }

        /// <summary>
        /// Places the task in the simulation category.
        /// </summary>
        public override TaskCategory TaskCategory
        {
            get
            {
                return TaskCategory.Simulation;
            }
        }

        /// <summary>
        /// Gets Description of task.
        /// </summary>
        public override string Description
        {
            get { return CoreStrings.SystemPerformance_Tooltip; }
        }

        /// <summary>
        /// Gets a value indicating whether the task is running or not.
        /// </summary>
        public override bool IsRunning
        {
            get { return TaskState.GetRunningTasksByOperationType(CoreStrings.SystemPerformance).Any(); }
        }

        /// <summary>
        /// Gets the KeyTip access text.
        /// </summary>
        public override string KeyTipAccessText
        {
            get
            {
                return "SP";
            }
        }

        /// <summary>
        /// Checks run in order: the cached Processing state, then a running System Performance task
        /// for the current study's operation, then the selection, and finally the task state of the
        /// selected well. Only the selection check can return Disabled, and only the last check can
        /// return Default.
        /// </summary>
        public override GuidedTaskVisualState GetVisualState(object obj)
        {
            if (currentVisualState == GuidedTaskVisualState.Processing)
            {
                return currentVisualState;
            }

            var ctx = GetCurrentStudyNetworkOperation(GetWorkspaceDataRoot());
            if (ctx != null)
            {
                // Built with id -1 instead of a model item id, so this checks the task state under
                // the System Performance name rather than the state of one selected item.
                var context = new TaskContext(CoreStrings.SystemPerformance, -1);
                var state = TaskState.GetTaskState(context);
                if (state == true)
                {
                    // The Processing result is stored in the field, so later calls return it early
                    // until a finished event or workspace closing resets it.
                    currentVisualState = GuidedTaskVisualState.Processing;
                    return currentVisualState;
                }
            }

            NamedItem context1 = null;
            var listNamedItems = obj as IEnumerable<DurableId>;
            // Only a single selection is considered. For example, a selection of two durable ids
            // leaves context1 null, so the method returns Disabled.
            if (listNamedItems != null && listNamedItems.Count() == 1)
            {
                // GetContextObject filters the resolved item down to an advanced, non-template
                // well head, or null.
                context1 = GetContextObject(listNamedItems.First().TryResolveAs<NamedItem>());
            }

            if (context1 == null || !context1.IsActive)
            {
                return GuidedTaskVisualState.Disabled;
            }

            // An active, valid well with no running task gives Default, which means the task can
            // be launched.
            var taskState = GetTaskContextState(context1);
            if (!taskState)
            {
                return GuidedTaskVisualState.Default;
            }

            return GuidedTaskVisualState.Processing;
        }

        /// <summary>
        /// Each rejection returns false with a formatted message in error; error is only cleared
        /// once the selection has passed both checks.
        /// </summary>
        public override bool Launch(out string error)
        {
            WorkspaceDataRoot root = GetWorkspaceDataRoot();
            Study currentStudy = (root == null) ? null : root.OpenStudy;
            if (this._stateService.ActiveContext == null)
            {
                error = FormatErrorString(CoreStrings.NoEquipmentSelectionErrorMsg);
                return false;
            }

            ModelItem item = this._stateService.ActiveContext.TryResolveAs<ModelItem>();

            // Only a well head is accepted here, so any other selected equipment type gets the
            // inactive-item message.
            WellHead selectedEquipment = item as WellHead;
            if (selectedEquipment == null || !selectedEquipment.IsActive)
            {
                error = FormatErrorString(CoreStrings.SelectedItemIsInActiveErrorMsg);
                return false;
            }

            error = string.Empty;

            var op = this.GetCurrentStudyNetworkOperation(root);
            // A new operation is created only when the open study has none for the active well and
            // a workspace root exists.
            if (op == null && root != null)
            {
                var model = root.Model;

                using (var transaction = NuDataManager.NewTransaction())
                {
                    // The model is locked before the operation is created on it, and the new
                    // operation is locked before its Name and Study are written. Commit applies
                    // all of these changes together.
                    transaction.Lock(model);

                    op = model.CreateSystemPerformanceOperation(selectedEquipment);
                    transaction.Lock(op);

                    // For example, a well named W1 gives "W1 - " followed by the System
                    // Performance string.
                    op.Name = op.Name = selectedEquipment.Name + " - " + Model.StandardDomain.Properties.CoreStrings.SystemPerformance;
                    op.Study = currentStudy;
                    transaction.Commit();
                }
            }

            var context = new SystemPerformanceModelContext(op);
            // A view for this operation context is added, or an existing one is activated, using
            // the factory and comparer registered in RegisterViews.
            this._viewService.AddOrActivateView<IModelContext, SystemPerformanceViewModel>(context);

            return true;
        }

        /// <summary>
        /// Determines whether a task is running for the selected NamedItem.
        /// </summary>
        /// <param name="context">selected namedItem</param>
        /// <returns>true if a task is running for the item otherwise false</returns>
        private bool GetTaskContextState(NamedItem context)
        {
            if (context == null)
            {
                return false;
            }

            // The context's model item Id keys the lookup, together with this task's Name.
            return TaskState.GetTaskState(new TaskContext(this.Name, ((ModelItem)context).Id));
        }

        /// <summary>
        /// Returns the item only when it is a non-template well head of advanced type; anything
        /// else gives null, which GetVisualState shows as Disabled.
        /// </summary>
        protected NamedItem GetContextObject(NamedItem item)
        {
            var wellHead = item as WellHead;
            if (wellHead != null && !wellHead.IsTemplate && wellHead.IsAdvancedType())
            {
                return item;
            }

            return null;
        }

        private static bool ViewModelEqualityComparer(IModelContext context, SystemPerformanceViewModel model)
        {
            // A view matches when the context's durable id is valid and resolves to the same
            // operation the view model holds as its DataSource.
            return context.DurableIdValid &&
                   model.DataSource.Equals(FacadeAccessor.Resolve<SystemPerformanceOperation>(context.DurableId));
        }

        private static SystemPerformanceViewModel ViewModelFactory(IModelContext modelContext)
        {
            SystemPerformanceViewModel viewModel = null;

            // Contexts of another type, or with an invalid durable id, produce no view model.
            if (!(modelContext is SystemPerformanceModelContext context) || !context.DurableIdValid)
                return null;

            // The operation is resolved inside the CreateView callback, and viewModel stays null
            // if the durable id resolves to no operation.
            modelContext.CreateView(() =>
                                        {
                                            var operation =
                                                FacadeAccessor.Resolve<SystemPerformanceOperation>(
                                                    context.DurableId);
                                            if (operation != null)
                                            {
                                                viewModel = new SystemPerformanceViewModel(operation);
                                            }
                                        });

            return viewModel;
        }

        // Gets the System Performance operation of the current study for the active well.
        private SystemPerformanceOperation GetCurrentStudyNetworkOperation(WorkspaceDataRoot root)
        {
            if (root == null)
            {
                return null;
            }

            var currentStudy = root.OpenStudy;

            if (currentStudy == null)
            {
                return null;
            }

            var model = root.Model;
            // Picks the first System Performance operation that belongs to the open study and
            // whose well head's durable id equals the active context. Operations without a well
            // head are skipped.
            return model.Operations.OfType<SystemPerformanceOperation>().FirstOrDefault(op => op.Study == currentStudy && op.WellHead != null && op.WellHead.DurableId == this._stateService.ActiveContext);
        }

        /// <summary>
        /// Subscriber for operation service finished event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void OperationService_OperationFinished(object sender, OperationStatusEventArgs e)
        {
            // The event arguments are ignored, so any finished operation reported by this service
            // resets the state.
            currentVisualState = GuidedTaskVisualState.Disabled;
        }

        /// <summary>
        /// Subscriber for operation service progress event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void OperationService_OperationProgress(object sender, OperationProgressEventArgs e)
        {
            // Any progress report from this service marks the task as Processing, whichever well
            // it concerns.
            currentVisualState = GuidedTaskVisualState.Processing;
        }

        private void RegisterViews()
        {
            _viewService.RegisterMainView<IModelContext, SystemPerformanceViewModel, TaskView>(
                ViewModelFactory,
                StreamSerializer.Deserialize<SystemPerformanceModelContext>,
                ViewModelEqualityComparer,
                false);
        }

        protected string FormatErrorString(string message)
        {
            // Fills the task-launch failure template with this task's DisplayName and the specific
            // message.
            return string.Format(CoreStrings.Message_TaskLaunchFailure, DisplayName, message);
        }
    }
}
