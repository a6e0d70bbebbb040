using System.Collections.Generic;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Common.Inspection;
using Infragistics.Windows.DataPresenter;
using System.Linq;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.InspectorGadgets
{
    /// <summary>
    /// Gadget for viewing common chart area properties.
    /// </summary>
    public class ChartAreaGadgetViewModel<T> : Velroren.Production.Ofm.Charts.Common.InspectorGadgets.ChartAreaGadgetViewModel
        where T : GraphViewModelBase
    {
        /// <summary>
        /// Gets whether this gadget can work on the picked object.
        /// </summary>
        /// <param name="pickInfo">Picking Information to compute applicability from.</param>
        public static bool IsApplicable(PickInfo pickInfo)
        {
            // A null pick or any object that is not a T, including a graph of another
            // GraphViewModelBase type, makes the gadget inapplicable.
            return pickInfo != null && pickInfo.PickedObject is T;
        }

        /// <summary>
        /// Gets a value indicating whether this gadget can work on the current selection.
        /// </summary>
        /// <param name="pickInfo">Current selection picking information.</param>
        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            // Delegates to the static check so the instance override and external callers apply
            // the same rule.
            return ChartAreaGadgetViewModel<T>.IsApplicable(pickInfo);
        }

        /// <summary>
        /// Adds items to display for this model/object.
        /// </summary>
        /// <param name="allItems">List of root items to add UI items to.</param>
        /// <param name="pickInfo">Current selection picking information.</param>
        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            // pickInfo is dereferenced without a null check, so callers must pass a non-null pick.
            var linechart = pickInfo.PickedObject as T;
            // The "as T" cast yields null when the picked object is not a T, so nothing is added;
            // this keeps the method harmless if called without a prior applicability check.
            if (linechart == null) { return; }

            // Groups appear in the order added: title, then subtitle, then style.
            allItems.Add(this.CreateTitleGroup(linechart));
            allItems.Add(this.CreateSubTitleGroup(linechart));
            allItems.Add(this.CreateStyleGroup(linechart));
        }
    }
}
