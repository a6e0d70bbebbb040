/*
 * Picks the flow paths to draw for a wellhead's schematic. The wellhead's own flow paths are the
 * default. For a dual-string well, when a feature flag is on and the workspace, open study and
 * current model are valid, it finds the system performance operation for this wellhead and study.
 * It then replaces the default with paths computed by a perforation split calculator. Any failed
 * check leaves the default, and all the work happens in the constructor.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic.FlowSectionBuilder
{
    public class DiagnosticsDistributedPerforationDrawing
    {
        public IEnumerable<FlowPath> FlowPaths { get; }

        WellHead WellHead { get; }

        public DiagnosticsDistributedPerforationDrawing(WellHead well)
        {
            // WellHead must be set before CanDrawDualString runs, because that check reads it.
            WellHead = well;
            FlowPaths = well.FlowPaths;

            // Every early return below keeps the default paths assigned just above.
            if (!CanDrawDualString())
            {
                return;
            }

            // Reading Current here relies on CanDrawDualString having already rejected a null or
            // bad workspace.
            Study study = WorkspaceDataRoot.Current.OpenStudy;

            if (study == null || !study.IsGood)
            {
                return;
            }

            // get ALDEREL if exists
            var model = Model.StandardDomain.Model.GetCurrentModel();

            if (model == null || !model.IsGood)
            {
                return;
            }

            // Operations with no wellhead are skipped, and if several match both ids, only the
            // first in model order is used.
            var operation = model.Operations.OfType<SystemPerformanceOperation>()
                              .FirstOrDefault(o => o.WellHead != null && o.WellHead.Id == WellHead.Id &&
                                                   o.Study.Id == study.Id);

            if (operation == null)
            {
                return;
            }

            FlowPaths = CalculateFlowPathsForDualString(model, study, operation);
        }

        private bool CanDrawDualString()
        {
            // Cheapest gate first; the workspace check also protects the constructor's later use
            // of Current.
            if (!FeatureAccessManager.FeatureAvailable("PIPESIM_FEAT_SCHEMATIC_DIAGNOSTICS"))
            {
                return false;
            }

            if (!WellHead.IsDualString())
            {
                return false;
            }

            if (WorkspaceDataRoot.Current == null || !WorkspaceDataRoot.Current.IsGood)
            {
                return false;
            }

            return true;
        }

        private IEnumerable<FlowPath> CalculateFlowPathsForDualString(Model.StandardDomain.Model model, Study study,
                                                                       SystemPerformanceOperation operation)
        {
            // Only the operation, the wellhead and the operation's boundary conditions carry data;
            // the three dictionaries start empty.
            SysPerformanceDataProvider provider = new SysPerformanceDataProvider(operation,
                WellHead, (operation).BoundaryConditions, new Dictionary<string, IList<INamedExtension>>(),
                new Dictionary<string, System.Tuple<INamedExtension, INamedExtension>>(),
                new Dictionary<string, Model.StandardDomain.Simulation.Results.NetworkBranchInfoForResults>());

            SpecialPerforationSplitCalculator dualStringCalculator = new SpecialPerforationSplitCalculator(provider);

            return dualStringCalculator.FlowPaths;
        }
    }
}
