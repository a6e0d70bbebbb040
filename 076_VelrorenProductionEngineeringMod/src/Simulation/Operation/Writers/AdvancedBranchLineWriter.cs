/*
 * Describes a branch line writer tied to one well head: it builds a display name from the branch
 * end nodes, builds its constraint id from its first and last equipment, and accepts a constraint
 * only when some equipment has a network but no well string. The well head passed to the
 * constructor is kept and returned by the overridden WellHead property, which GetDisplayName
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    public class AdvancedBranchLineWriter : BranchLineWriter
    {
        private readonly WellHead WellHeadInternal;

        public AdvancedBranchLineWriter(string branchName, string startNodeName, string endNodeName, CheckValveOptions blockFlow, bool skipBranch, IEnumerable<RateConstraintItem> validConstraints, IEnumerable<NamedItem> equipments, WellHead well)
            : base(branchName, startNodeName, endNodeName, blockFlow, skipBranch, validConstraints, equipments, true)
        {
            // The field must be set before DisplayName is computed, because GetDisplayName reads
            // WellHead.
            WellHeadInternal = well;
            DisplayName = GetDisplayName();
        }

        protected override void SetConstraintId()
        {
            if (!IsValid)
            {
                return;
            }

            // Needs at least one item in Equipments, since First() and Last() throw on an empty
            // sequence; with a single item both arguments are the same equipment.
            ConstraintId = GenerateUniqueId(Equipments.First(), Equipments.Last());
        }

        protected override WellHead WellHead
        {
            get { return WellHeadInternal; }
        }

        protected override bool IsValidForConstraint()
        {
            if (Equipments == null || !Equipments.OfType<Equipment>().Any())
            {
                return false;
            }

            // True only when at least one Equipment item has a Network and no WellString;
            // non-Equipment items in the list are ignored.
            return
                Equipments.OfType<Equipment>().Any(
                    e => e.Network != null && e.WellString == null);
        }

        private string GetDisplayName()
        {
            if (!IsValid)
            {
                return BranchName;
            }
            string wellHeadName = WellHead.Name;
            // An end node whose name starts with the well head name is shown as the well head
            // name, so well head "W1" with nodes "W1_out" and "J2" gives "W1-J2".
            string startName = StartNodeName.StartsWith(wellHeadName) ? wellHeadName : StartNodeName;
            string endName = EndNodeName.StartsWith(wellHeadName) ? wellHeadName : EndNodeName;
            return $"{startName}-{endName}";
        }
    }
}
