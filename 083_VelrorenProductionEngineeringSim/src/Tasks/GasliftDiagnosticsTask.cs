/*
 * Opens the gas-lift diagnostics view for the selected well or equipment. Launch runs
 * ValidateActiveContext, which reports through a ref message and flag. It then reuses the
 * diagnostics operation tied to the open study and selected item, or creates and initialises one
 * in a transaction. A reused operation has its branch end and outlet pressure reinitialised
 * instead. GetContextObject narrows eligible items to producing, non-template wells with gas-lift
 * injections that use gas-lift valves. The constructor registers the view factory, context
 * deserializer and equality comparer with the view service.
 */
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Simulation.Gaslift;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

namespace Velroren.Production.Engineering.Simulation.Tasks
{
    public class GasliftDiagnosticsTask : GasliftBaseTask
    {
        public GasliftDiagnosticsTask()
            : base(CoreStrings.GasliftDiagnosticsTask_Label)
        {
            RegisterViews();
        }

        public override string Description { get { return CoreStrings.GasliftDiagnosticsTask_Tooltip; } }
        /// <summary>
        /// The running check uses only the label, so a running diagnostics task on any item counts.
        /// </summary>
        public override bool IsRunning { get { return TaskState.GetRunningTasksByOperationType(CoreStrings.GasliftDiagnosticsTask_Label).Any(); } }
        public override string KeyTipAccessText { get { return "GLG"; } }
        public override ImageSource LargeImage { get { return ImageKey.TaskGasliftDiagnostics.ToImageSource(ImageSizes.Size32x32); } }
        public override ImageSource SmallImage { get { return ImageKey.TaskGasliftDiagnostics.ToImageSource(ImageSizes.Size16x16); } }

        /// <summary>
        /// The validation message goes into strErrMsg, which is formatted into error when
        /// validation fails, so a failed validation returns false with that message.
        /// </summary>
        public override bool Launch(out string error)
        {
            var model = DataHelper.GetCurrentWorkspaceModel();
            var strErrMsg = error = string.Empty;
            var isOk = true;

            // Nothing returns early here. A failure only clears isOk, which skips the body and
            // leaves strErrMsg to be formatted into error at the end.
            ValidateActiveContext(_stateService, model, ref strErrMsg, ref isOk);

            if (isOk)
            {
                // ActiveContext cannot be null here, because validation clears isOk when it is
                // missing.
                var validObject = _stateService.ActiveContext.TryResolveAs<ModelItem>();
                WorkspaceDataRoot dataRoot = GetWorkspaceDataRoot();
                Study currentStudy = (dataRoot == null) ? null : dataRoot.OpenStudy;
                // A match needs an open study equal to the operation's study and a context whose
                // durable id is the active context. Without an open study, currentStudy is null,
                // nothing matches and a new operation is created.
                GLDiagnosticsOperation gLDiagnosticsOperation = (from Operation op in model.Operations
                                                          where op is GLDiagnosticsOperation && currentStudy != null && op.Study == currentStudy && op.Context != null && op.Context.DurableId == _stateService.ActiveContext
                                                          select op as GLDiagnosticsOperation).FirstOrDefault();

                if (gLDiagnosticsOperation == null || gLDiagnosticsOperation.Context.DurableId != _stateService.ActiveContext)
                {
                    using (var txn = NuDataManager.NewTransaction())
                    {
                        gLDiagnosticsOperation = model.CreateGLDiagnosticsOperation();
                        txn.Lock(gLDiagnosticsOperation);
                        gLDiagnosticsOperation.Context = validObject;
                        gLDiagnosticsOperation.Name = string.Format("{0} - {1}", ((NamedItem)validObject).Name, CoreStrings.GasliftDiagnosticsTask_Label);
                        if (dataRoot != null)
                        {
                            gLDiagnosticsOperation.Study = dataRoot.OpenStudy;
                        }
                        gLDiagnosticsOperation.InitializeContext(validObject);
                        txn.Commit();
                    }
                }
                else
                {
                    // Only reused operations take this path; new ones are set up by
                    // InitializeContext inside the transaction above.
                    gLDiagnosticsOperation.InitializeTaskBranchEndAndOutletPressure(false);
                }
                error = string.Empty;
                _viewService.AddOrActivateView<IModelContext, GLDiagnosticsViewModel>(new GLDiagnosticsModelContext(gLDiagnosticsOperation));
            }

            if (isOk)
            {
                return true;
            }

            error = FormatErrorString(strErrMsg);
            return false;
        }

