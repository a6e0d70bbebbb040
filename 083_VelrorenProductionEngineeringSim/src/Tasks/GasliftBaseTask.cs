/*
 * Forms the shared base for gas-lift tasks on a single branch, holding the view and state services
 * that derived tasks use. GetVisualState turns a selection into a context item through the
 * overridable GetContextObject, checks the well, and then looks up in TaskState whether the task
 * already ran for that item. ValidateModel checks the item in the state service's active context
 * before a launch. It reports the first failure through a formatted error string. Both services
 * must be available when the task is constructed.
 */
using System;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Simulation.Tasks
{
    public abstract class GasliftBaseTask : SingleBranchSimulationTask
    {
        protected readonly IStateService _stateService;
        protected readonly IViewService _viewService;

        /// <summary>
        /// Both services come from ServiceDirectory. The private constructor throws
        /// ArgumentNullException if either is missing, so a task cannot exist without them.
        /// </summary>
        protected GasliftBaseTask(string taskName)
            : this(taskName, ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<IStateService>())
        {
        }

        private GasliftBaseTask(string taskName, IViewService viewService, IStateService stateService)
            : base(taskName)
        {
            _viewService = viewService != null ? viewService : throw new ArgumentNullException("viewService");
            _stateService = stateService != null ? stateService : throw new ArgumentNullException("stateService");
        }

        public override string GroupTooltip => CoreStrings.GasliftTasks_Tooltip;

        public override string Group => CoreStrings.Gaslift_Label;

        /// <summary>
        /// Gets the Visual State of the task for a given input object.
        /// </summary>
        public override GuidedTaskVisualState GetVisualState(object obj)
        {
            // Only a selection of exactly one durable id can give a context item. Non-id input, an
            // empty selection or several ids leave item null, which hides the task.
            NamedItem item = null;
            if (obj is System.Collections.Generic.IEnumerable<DurableId> durableIds)
            {
                // An existing array is reused, so the selection is enumerated only once more.
                DurableId[] ids = durableIds as DurableId[] ?? durableIds.ToArray();

                if (ids.Count() == 1)
                    item = GetContextObject(ids.First().TryResolveAs<NamedItem>());
            }

            if (item == null || !item.IsActive)
                return GuidedTaskVisualState.Hidden;

            if (!IsWellValidForSingleBranchTask(item as WellHead))
                return GuidedTaskVisualState.Hidden;

            // The task is Enabled only while it has not yet run for this item. For example, one
            // active non-template producing well with tubing and no recorded run gives Enabled,
            // and the same well after a run gives Hidden.
            bool taskRun = GetTaskContextState(item);

            if (!taskRun)
                return GuidedTaskVisualState.Enabled;

            return GuidedTaskVisualState.Hidden;
        }

        /// <summary>
        /// Accepts only a WellHead that is neither a template nor an injection well and whose
        /// default borehole has at least one valid tubing string. Every other item gives null, and
        /// GetVisualState hides the task.
        /// </summary>
        protected virtual NamedItem GetContextObject(NamedItem item)
        {
            var wellHead = item as WellHead;

            if (wellHead != null

                // For every other task, the current well is for activation. (FO - 6632 - Well Summary Task)
                // For Gaslift tasks, it is not well but its completion can get eligible for activation.
                && !wellHead.IsTemplate
                && !wellHead.IsInjection
            )
            {
                // FO-29256 - no Tubing check
                bool hasTubingString = wellHead.DefaultBorehole.WellStrings.Any(x => x.IsValidTubing);

                if (!hasTubingString)
                    return null;

                return item;
            }

            return null;
        }

        protected override bool GetTaskContextState(NamedItem context)
        {
            // A null context counts as not run. Otherwise the state is keyed by the task Name
            // together with the item Id.
            if (context == null)
                return false;

            return TaskState.GetTaskState(new TaskContext(Name, context.Id));
        }

        /// <summary>
        /// Checks the active context one step at a time and stops at the first failing step. On
        /// failure it sets error to a formatted message and returns false. It returns true only
        /// when every check passes and isvalid is still true.
        /// </summary>
        protected bool ValidateModel(ref string error,Model.StandardDomain.Model model, string errorMsg, ref bool isvalid)
        {
            var activeContext = _stateService.ActiveContext.TryResolveAs<ModelItem>();
            var namedItemObject = activeContext as NamedItem;
            // An active context that is not a NamedItem, or is inactive, fails before any other
            // check.
            if (namedItemObject == null || !namedItemObject.IsActive)
            {
                error = FormatErrorString(CoreStrings.SelectedItemIsInActiveErrorMsg);
                return false;
            }
            // Only non-template wells, sources, and junctions treated as sources get the detailed
            // checks. Any other item goes straight to the isvalid test at the end.
            if ((namedItemObject is WellHead && !((WellHead)namedItemObject).IsTemplate) ||
                ((namedItemObject is Junction && ((Junction)namedItemObject).TreatAsSource) || namedItemObject is Source))
            {
                var equipmentObject = namedItemObject as Equipment;
                if (equipmentObject is Source || (equipmentObject is Junction && ((Junction)equipmentObject).TreatAsSource))
                {
                    var activeBranchEquipments = DisplaySensitivitiesHelper.FindActiveBranchEquipmentsIfNotNull(model.Networks[0],
                        equipmentObject, null);
                    // Fails when the active branch found from the selected source is exactly one
                    // item and that item is the selection itself.
                    if (activeBranchEquipments.Count == 1 && activeBranchEquipments.First().Equals(equipmentObject))
                    {
                        error = FormatErrorString(CoreStrings.StartEquipmentSelectionErrorMsg1);
                        return false;
                    }
                }
                else if (equipmentObject is WellHead && !((WellHead)namedItemObject).IsTemplate)
                {
                    var currentWell = equipmentObject as WellHead;
                    string errormessage;
                    if (!currentWell.IsSolvable(out errormessage))
                    {
                        // The message is the generic not-solvable text followed by " : " and the
                        // reason that IsSolvable returned.
                        string messageBoxText = String.Format("{0} : {1}", CoreResourceStrings.Validation_Well_Not_Solvable, errormessage);
                        error = FormatErrorString(messageBoxText);
                        return false;
                    }

                    // Only the first borehole is inspected, and only its first non-tubing string.
                    // It fails when that string has downhole equipment but no Perforation among
                    // it.
                    var invalidTubingString = currentWell.Boreholes.First().WellStrings.FirstOrDefault(x => !x.IsValidTubing);
                    if (invalidTubingString != null && invalidTubingString.DownholeEquipment != null)
                    {
                        int downholeEquipmentCount = invalidTubingString.DownholeEquipment.Count(x => x is Perforation);
                        if (downholeEquipmentCount == 0)
                        {
                            error = FormatErrorString(CoreStrings.ErrorMessage_NoComp);
                            return false;
                        }
                    }

                    // An injection well must have a well stream outlet.
                    if (currentWell.IsInjection && currentWell.WellStreamOutlet == null)
                    {
                        error = FormatErrorString(CoreStrings.ErrorMessage_InletNotDefined);
                        return false;
                    }
                }
                else
                    SingleBranchSimulationTask.ValidateSelectedEquipment(model, out errorMsg, ref isvalid, equipmentObject);
            }
            // isvalid may already be false from the caller or be set false by
            // ValidateSelectedEquipment. In that case errorMsg, possibly overwritten by that call,
            // becomes the reported error.
            if (!isvalid)
            {
                error = FormatErrorString(errorMsg);
                return false;
            }

            return true;
        }
    }
}
