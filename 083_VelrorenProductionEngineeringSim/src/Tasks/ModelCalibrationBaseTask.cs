/*
 * Shared base for model calibration tasks over a single branch. Each instance gets its view and
 * state services from the service directory. The task is disabled unless the selected equipment
 * passes the single-branch well check and the network checks in CanRunTaskWithActiveContext.
 * Launch reuses the T operation that belongs to the selection in the open study, or creates one in
 * a transaction. It then assigns the selection as context and hands the operation to the
 * subclass's LaunchView. Subclasses supply only the operation factory and the view launch.
 */
using System;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Simulation.Tasks
{
    public abstract class ModelCalibrationBaseTask<T> : SingleBranchSimulationTask where T : ModelCalibrationOperation
    {
        protected readonly IStateService _stateService;
        protected readonly IViewService _viewService;
        protected ModelCalibrationBaseTask(string taskName)
            : this(taskName, ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<IStateService>())
        {
        }

        private ModelCalibrationBaseTask(string taskName, IViewService viewService, IStateService stateService) : base(taskName)
        {
            _viewService = viewService;
            _stateService = stateService;
        }

        #region Implementation of IGuidedTask

        public override string Group => CoreStrings.ModelCalibration_Label;

        public override string GroupTooltip => CoreStrings.ModelCalibration_Tooltip;

        public override bool IsRunning => TaskState.GetRunningTasksByOperationType(CoreStrings.ModelCalibration_Label).Any();

        public override GuidedTaskVisualState GetVisualState(object obj)
        {
            // Resolves to null when the active context is not equipment.
            var selectedItem = _stateService.ActiveContext.TryResolveAs<Equipment>();
            if (!IsWellValidForSingleBranchTask(selectedItem as WellHead))
                return GuidedTaskVisualState.Disabled;

            if (!CanRunTaskWithActiveContext(selectedItem))
            {
                return GuidedTaskVisualState.Disabled;
            }
            return base.GetVisualState(obj);
        }
        /// <summary>
        /// Returns false for no selection. It also returns false when every path from the selection
        /// lacks a leading wellhead and leads only to an injector, and for a source or junction
        /// with no connected flowline. A wellhead that cannot be solved or is an injector returns
        /// false. Everything else passes.
        /// </summary>
        internal static bool CanRunTaskWithActiveContext(Equipment selectedItem)
        {
            if (selectedItem == null)
            {
                return false;
            }

            // Passing null as the end node collects every path leaving the selected equipment.
            var paths = selectedItem.Network.FindAllPathsConnectingNodes(selectedItem, (Equipment)null).ToList();
            if (paths.Any())
            {
                // All must hold for every path, so one path that starts at a wellhead or has a
                // flowline beyond the injector keeps the task available.
                if (paths.All(branch => !(branch.Nodes.First() is WellHead) && HasOnlyInjectorWithoutAnyOtherFlowlines(branch)))
                {
                    return false;
                }
            }

            var paths1 = selectedItem.Network.FindPathsConnectedWithNode(selectedItem, false).ToList();
            if (selectedItem is Source || selectedItem is Junction)
            {
                if (!paths1.Any(e => e is Flowline))
                {
                    return false;
                }
            }

            if (selectedItem is WellHead)
            {
                var wellHead = (WellHead)selectedItem;
                string error;
                if (!wellHead.IsSolvable(out error) || wellHead.IsInjection)
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region Launch

        /// <summary>
        /// Always reports success with an empty error; AssignContext runs on reused and new
        /// operations alike.
        /// </summary>
        public override bool Launch(out string error)
        {
            error = string.Empty;

            var item = _stateService.ActiveContext.TryResolveAs<NamedItem>();
            var operation = GetOperation();

            if (operation == null)
                operation = CreateOperation(item);

            operation.AssignContext(item);
            LaunchView(operation);

            return true;
        }

        /// <summary>
        /// The operation is locked before its study, context and name are set, then committed, e.g.
        /// item "J1" gives "J1 - " followed by the display name.
        /// </summary>
        protected T CreateOperation(NamedItem item)
        {
            var root = TaskBase.GetWorkspaceDataRoot();
            var model = DataHelper.GetCurrentWorkspaceModel();
            T op;
            using (var transaction = NuDataManager.NewTransaction())
            {
                op = CreateModelCalibrationOperation(model);
                transaction.Lock(op);
                op.Study = root.OpenStudy;
                op.Context = item;
                op.Name = $"{item.Name} - {DisplayName}";
                transaction.Commit();
            }
            return op;
        }

        protected abstract T CreateModelCalibrationOperation(Model.StandardDomain.Model model);

        protected abstract void LaunchView(T operation);

        protected T GetOperation()
        {
            var model = DataHelper.GetCurrentWorkspaceModel();
            var operation =
                model.Operations.OfType<T>()
                    .Where(op => IsOperationForActiveContext(op))
                    .FirstOrDefault();
            return operation;
        }

        protected override bool GetTaskContextState(NamedItem context)
        {
            // A null context is never enabled; otherwise the state is looked up by this task's
            // name and the context id.
            return context != null && TaskState.GetTaskState(new TaskContext(Name, context.Id));
        }

        protected bool IsOperationForActiveContext(T op)
        {
            var root = TaskBase.GetWorkspaceDataRoot();
            var currentStudy = root.OpenStudy;
            // Requires an open study, the same study on the operation, a non-null context and a
            // durable id equal to the active selection.
            return currentStudy != null && op.Study == currentStudy && op.Context != null &&
                   op.Context.DurableId == _stateService.ActiveContext;
        }
        /// <summary>
        /// Ignores the first node. If any remaining node is an injection wellhead, it removes the
        /// last node and a flowline directly before it, then reports whether no flowline is left.
        /// For example, [Junction, Flowline, InjWell] leaves [] and gives true. [Junction,
        /// Flowline, J2, Flowline, InjWell] leaves [Flowline, J2] and gives false.
        /// </summary>
        private static bool HasOnlyInjectorWithoutAnyOtherFlowlines( Branch branch)
        {
            var equipments = branch.Nodes.Skip(1).ToList();
            if (equipments.Any(equip => equip is WellHead && ((WellHead) equip).IsInjection))
            {
                equipments.RemoveAt(equipments.Count() - 1);
                if (equipments.Any() && equipments.Last() is Flowline)
                {
                    equipments.RemoveAt(equipments.Count() - 1);
                }
            }

            return !equipments.Any(e => e is Flowline);
        }
	    #endregion
    }
}
