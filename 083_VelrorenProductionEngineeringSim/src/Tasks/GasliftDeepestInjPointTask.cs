/*
 * Provides the gas-lift deepest injection point task. Launch validates the active context through
 * the base ValidateModel. It then reuses the GLDipOperation of the open study whose context is the
 * active item, or creates one inside a data transaction. Either way the operation gets a valve
 * provider, and its view is added or activated. This task relaxes the base eligibility rules: it
 * drops the tubing check and treats wells in injection-fluid models as already run, which hides
 * the task for them.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Simulation.Gaslift.Design;
using Velroren.Production.Engineering.Simulation.Gaslift.Design.ValveDesign;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

using Velroren.Production.Engineering.Common;
namespace Velroren.Production.Engineering.Simulation.Tasks
{
    public class GasliftDeepestInjPointTask : GasliftBaseTask
    {
        public GasliftDeepestInjPointTask() : base(CoreStrings.GasliftDeepestInjectionPointTask_Label)
        {
            RegisterViews();
        }

        public override string Description => CoreStrings.GasliftDeepestInjectionPointTask_Tooltip;

        /// <summary>
        /// Running state is looked up by the task label as operation type, so it is true if any
        /// such task is running, whatever its context.
        /// </summary>
        public override bool IsRunning =>
            TaskState.GetRunningTasksByOperationType(CoreStrings.GasliftDeepestInjectionPointTask_Label).Any();

        public override string KeyTipAccessText => "l";

        public override ImageSource LargeImage => ImageKey.TaskGasliftDip.ToImageSource(ImageSizes.Image32px);

        public override ImageSource SmallImage => ImageKey.TaskGasliftDip.ToImageSource(ImageSizes.Image16px);

        public override bool Launch(out string error)
        {
            Model.StandardDomain.Model model = DataHelper.GetCurrentWorkspaceModel();
            // Both messages start empty, so a successful launch reports an empty error.
            string errorMsg = error = String.Empty;
            var isvalid = true;
            if (_stateService.ActiveContext == null)
            {
                error = FormatErrorString(CoreStrings.NoEquipmentSelectionErrorMsg);
                return false;
            }
            if (!ValidateModel(ref error, model, errorMsg, ref isvalid))
            {
                return false;
            }
            if (!isvalid)
            {
                return false;
            }
            var activeContext = _stateService.ActiveContext.TryResolveAs<ModelItem>();
            var currentWorkspace = GetWorkspaceDataRoot();
            var currentStudy = currentWorkspace == null ? null : currentWorkspace.OpenStudy;
            GLDipOperation currentOp = GetOperation(model, currentStudy);
            // A found operation is kept only if its context is still the active item. In that case
            // only its branch end and outlet pressure are reinitialized, with false passed.
            // Otherwise a fresh operation is created.
            if (currentOp == null || currentOp.Context.DurableId != _stateService.ActiveContext)
                currentOp = CreateOperation(model, activeContext, currentWorkspace);
            else
                currentOp.InitializeTaskBranchEndAndOutletPressure(false);
            // Reused and new operations alike get a provider here if they have none.
            if (currentOp.GasliftValveProvider == null)
                currentOp.GasliftValveProvider = new GasliftValveProvider();

            error = String.Empty;
            _viewService.AddOrActivateView<IModelContext, GLDipViewModel>(new GLDipModelContext(currentOp));

            return true;
        }

        /// <summary>
        /// The new operation is locked within the transaction before its fields are set, and
        /// everything is committed together. The name is "&lt;item name&gt; - &lt;task label&gt;",
        /// for example "Well-1 - " followed by the label. The Study is set only when a workspace
        /// root exists.
        /// </summary>
        private static GLDipOperation CreateOperation(Model.StandardDomain.Model model, ModelItem resolvedActiveContext, WorkspaceDataRoot root)
        {
            GLDipOperation newOp;
            using (var txn = NuDataManager.NewTransaction())
            {
                newOp = model.CreateGLDipOperation();
                txn.Lock(newOp);
                newOp.Context = resolvedActiveContext;
                // ValidateModel has already rejected active items that are not a NamedItem, so on
                // the Launch path this cast holds.
                newOp.Name =
                    String.Format(
                        "{0} - {1}", ((NamedItem)resolvedActiveContext).Name,
                        CoreStrings.GasliftDeepestInjectionPointTask_Label);
                if (root != null)
                    newOp.Study = root.OpenStudy;
                newOp.InitializeContext(resolvedActiveContext);
                txn.Commit();
            }
            return newOp;
        }

        private GLDipOperation GetOperation(Model.StandardDomain.Model model, Study currentStudy)
        {
            // With no open study nothing matches and null is returned. Otherwise the first
            // GLDipOperation in that study whose context is the active item is returned.
            GLDipOperation currentOp = model.Operations.Where(op => op is GLDipOperation
                                                                          && currentStudy != null
                                                                          && op.Study == currentStudy
                                                                          && op.Context != null
                                                                          && op.Context.DurableId == _stateService.ActiveContext)
                                                                          .Select(op => op as GLDipOperation)
                                                                          .FirstOrDefault();
           return currentOp;
        }

        /// <summary>
        /// Unlike the base version there is no tubing requirement. Any non-template, non-injection
        /// well qualifies as the context.
        /// </summary>
        protected override NamedItem GetContextObject(NamedItem item)
        {
            var wellHead = item as WellHead;

            if (wellHead != null

                    // For every other task, the current well is for activation. (FO - 6632 - Well Summary Task)
                    // For Gaslift tasks, it is not well but its completion can get eligible for activation.
                    && !wellHead.IsTemplate
                    && !wellHead.IsInjection
                )
            {
                return item;
            }

            return null;
        }

        protected override bool GetTaskContextState(NamedItem context)
        {
            var context1 = context as WellHead;
            if (context1 == null)
                return base.GetTaskContextState(context);
            Model.StandardDomain.Model currentWorkspaceModel = DataHelper.GetCurrentWorkspaceModel();
            // For a well in a model whose fluid type is gas or water injection, the task reports
            // as run, so GetVisualState hides it. Other contexts use the base TaskState lookup.
            if (currentWorkspaceModel.FluidType ==  FluidMode.GasInjection || currentWorkspaceModel.FluidType == FluidMode.WaterInjection)
                return true;
            return base.GetTaskContextState(context);
        }

        private static GLDipViewModel ViewModelFactory(IModelContext modelContext)
        {
            // Null is returned unless the context is a GLDipModelContext with a valid durable id
            // and the CreateView delegate assigns the view model.
            GLDipViewModel viewModel = null;
            var context = modelContext as GLDipModelContext;
            if (context != null && context.DurableIdValid)
                modelContext.CreateView(
                    () => viewModel = new GLDipViewModel(FacadeAccessor.Resolve<GLDipOperation>(context.DurableId)));
            return viewModel;
        }

        private void RegisterViews()
        {
            _viewService.RegisterMainView<IModelContext, GLDipViewModel, TaskView>(
                ViewModelFactory,
                StreamSerializer.Deserialize<GLDipModelContext>,
                ViewModelEqualityComparer,
                false);
        }

        private static bool ViewModelEqualityComparer(IModelContext context, GLDipViewModel model)
        {
            // An invalid id never matches. Otherwise the view matches when its DataSource equals
            // the resolved GLDipOperation.
            return context.DurableIdValid && model.DataSource.Equals(FacadeAccessor.Resolve<GLDipOperation>(context.DurableId));
        }
    }
}