        protected override NamedItem GetContextObject(NamedItem item)
        {
            // Returns the item only for a well that is neither a template nor an injection well,
            // has at least one gas-lift injection and uses gas-lift valves. For example, a
            // producing well with injections but UseGasliftValve false yields null, as does any
            // item that is not a well.
            var wellhead = item as WellHead;
            if (wellhead != null && !wellhead.IsTemplate && !wellhead.IsInjection && wellhead.GasliftInjections.Any() && wellhead.UseGasliftValve)
            {
                return item;
            }
            return null;
        }

        /// <summary>
        /// Either gas fluid mode makes any well eligible without consulting the base. There is no
        /// VPC case here, unlike the design task.
        /// </summary>
        protected override bool GetTaskContextState(NamedItem context)
        {
            var selectedWell = context as WellHead;

            if (selectedWell == null)
            {
                return base.GetTaskContextState(context);
            }

            var model = DataHelper.GetCurrentWorkspaceModel();
            if ((model.FluidType == FluidMode.SubSea_Q_Gas) || (model.FluidType == FluidMode.OnShore_Q_Gas))
            {
                return true;
            }

            return base.GetTaskContextState(context);
        }

        /// <summary>
        /// Returns null unless modelContext is a GLDiagnosticsModelContext with a valid durable id
        /// and the CreateView callback has run before the return. The view model wraps the
        /// operation that id resolves to.
        /// </summary>
        private static GLDiagnosticsViewModel ViewModelFactory(IModelContext modelContext)
        {
            GLDiagnosticsViewModel viewModel = null;

            var context = modelContext as GLDiagnosticsModelContext;
            if (context != null && context.DurableIdValid)
            {
                modelContext.CreateView(() => viewModel = new GLDiagnosticsViewModel(FacadeAccessor.Resolve<GLDiagnosticsOperation>(context.DurableId)));
            }

            return viewModel;
        }

        private void RegisterViews()
        {
            _viewService.RegisterMainView<IModelContext, GLDiagnosticsViewModel, TaskView>(ViewModelFactory, StreamSerializer.Deserialize<GLDiagnosticsModelContext>, ViewModelEqualityComparer);
        }

        /// <summary>
        /// A view matches only when the context's durable id is valid and resolves to the operation
        /// held by the view model.
        /// </summary>
        private static bool ViewModelEqualityComparer(IModelContext context, GLDiagnosticsViewModel model)
        {
            return (context.DurableIdValid) && model.DataSource.Equals(FacadeAccessor.Resolve<GLDiagnosticsOperation>(context.DurableId));
        }

        /// <summary>
        /// Reports through its ref parameters, not a return value. isvalid ends false with errorMsg
        /// set for a missing service or context, an inactive named item, an unsolvable non-template
        /// well, or an injection well without a well-stream outlet. Every other item is judged by
        /// SingleBranchSimulationTask.ValidateSelectedEquipment.
        /// </summary>
        private void ValidateActiveContext(IStateService stateService, Model.StandardDomain.Model model, ref string errorMsg, ref bool isvalid)
        {
            if (stateService == null || stateService.ActiveContext == null)
            {
                isvalid = false;
                errorMsg = CoreStrings.NoEquipmentSelectionErrorMsg;
            }
            else
            {
                var validObject = stateService.ActiveContext.TryResolveAs<ModelItem>();
                if (validObject is NamedItem)
                {
                    // An inactive item ends validation here, before any well or equipment check.
                    isvalid = ((NamedItem)validObject).IsActive;
                    if (!isvalid)
                    {
                        errorMsg = CoreStrings.SelectedItemIsInActiveErrorMsg;
                        return;
                    }
                }
                var namedObject = validObject as NamedItem;
                // isvalid is reset to true so that, for an active item, only the checks below
                // decide the outcome.
                isvalid = true;
                // Template wells skip these well checks and go to the general equipment validation
                // in the else branch.
                if (namedObject is WellHead && !((WellHead)namedObject).IsTemplate)
                {
                    var selectedWell = namedObject as WellHead;
                    string errorMessage;
                    if (!selectedWell.IsSolvable(out errorMessage))
                    {
                        isvalid = false;
                        // The solvability detail follows the prefix, so prefix P and detail D give
                        // "P : D".
                        errorMsg = string.Format("{0} : {1}", CoreResourceStrings.Validation_Well_Not_Solvable, errorMessage);
                    }
                    else if (selectedWell.IsInjection && selectedWell.WellStreamOutlet == null)
                    {
                        isvalid = false;
                        errorMsg = CoreStrings.ErrorMessage_InletNotDefined;
                    }
                }
                else
                {
                    // errorMsg is passed as out, so this call overwrites it whatever the outcome.
                    SingleBranchSimulationTask.ValidateSelectedEquipment(model, out errorMsg, ref isvalid, validObject);
                }
            }
        }
    }
}
