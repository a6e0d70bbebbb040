/*
 * Prunes a branch collection in two stages. The constructor drops branches whose boundary pair
 * exists but is inactive, then snapshots what remains. RemoveInvalidBranches later walks that
 * snapshot and removes from the live collection each branch with a well-labelled end that is a
 * deactivated equipment name with fewer than two connected branches. Deactivated names come from
 * boundary lines whose upper-cased main code matches a fixed code and whose GenerateBoundaryLine
 * result is non-empty.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    using JetBrains.Annotations;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine;

    internal class NetworkTopologyAnalyzer
    {
        private readonly BranchCollection activeBranches;

        private readonly List<Branch> initialBranches;
        
        private BranchCollection ActiveBranches
        {
            get
            {
                return activeBranches;
            }
        }

        private List<Branch> InitialBranches
        {
            get
            {
                return initialBranches;
            }
        }

        public NetworkTopologyAnalyzer(BranchCollection branchCollection)
        {
            activeBranches = branchCollection;
            // Runs before the snapshot, so branches removed here never appear in InitialBranches.
            RemoveBranchesWithInactiveBoundaryPair();
            initialBranches = branchCollection.ToList();
        }

        public void RemoveInvalidBranches()
        {
            // Materialized once so every branch check reuses the same name set.
            string[] deactivatedEquipments = GetDeactivatedEquipments().ToArray();

            // Iterates the snapshot, not ActiveBranches, because the loop removes from
            // ActiveBranches.
            foreach (Branch branch in InitialBranches)
            {
                if (ShouldRemoveBranch(branch, deactivatedEquipments))
                {
                    Trace.WriteLine(StringDecryptor.Decrypt("ʥʓʅʔʆ", 15877) + branch.BranchName);
                    // Remove returning false means the branch was already absent from the live
                    // collection; this is logged, not thrown.
                    if (!ActiveBranches.Remove(branch))
                    {
                        NuLogger.Error(StringDecryptor.Decrypt("ʩʅʟʆʎˊʄʅʞˊʘʏʇʅʜʏˊʈʘʋʄʉʂːˊ", 746) + branch.BranchName + StringDecryptor.Decrypt("ʂʄʉʂʓˊʋʆˊʊʏˏʊʘʃʅ̂ˊʂʊʌʆˊˈ̕ˊʅʈˊˠ̖ˊ̗˘˘˘˘˃ˊ̙ˊ̚˔̮˘˘˘˘˒ˊ̜˘˘˘˘˘˘˘ˊ̝ˊ", 54479));
                    }
                }
            }
        }

        private void RemoveBranchesWithInactiveBoundaryPair()
        {
            // Matches are gathered first and removed afterwards, since removing inside the Where
            // enumeration would change the collection being enumerated.
            List<Branch> branchesWithInactiveBoundaryPair = new List<Branch>();
            foreach (Branch branch in ActiveBranches.Where(branch => branch.BoundaryPair != null && !branch.BoundaryPair.IsActive))
            {
                Trace.WriteLine(StringDecryptor.Decrypt("ʦʅʖʂʗۖ", 38038) + branch.BranchName);
                branchesWithInactiveBoundaryPair.Add(branch);
            }

            foreach (Branch branch in branchesWithInactiveBoundaryPair)
            {
                ActiveBranches.Remove(branch);
            }
        }

        private bool ShouldRemoveBranch(Branch branch, string[] deactivatedEquipments)
        {
            IEnumerable<string> equipments = GetWellEquipmentLabels(branch);
            foreach (string equipment in equipments)
            {
                if (deactivatedEquipments.Contains(equipment))
                {
                    // Counts against the current live collection, so removals earlier in the loop
                    // lower counts for later branches; a count of 0 or 1 triggers removal.
                    int connectedBranches = ActiveBranches.GetConnectedBranches(equipment).Count();
                    if (connectedBranches < 2)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private IEnumerable<string> GetWellEquipmentLabels(Branch branch)
        {
            // A label counts as well equipment only when it differs from its stripped form, so
            // zero, one or two labels are yielded.
            if (branch.FromLabel != branch.FromLabelWithoutWellLabel)
            {
                yield return branch.FromLabel;
            }

            if (branch.ToLabel != branch.ToLabelWithoutWellLabel)
            {
                yield return branch.ToLabel;
            }
        }

        private IEnumerable<string> GetDeactivatedEquipments()
        {
            HashSet<string> excludedBoundaryLine = new HashSet<string>();
            foreach (var boundaryLine in ActiveBranches.BoundaryLines
                         .Where(b => b.MainCode.ToUpper() == StringDecryptor.Decrypt("ʳʬʜʭʩ", 10789)))
            {
                var result = boundaryLine.GenerateBoundaryLine();
                if (!string.IsNullOrEmpty(result))
                {
                    excludedBoundaryLine.Add(boundaryLine.Name);
                }
            }

            // The HashSet keeps each boundary-line name once even if several lines share it.
            return excludedBoundaryLine;
        }
    }
}
