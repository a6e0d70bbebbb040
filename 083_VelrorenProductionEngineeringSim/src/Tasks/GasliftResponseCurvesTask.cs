/*
 * Opens the gas lift response view for the equipment that is currently selected. Launch checks
 * that something is selected and that the model validates. It then looks for a response operation
 * in the open study whose context matches the selection. A match is re-initialized; otherwise a
 * new operation is created inside a transaction. The view service receives a model context
 * wrapping that operation. The constructor registers the view factory, the deserializer and the
 * equality comparer, so the view service can build, restore and match response views.
 */
using System;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Simulation.Gaslift.Design;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Simulation.Gaslift.Design.ValveDesign;

namespace Velroren.Production.Engineering.Simulation.Tasks
{
    public class GasliftResponseCurvesTask : GasliftBaseTask
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GasliftResponseCurvesTask"></see> class.
        /// </summary>
        public GasliftResponseCurvesTask()
                    : base(CoreStrings.GasliftResponseTask_Label)
        {
            // register object classes for serialization/deserialization
            RegisterViews();
        }

        #region Implementation of IGuidedTask

        public override string Description => CoreStrings.GasliftResponseTask_Tooltip;

        public override string Group => CoreStrings.Gaslift_Label;

        /// <summary>
        /// True while at least one task recorded under the gas lift response label is running.
        /// </summary>
        public override bool IsRunning => TaskState.GetRunningTasksByOperationType(CoreStrings.GasliftResponseTask_Label).Any();

        public override string KeyTipAccessText => "GLR";

        public override ImageSource LargeImage => ImageKey.TaskGasliftResponse.ToImageSource(ImageSizes.Image32);

        public override ImageSource SmallImage => ImageKey.TaskGasliftResponse.ToImageSource(ImageSizes.Image16);
        #endregion
        /// <summary>
        /// Launch the gas lift response task view
        /// </summary>
        /// <param name="error">A message if there is an error.</param>
        public override bool Launch(out string error)
        {
            var model = DataHelper.GetCurrentWorkspaceModel();
            // Both the out parameter and the local start empty; ValidateModel can rewrite error
            // and result through its ref parameters.
            var errorMsg = error = string.Empty;
            var result = true;
            // With no selection there is nothing to attach an operation to, so the launch stops
            // with a formatted message.
            if (_stateService.ActiveContext == null)
            {
                error = FormatErrorString(CoreStrings.NoEquipmentSelectionErrorMsg);
                return false;
            }
            if (!ValidateModel(ref error, model, errorMsg, ref result))
            {
                return false;
            }

            if (result)
            {
                var resolvedActiveContext = _stateService.ActiveContext.TryResolveAs<ModelItem>();
                var root = TaskBase.GetWorkspaceDataRoot();
                // Without a workspace root there is no open study, and GetOperation then returns
                // null, so a new operation is created.
                var study = root == null ? null : root.OpenStudy;
                var operation = GetOperation(model, study);
                //initialize if there is a current one.
                if (operation != null && operation.Context.DurableId == _stateService.ActiveContext)
                {
                    operation.InitializeTaskBranchEndAndOutletPressure(false);
                }
                else
                {
                    operation = CreateOperation(model, resolvedActiveContext, root);
                }

                // Reused operations may lack a valve provider, so one is created on demand for
                // both reused and new operations.
                if (operation.GasliftValveProvider == null)
                {
                    // create the valve provider
                    operation.GasliftValveProvider = new GasliftValveProvider();
                }

                error = string.Empty;
                // Activates an existing response view for this operation or adds a new one.
                _viewService.AddOrActivateView<IModelContext, GLResponseViewModel>(new GLResponseModelContext(operation));
            }
            return result;
        }

        /// <summary>
        /// Builds the operation inside a transaction that locks it before any property is set, then
        /// commits. The name joins the context name and the task label, e.g. a well named W1 gives
        /// "W1 - " followed by the label. The study is assigned only when a workspace root exists.
        /// </summary>
        private static GLResponseOperation CreateOperation(Model.StandardDomain.Model model, ModelItem resolvedActiveContext, WorkspaceDataRoot root)
        {
            GLResponseOperation operation;
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                operation = model.CreateGLResponseOperation();
                transaction.Lock(operation);
                operation.Context = resolvedActiveContext;
                operation.Name = $"{((NamedItem)resolvedActiveContext).Name} - {CoreStrings.GasliftResponseTask_Label}";
                if (root != null)
                {
                    operation.Study = root.OpenStudy;
                }
                operation.InitializeContext(resolvedActiveContext);
                transaction.Commit();
            }

            return operation;
        }

        /// <summary>
        /// The gas lift response operation associated with the active context
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="currentStudy">The current study.</param>
        private GLResponseOperation GetOperation(Model.StandardDomain.Model model, Study currentStudy)
        {
            // Matches only response operations in the current study whose context has the same
            // durable id as the selection; returns null when no study is open or nothing matches.
            var glResponseOp = model.Operations
                .Where(op => op is GLResponseOperation && currentStudy != null && op.Study == currentStudy &&
                             op.Context != null && op.Context.DurableId == _stateService.ActiveContext)
                .Select(op => op as GLResponseOperation).FirstOrDefault();

            return glResponseOp;
        }
        protected override bool GetTaskContextState(NamedItem context)
        {
            // Non-wellhead contexts are judged entirely by the base class.
            var wellhead = context as WellHead;
            if (wellhead == null)
            {
                return base.GetTaskContextState(context);
            }

            var model = DataHelper.GetCurrentWorkspaceModel();
            // A wellhead counts as enabled whenever the model's fluid mode is oil-water-gas or
            // oil-gas; other modes defer to the base rule.
            return model.FluidType == FluidMode.OilWaterGas || model.FluidType == FluidMode.OilGas
                ? true
                : base.GetTaskContextState(context);
        }
        private static GLResponseViewModel ViewModelFactory(IModelContext modelContext)
        {
            // The view model is assigned only inside the lambda passed to CreateView, so null is
            // returned unless the context is a valid response context and that lambda runs before
            // this returns.
            GLResponseViewModel viewModel = null;
            var gaslitResponseContext = modelContext as GLResponseModelContext;
            if (gaslitResponseContext != null && gaslitResponseContext.DurableIdValid)
            {
                modelContext.CreateView(() =>
                    viewModel = new GLResponseViewModel(gaslitResponseContext.DurableId.Resolve<GLResponseOperation>()));
            }
            return viewModel;
        }

        private void RegisterViews()
        {
            _viewService.RegisterMainView<IModelContext, GLResponseViewModel, TaskView>(
                ViewModelFactory,
                StreamSerializer.Deserialize<GLResponseModelContext>,
                ViewModelEqualityComparer,
                false);
        }

        private static bool ViewModelEqualityComparer(IModelContext context, GLResponseViewModel model)
        {
            // A view model matches a context only when the context's durable id is valid and
            // resolves to the same operation the view model shows.
            return context.DurableIdValid && model.DataSource.Equals(context.DurableId.Resolve<GLResponseOperation>());
        }
    }
}
