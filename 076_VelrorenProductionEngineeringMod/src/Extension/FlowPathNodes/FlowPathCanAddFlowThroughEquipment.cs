using Velroren.Production.Engineering.CommonInterfaces;
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
    /// <summary>
    /// Decides whether equipment may be added to a well string's flow path. AllowAll is set true in
    /// the constructor, so CanAdd accepts everything unless a caller clears it.
    /// </summary>
    public class FlowPathCanAddFlowThroughEquipment
    {
        /// <summary>
        /// The range of the first tail pipe, to identify where flow through equipment can be added.
        /// </summary>
        private DoubleRange _ValidInpipeRangeBelowTailPipe { get; set; }

        public bool AllowAll { get; set; }

        /// <summary>
        /// Determine routine, whether this flow path can add flow through equipment.
        /// </summary>
        public FlowPathCanAddFlowThroughEquipment(WellString ws)
        {
            TubingSection first_tail_pipe = ws.FirstTailPipe;
            AllowAll = true;

            if (first_tail_pipe != null)
            {
                // can be multiple but as long as you are under all, it's fine.
                this._ValidInpipeRangeBelowTailPipe = first_tail_pipe.Range;
            }
        }


        public bool CanAdd(Equipment item)
        {
            if (AllowAll) { return true; }

            // Only reached when AllowAll is false. The range stays null when the string has no
            // first tail pipe, so this call needs that range to exist.
            return !_ValidInpipeRangeBelowTailPipe.IsWithin(item.Location.Depth);
        }
    }
}
