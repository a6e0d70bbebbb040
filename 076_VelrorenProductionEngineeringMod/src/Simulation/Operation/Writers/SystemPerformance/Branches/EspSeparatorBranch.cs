/*
 * Models a branch that links an ESP's separator to a tubing section of a well string, and
 * registers the ESP as its only added equipment. BoundaryLines yields one heat-transfer
 * pressure-drop report, but only when the branch's tubing section type is the expected one. That
 * is casing normally, or second tubing for the outer string of a concentric completion whose inner
 * string is shorter. The returned flow path is an emptied clone and no equipment is mapped for
 * results. JunctionNames yields one virtual junction named after whichever end label is not the
 * ESP.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    /// <summary>
    /// Represents an ESP separator branch of a SystemPerformance
    /// </summary>
    internal partial class EspSeparatorBranch : NodeToNodeBranch
    {
        private readonly ESP _esp;
        private readonly WellString _wellString;

        public EspSeparatorBranch(FlowPath flowPath, ESP esp, FlowDirectionType flowDirection, WellString ws, SysPerformanceBranchCollection branches)
            : base(flowPath, SystemBranchType.EspSeparator, branches)
        {
            // The ESP is required and a null throws here; ws is used below without a check.
            _esp = esp ?? throw new ArgumentNullException(nameof(esp));
            FlowDirection = flowDirection;
            AddEquipment(Esp);
            TubingSectionsType = ws.TubingSectionsType;
            _wellString = ws;
        }

        public ESP Esp => _esp;

        public override IEnumerable<SimulationBoundaryTagFlowNodeBase> BoundaryLines()
        {
            // Casing is the default expected section, and it is replaced below only in the
            // concentric, shorter-inner, outer-string case.
            bool isExpectedSection = TubingSectionsType == TubingSectionsType.Casing;
            if (WellStringTopBottomHelper.IsConcentricString &&
                WellStringTopBottomHelper.InnerIsShorterThanOuter &&
                _wellString.IsOuterString)
            {
                isExpectedSection = TubingSectionsType == TubingSectionsType.SecondTubing;
            }

            if (!isExpectedSection)
            {
                // Any other section type yields no boundary lines at all.
                yield break;
            }

            // The tubing section found at the branch's starting depth supplies the report name.
            var tubingSection = _wellString.GetTubingAtDepth(FromMd);
            // Production puts the junction of the ESP's own string first; other directions put the
            // separator label first, followed by the junction of this branch's string.
            string fromLabel = FlowDirection == FlowDirectionType.Production
                ? $"{Branches.GetTubingJunctionName(Esp.WellString)} {Branches.GetEspSeparatorLabel()}"
                : $"{Branches.GetEspSeparatorLabel()} {Branches.GetTubingJunctionName(_wellString)}";

            string name = Branches.GetNamePlusWellName($"TubingSection {tubingSection.Name}");
            yield return new PressureDropReportHeatTransfer(Esp, FlowDirection, fromLabel, name, Branches);
        }

        public override FlowPath GetFlowPath(SysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            // The clone keeps the path's settings, while Clear leaves no nodes to simulate along
            // this branch.
            var flowPath = this.flowPath.Clone();
            flowPath.Clear();
            return flowPath;
        }

        public override IEnumerable<INamedExtension> JunctionNames
        {
            get
            {
                // If the from end is the ESP, the junction is named after the to end, and
                // otherwise after the from end, so the ESP name itself is never yielded as a
                // junction.
                if (FromLabel == Esp.Name)
                {
                    yield return new VirtualJunction(ToLabel);
                }
                else
                {
                    yield return new VirtualJunction(FromLabel);
                }
            }
        }

        public override IEnumerable<INamedExtension> EquipmentMapForResults => Enumerable.Empty<INamedExtension>();
    }
}
