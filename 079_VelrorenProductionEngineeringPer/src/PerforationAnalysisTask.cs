/*
 * Registers and launches the perforation analysis task for a single well. Construction registers a
 * main view whose factory and matching check both resolve a PerforationAnalysisOperation from the
 * model context's durable id. Launch requires an active context. It then reuses an operation of
 * the open study bound to that context, or creates one in a transaction, stamps it with the latest
 * catalog version and adds or activates its view. GetVisualState enables the task only for one
 * selected, active, non-template, valid well head whose task state is false.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Catalogs.SPAN;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Simulation;
using Velroren.Production.Engineering.Simulation.Tasks;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

#endregion

namespace Velroren.Production.Engineering.PerforationAnalysis
{
    /// <summary>
    /// Implementation of Perforation Analysis Task
    /// </summary>
    public class PerforationAnalysisTask : SingleBranchSimulationTask
    {
        private readonly IViewService _viewService;
        private readonly IStateService _stateService;

        /// <summary>
        /// Pulls both services from the service directory; if either is missing, the other
        /// constructor throws.
        /// </summary>
        public PerforationAnalysisTask()
            : this(ServiceDirectory.GetService<IViewService>(),
                ServiceDirectory.GetService<IStateService>())
        {
        }

        public PerforationAnalysisTask(IViewService viewService, IStateService stateService)
            : base(CoreStrings.PerforationAnalysis)
        {
            // The null checks run before RegisterViews, so registration never starts without a
            // view service.
            if (viewService == null)
                throw new ArgumentNullException("viewService");

            if (stateService == null)
                throw new ArgumentNullException("stateService");

            _viewService = viewService;
            _stateService = stateService;

            RegisterViews();
        }

        private void RegisterViews()
        {
            // The factory builds the view model, the deserializer restores a
            // PerforationAnalysisModelContext, and the comparer ties an open view to a context
            // through its operation.
            _viewService.RegisterMainView<IModelContext, PerforationAnalysisViewModel, TaskView>(ViewModelFactory, StreamSerializer.Deserialize<PerforationAnalysisModelContext>, ViewModelEqualityComparer, false);
        }

        private static bool ViewModelEqualityComparer(IModelContext context, PerforationAnalysisViewModel model)
        {
            // A view matches when its data source equals the operation resolved from the context's
            // durable id.
            return model.DataSource.Equals(FacadeAccessor.Resolve<PerforationAnalysisOperation>(context.DurableId));
        }

        private static PerforationAnalysisViewModel ViewModelFactory(IModelContext modelContext)
        {
            // Stays null when the context is not a PerforationAnalysisModelContext or its durable
            // id is invalid. Otherwise the caller gets whatever the CreateView callback has
            // assigned by the time CreateView returns.
            PerforationAnalysisViewModel viewModel = null;
            var context = modelContext as PerforationAnalysisModelContext;
            if (context != null && context.DurableIdValid)
            {
                modelContext.CreateView(() =>
                {
                    viewModel = new PerforationAnalysisViewModel(FacadeAccessor.Resolve<PerforationAnalysisOperation>(context.DurableId));

                });
            }

            return viewModel;
        }

        protected override bool GetTaskContextState(NamedItem context)
        {
            if (context == null)
                return false;

            // The state is looked up by a task context built from the task name and the well's id.
            var taskContext = new TaskContext(CoreStrings.PerforationAnalysis, context.Id);
            return TaskState.GetTaskState(taskContext);
        }

        public override bool Launch(out string error)
        {
            var model = DataHelper.GetCurrentWorkspaceModel();

            string errorMsg;
            // Both are cleared first because error is an out parameter, and errorMsg must be
            // non-null for ValidateActiveContext.
            error = errorMsg = string.Empty;

            bool isValid = true;
            // This call can only set isValid to false, so the initial true stands whenever an
            // active context exists.
            ValidateActiveContext(_stateService, ref errorMsg, ref isValid);
            if (isValid)
            {
                NamedItem seletedItem = _stateService.ActiveContext.TryResolveAs<NamedItem>();
                WorkspaceDataRoot workspaceDataRoot = WorkspaceDataRoot.Current;
                Study currentStudy = workspaceDataRoot == null ? null : workspaceDataRoot.OpenStudy;
                PerforationAnalysisOperation operation = null;


                // Finds an operation of this type in the open study whose context is the active
                // one. With no open study nothing matches, and a new operation is created.
                foreach (Operation opr in model.Operations)
                {
                    if (opr is PerforationAnalysisOperation && currentStudy != null && opr.Study == currentStudy &&
                        opr.Context != null && opr.Context.DurableId == _stateService.ActiveContext)
                    {
                        operation = opr as PerforationAnalysisOperation;
                        break;
                    }
                }

                // Runs when the search found no operation bound to the active context.
                if (operation == null || operation.Context.DurableId != _stateService.ActiveContext)
                {
                    // The new operation is created, locked and configured inside one transaction,
                    // and it is committed as a whole.
                    using (var transaction = NuDataManager.NewTransaction())
                    {
                        operation = model.CreatePerforationAnalysisOperation();
                        transaction.Lock(operation);

                        // Example: a well named W1 gives "W1 - " followed by the task name string.
                        operation.Name = string.Format("{0} - {1}", seletedItem.Name, CoreStrings.PerforationAnalysis);
                        if (workspaceDataRoot != null) operation.Study = workspaceDataRoot.OpenStudy;
                        operation.WellName = seletedItem.Name;
                        operation.GeneratedBy = Environment.UserName;
                        operation.InitializeContext(seletedItem);

                        transaction.Commit();
                    }
                }

                var catalogDataService = ServiceDirectory.GetService<ICatalogDataService>();
                if (catalogDataService != null)
                {
                    // LastOrDefault takes the last catalog version returned. When there is none,
                    // the version number is set to 0.
                    SPANVersionInfo currentVersion = catalogDataService.Get<SPANVersionInfo>(false).LastOrDefault();
                    operation.CatalogVersionNo = currentVersion != null ? currentVersion.VersionID : 0;
                }

                error = string.Empty;
                // The launch result is whatever the view service reports for adding or activating
                // this operation's view.
                return _viewService.AddOrActivateView<IModelContext, PerforationAnalysisViewModel>(new PerforationAnalysisModelContext(operation));
            }

            // Only reached when validation failed; the error text is formatted only when a message
            // is present.
            if (!isValid)
            {
                if (!string.IsNullOrWhiteSpace(errorMsg))
                    error = FormatErrorString(errorMsg);

                return false;
            }
            return true;
        }

        public override string Description
        {
            get { return CoreStrings.PerforationAnalysis_Tooltip; }
        }

        public override string KeyTipAccessText
        {
            get { return "Q"; }
        }

        public override bool IsRunning
        {
            // True when any task of this operation type is running, not only one for the current
            // well.
            get { return TaskState.GetRunningTasksByOperationType(CoreStrings.PerforationAnalysis).Any(); }
        }

        public override GuidedTaskVisualState GetVisualState(object obj)
        {
            NamedItem context = null;

            // Only a single selected durable id yields a context; zero or several ids leave it
            // null, which disables the task.
            if (obj is IEnumerable<DurableId> objList && objList.Count() == 1)
            {
                context = GetContextObject(objList.First().TryResolveAs<NamedItem>());
            }
            
            if (context == null || !context.IsActive)
            {
                return GuidedTaskVisualState.Disabled;
            }

            if (!IsWellValidForSingleBranchTask(context as WellHead))
            {
                return GuidedTaskVisualState.Disabled;
            }
            
            // The task is enabled only when the task state for this well is false.
            bool taskState = GetTaskContextState(context);

            return (!taskState) ? GuidedTaskVisualState.Enabled
                                  : GuidedTaskVisualState.Disabled;
        }

        private NamedItem GetContextObject(NamedItem item)
        {
            if (item != null)
            {
                // Only non-template well heads are accepted as a context; every other item gives
                // null.
                if (item is WellHead && !((WellHead)item).IsTemplate)
                    return item as NamedItem;
            }
            return null;
        }

        /// <summary>
        /// Validates that an active context is selected.
        /// </summary>
        /// <param name="stateService">The state service</param>
        /// <param name="errorMsg">The error message</param>
        /// <param name="isValid">Boolean is valid or not</param>
        private void ValidateActiveContext(IStateService stateService, ref string errorMsg, ref bool isValid)
        {
            // errorMsg is passed by ref, so this checks the caller's variable, which Launch sets
            // to an empty string.
            if (errorMsg == null)
                throw new ArgumentNullException("errorMsg");

            // Returns without touching isValid when a context exists, so an earlier failure from
            // the caller is kept.
            if (stateService == null || stateService.ActiveContext == null)
            {
                isValid = false;
                errorMsg = CoreStrings.NoEquipmentSelectionErrorMsg;
                return;
            }
        }

        public override ImageSource SmallImage
        {
            get { return ImageKey.TaskPerfAnalysis.ToImageSource(ImageSizes.Size16); }
        }

        public override ImageSource LargeImage
        {
            get { return ImageKey.TaskPerfAnalysis.ToImageSource(ImageSizes.Large); }
        }
    }
}
