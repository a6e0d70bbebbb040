/*
 * Base class for simulation tasks that run on a single branch, placing them in the Simulation menu
 * category. GetVisualState turns a selection into an enabled or disabled guided-task state. It
 * filters the selection through GetContextObject and IsWellValidForSingleBranchTask, then defers
 * to the derived GetTaskContextState. ValidateSelectedEquipment and FormatErrorString are shared
 * helpers for building launch-failure messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
using Velroren.Production.Engineering.Simulation.PTProfile.ViewModels;
using Velroren.Production.Engineering.UI.Primitives;

namespace Velroren.Production.Engineering.Simulation.Tasks
{
    /// <summary>
    /// All simulation related task operations have to be derived from this abstract class. It partially implements 
    /// simulation related methods providing a common concrete implementation
    /// </summary>
    public abstract class SingleBranchSimulationTask : TaskBase
    {
        /// <summary>
        /// Defines category of the task, for grouping it in menu
        /// </summary>
        public override TaskCategory TaskCategory { get { return TaskCategory.Simulation; } }

        #region Abstract methods
        /// <summary>
        /// Derived classes need to return a bool for a specific task type for attaching PVT Lock Icon to tasks in the studi tool
        /// </summary>
        /// <returns></returns>
        protected abstract bool GetTaskContextState(NamedItem context);
        #endregion

        /// <summary>
        /// Passes the task name through to TaskBase unchanged.
        /// </summary>
        protected SingleBranchSimulationTask(string taskName)
            : base(taskName)
        { }

        /// <summary>
        /// Pattern-Match to well not being "template" or "injector".
        /// </summary>
        /// <param name="well"></param>
        /// <returns></returns>
        protected virtual bool IsWellValidForSingleBranchTask(WellHead well)
        {
            // A null well means the item is not a well head, so non-well items are not rejected by
            // this check.
            if (well == null)
                return true;

            // For example, a non-template production well passes, while a template well or an
            // injection well is rejected.
            return (!well.IsTemplate && (well.WellType != WellType.Injection));
        }

        private NamedItem GetContextObject(NamedItem item)
        {
            if (item != null)
            {
                // Because && binds tighter than ||, this accepts a non-template WellHead, any
                // Source, or a Junction whose TreatAsSource is true. Every other item, and null,
                // gives null.
                if (item is WellHead && ((WellHead)item).IsTemplate == false || item is Source || (item is Junction && ((Junction)item).TreatAsSource == true))
                {
                    return item;
                }
                else
                {
                    return null;
                }

            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Every path sets isvalid to false and assigns errorMsg, so a caller that reaches this
        /// method always reports a failure. Only the choice of message varies.
        /// </summary>
        internal static void ValidateSelectedEquipment(Model.StandardDomain.Model model, out string errorMsg, ref bool isvalid, ModelItem resolvedActiveContext)
        {
            // For a junction not treated as a source, the message depends on its branch. If the
            // first network's active branch holds only the junction itself,
            // StartEquipmentSelectionErrorMsg2 is used; otherwise JunctionNotTreatAsSourceErrorMsg
            // is used.
            if (resolvedActiveContext is Junction && (resolvedActiveContext as Junction).TreatAsSource == false)
            {
                Equipment equipment = resolvedActiveContext as Equipment;

                List<NamedItem> activebranchequipments = DisplaySensitivitiesHelper.FindActiveBranchEquipmentsIfNotNull(model.Networks[0], equipment);

                if (activebranchequipments.Count == 1 && activebranchequipments.First().Equals(equipment))
                {
                    isvalid = false;
                    errorMsg = CoreStrings.StartEquipmentSelectionErrorMsg2;
                    return;
                }

                isvalid = false;

                errorMsg = CoreStrings.JunctionNotTreatAsSourceErrorMsg;

                return;
            }

            // Items that are not junctions, or junctions already treated as sources, get the
            // generic JunctionNotTreatAsSourceErrorMsg1.
            isvalid = false;

            errorMsg = CoreStrings.JunctionNotTreatAsSourceErrorMsg1;
        }

        public override GuidedTaskVisualState GetVisualState(object obj)
        {
            NamedItem item = null;
            var itemDurableIds = obj as IEnumerable<DurableId>;
            // Only a selection of exactly one DurableId is considered. Zero or several selected
            // items, or a non-enumerable object, leave item null, and the task is disabled.
            if (itemDurableIds != null && itemDurableIds.Count() == 1)
            {
                item = GetContextObject(itemDurableIds.First().TryResolveAs<NamedItem>());
            }
            // A resolved item must also be active and pass the well check, so template and
            // injection wells are disabled here.
            if (item == null || !(item.IsActive)  || !IsWellValidForSingleBranchTask(item as WellHead))
            {
                return GuidedTaskVisualState.Disabled;
            }

            // When the derived class reports the item as already selected for this task, the task
            // is disabled; otherwise it is enabled.
            bool isSelected = GetTaskContextState(item);
            return isSelected ? GuidedTaskVisualState.Disabled : GuidedTaskVisualState.Enabled;
        }

        protected string FormatErrorString(string message)
        {
            // Fills the launch-failure template with the task's DisplayName as the first argument
            // and the specific message as the second.
            return string.Format(CoreStrings.Message_TaskLaunchFailure, DisplayName, message);
        }
    }
}
