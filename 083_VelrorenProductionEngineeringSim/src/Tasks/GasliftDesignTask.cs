/*
 * Opens the gas-lift design view for the equipment item that is the active context. Launch refuses
 * a missing selection, a failed model check and a well that uses gas-lift valves while VPC is
 * active. It then reuses the design operation tied to the open study and that item, or creates and
 * initialises one in a transaction, and passes it to the view service inside a
 * GLDesignModelContext. The constructor registers the view factory, the context deserializer and
 * the equality comparer with the view service.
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
using Velroren.Production.Engineering.Simulation.Gaslift.Design;
using Velroren.Production.Engineering.Simulation.Gaslift.Design.ValveDesign;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

namespace Velroren.Production.Engineering.Simulation.Tasks
{
    public class GasliftDesignTask : GasliftBaseTask
    {
        public GasliftDesignTask() :
            base(CoreStrings.GasliftDesignTask_Label)
        {
            // Registration runs once per task instance, in the constructor, so it is done before
            // any Launch on that instance asks for a GLDesignViewModel.
            RegisterViews();
        }

        public override string Description { get { return CoreStrings.GasliftDesignTask_Tooltip; } }
        public override bool IsGroupDefault { get { return true; } }
        /// <summary>
        /// The running check uses only the label, so a running task of this operation type on any
        /// item counts.
        /// </summary>
        public override bool IsRunning { get { return TaskState.GetRunningTasksByOperationType(CoreStrings.GasliftDesignTask_Label).Any(); } }
        public override string KeyTipAccessText { get { return "GLD"; } }
        public override ImageSource LargeImage { get { return ImageKey.TaskGasliftDesign.ToImageSource(ImageSizes.Size32x32); } }
        public override ImageSource SmallImage { get { return ImageKey.TaskGasliftDesign.ToImageSource(ImageSizes.Size16x16); } }

        public override bool Launch(out string error)
        {
            var model = DataHelper.GetCurrentWorkspaceModel();
            var strErrMsg = error = string.Empty;
            var isOk = true;

            if (_stateService.ActiveContext == null)
            {
                error = FormatErrorString(CoreStrings.NoEquipmentSelectionErrorMsg);
                return false;
            }

            // ValidateModel can stop the launch in two ways: returning false exits here, while
            // clearing isOk skips the body below and returns false at the end.
            if (!ValidateModel(ref error, model, strErrMsg, ref isOk))
            {
                return false;
            }

            if (isOk)
            {
                var validObject = _stateService.ActiveContext.TryResolveAs<ModelItem>();
                if (validObject is WellHead)
                {
                    WellHead wellhead = validObject as WellHead;
                    if (wellhead.UseGasliftValve && VpcFlag.IsVpcActive())
                    {
                        error = FormatErrorString("VPC not supported for Gas lift design");
                        return false;
                    }
                }
                WorkspaceDataRoot dataRoot = GetWorkspaceDataRoot();
                Study currentStudy = (dataRoot == null) ? null : dataRoot.OpenStudy;
                GLDesignOperation gLDesignOperation = null;
                // An operation is reused only if it is a design operation, an open study exists
                // and equals the operation's study, and the operation's context has the active
                // context as its durable id. With no data root or no open study, currentStudy is
                // null, nothing matches and a new operation is created.
                foreach (Operation op in model.Operations)
                {
                    if (op is GLDesignOperation && currentStudy != null && op.Study == currentStudy && op.Context != null && op.Context.DurableId == _stateService.ActiveContext)
                    {
                        gLDesignOperation = op as GLDesignOperation;
                        break;
                    }
                }
                if (gLDesignOperation == null || gLDesignOperation.Context.DurableId != _stateService.ActiveContext)
                {
                    // The new operation is locked before any property is written, and Commit comes
                    // after InitializeContext. For example, an item named W-1 produces the name
                    // "W-1 - " followed by the design label.
                    using (var txn = NuDataManager.NewTransaction())
                    {
                        gLDesignOperation = model.CreateGLDesignOperation();
                        txn.Lock(gLDesignOperation);
                        gLDesignOperation.Context = validObject;
                        gLDesignOperation.Name = string.Format("{0} - {1}", ((NamedItem)validObject).Name, CoreStrings.GasliftDesignTask_Label);
                        if (dataRoot != null)
                        {
                            gLDesignOperation.Study = dataRoot.OpenStudy;
                        }
                        gLDesignOperation.InitializeContext(validObject);
                        txn.Commit();
                    }
                }

                // A fresh valve provider is assigned on every launch, whether the operation was
                // found or just created.
                gLDesignOperation.GasliftValveProvider = new Gaslift.Design.ValveDesign.GasliftValveProvider();
                error = string.Empty;
                _viewService.AddOrActivateView<IModelContext, GLDesignViewModel>(new GLDesignModelContext(gLDesignOperation));
            }

            if (isOk)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A well reports true without consulting the base when the model uses either gas fluid
        /// mode, or when it uses gas-lift valves under VPC. Launch still refuses that VPC case.
        /// Non-wells and other wells get the base result.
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

            if (VpcFlag.IsVpcActive() && selectedWell.UseGasliftValve)
            {
                return true;
            }

            return base.GetTaskContextState(context);
        }

        /// <summary>
        /// Builds a view model only for a GLDesignModelContext with a valid durable id. It resolves
        /// the operation inside the CreateView callback and clears its valve installer first.
        /// viewModel stays null unless that callback has run before the return.
        /// </summary>
        private static GLDesignViewModel ViewModelFactory(IModelContext modelContext)
        {
            GLDesignViewModel viewModel = null;

            var context = modelContext as GLDesignModelContext;
            if (context != null && context.DurableIdValid)
            {
                modelContext.CreateView(
                    () =>
                        {
                            var dataSource = FacadeAccessor.Resolve<GLDesignOperation>(context.DurableId);
                            dataSource.GasliftValveInstaller = null;
                            viewModel = new GLDesignViewModel(dataSource);
                        });
            }

            return viewModel;
        }

        private void RegisterViews()
        {
            _viewService.RegisterMainView<IModelContext, GLDesignViewModel, TaskView>(ViewModelFactory, StreamSerializer.Deserialize<GLDesignModelContext>, ViewModelEqualityComparer);
        }

        /// <summary>
        /// A view matches a context only when the durable id is valid and resolves to the same
        /// operation the view model holds as its data source.
        /// </summary>
        private static bool ViewModelEqualityComparer(IModelContext context, GLDesignViewModel model)
        {
            return (context.DurableIdValid) && model.DataSource.Equals(FacadeAccessor.Resolve<GLDesignOperation>(context.DurableId));
        }
    }
}
