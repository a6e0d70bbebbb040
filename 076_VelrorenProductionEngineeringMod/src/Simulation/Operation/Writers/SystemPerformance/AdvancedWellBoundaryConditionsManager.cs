/*
 * Builds boundary-condition pairs for one owner well from two injected creator functions. An
 * inflow pair is made for each active perforation that lies on one of the owner well's flow paths;
 * the pair is then named, given a flow direction and activated. Outlet pairs for well strings come
 * from the source creator and are allowed only when CanHaveOutletCondition accepts the string,
 * which depends on the tubing configuration and the open flow-path flags. Inflow creation gives
 * null for a missing or not-good well, or for any well other than the owner. isNetwork decides
 * whether the perforation name replaces the name the creator set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    public class AdvancedWellBoundaryConditionsManager
    {
        private readonly WellHead ownerWell;
        private readonly bool isNetwork;

        /// <summary>
        /// The caller's boundaryPairs collection is passed straight into these creators. This class
        /// never adds pairs to it itself.
        /// </summary>
        private readonly Func<Source, Equipment, ICollection<BoundaryPair>, BoundaryPair> sourceBoundaryConditionCreator;
        private readonly Func<WellHead, FluidLink, ICollection<BoundaryPair>, BoundaryPair> inflowBoundaryConditionCreator;

        private WellHead OwnerWell
        {
            get
            {
                return ownerWell;
            }
        }
        private bool IsNetwork
        {
            get
            {
                return isNetwork;
            }
        }
        private Func<Source, Equipment, ICollection<BoundaryPair>, BoundaryPair> SourceBoundaryConditionCreator
        {
            get
            {
                return sourceBoundaryConditionCreator;
            }
        }
        private Func<WellHead, FluidLink, ICollection<BoundaryPair>, BoundaryPair> InflowBoundaryConditionCreator
        {
            get
            {
                return inflowBoundaryConditionCreator;
            }
        }

        public AdvancedWellBoundaryConditionsManager(
            WellHead well,
            Func<Source, Equipment, ICollection<BoundaryPair>, BoundaryPair> sourceBoundaryConditionCreator,
            Func<WellHead, FluidLink, ICollection<BoundaryPair>, BoundaryPair> inflowBoundaryConditionCreatorFunc,
            bool isNetwork)
        {
            this.sourceBoundaryConditionCreator = sourceBoundaryConditionCreator;
            ownerWell = well;
            inflowBoundaryConditionCreator = inflowBoundaryConditionCreatorFunc;
            this.isNetwork = isNetwork;
        }

        public void CreateWellBoundaryCondition(WellHead well, ICollection<BoundaryPair> boundaryPairs)
        {
            // Only active perforations in the default borehole's casing string are collected.
            // IsPerforationOnFlowPath checks activity again for each one.
            List<Perforation> perfs = well.DefaultBorehole.CasingWellString.DownholeEquipment.OfType<Perforation>().Where(p => p.IsActive).ToList();

            foreach (Perforation perf in perfs)
            {
                CreatePerforationBoundaryCondition(well, boundaryPairs, perf);
            }
        }

        private void CreatePerforationBoundaryCondition(WellHead well, ICollection<BoundaryPair> boundaryPairs, Perforation perforation)
        {
            // A perforation that is not on any flow path of the owner well gets no boundary
            // condition.
            if (!IsPerforationOnFlowPath(perforation))
            {
                return;
            }

            BoundaryPair inflowBoundaryPair = CreateInflowBoundaryCondition(well, perforation, boundaryPairs);

            // In network mode the name chosen by the creator is kept. Otherwise the pair takes the
            // perforation's name.
            if (!IsNetwork)
            {
                inflowBoundaryPair.Name = perforation.Name;
            }
            inflowBoundaryPair.FlowDirectionType = FlowDirectionType.Production;

            IEnumerable<FlowDirectionType> possibleFlowTypes = OwnerWell.GetPossiblePerforationFlowDirectionTypes(perforation);
            if (possibleFlowTypes.Count() == 1)
            {
                inflowBoundaryPair.FlowDirectionType = possibleFlowTypes.First();
            }
            inflowBoundaryPair.IsActive = true;
        }

        private void CreateOutletBoundaryConditions(
            WellHead wellHead,
            [JetBrains.Annotations.CanBeNull] ICollection<BoundaryPair> boundaryPairs)
        {
            // Each well string of the default borehole is considered, and strings rejected by
            // CanHaveOutletCondition are skipped.
            foreach (WellString well in wellHead.DefaultBorehole.WellStrings)
            {
                if (!CanHaveOutletCondition(well))
                {
                    continue;
                }
                // First() cannot fail here, because CanHaveOutletCondition returns false when a
                // string has no valid section.
                TubingSection firstSection = well.ValidOrderedSections.First();

                BoundaryPair outletBoundaryPair = SourceBoundaryConditionCreator(well.StreamOutlet, wellHead, boundaryPairs);
                // The outlet is a downhole condition tied to the string's stream outlet. It is
                // named after the string's first valid section and uses the string's own flow
                // direction.
                outletBoundaryPair.IsSurfaceCondition = false;
                outletBoundaryPair.WellStreamNode = well.StreamOutlet;
                outletBoundaryPair.Name = firstSection.Name;
                outletBoundaryPair.FlowDirectionType = well.FlowDirectionType;
            }
        }

        /// <summary>
        /// Returns null, without calling the creator, when the well is null, not good, or has a
        /// different Id from the owner well.
        /// </summary>
        public BoundaryPair CreateInflowBoundaryCondition(WellHead well, FluidLink inflow, ICollection<BoundaryPair> boundaryPairs)
        {
            if (well == null || !well.IsGood)
            {
                return null;
            }
            if (well.Id != OwnerWell.Id)
            {
                return null;
            }
            return InflowBoundaryConditionCreator(well, inflow, boundaryPairs);
        }

        public bool CanHaveOutletCondition(WellString ws)
        {
            TubingSection tubingSectionAttachedToOutlet = ws.ValidOrderedSections.FirstOrDefault();
            // A second-tubing string is rejected when the owner well is single-string, before its
            // sections are looked at.
            if (OwnerWell.TubingConfig == TubingConfigType.SingleString && ws.TubingSectionsType == TubingSectionsType.SecondTubing)
            {
                return false;
            }

            if (tubingSectionAttachedToOutlet == null)
            {
                return false;
            }

            // Each string type needs its own flag in the owner's flow-path value. For example, a
            // Tubing string qualifies only if TubingOne is set, and a Casing string only if
            // Annulus is set. Any other type is rejected.
            switch (ws.TubingSectionsType)
            {
                case TubingSectionsType.Casing:
                    return OwnerWell.FlowPathOpenClosedType.HasFlag(WellHead.FlowPathOpenTypes.Annulus);
                case TubingSectionsType.Tubing:
                    return OwnerWell.FlowPathOpenClosedType.HasFlag(WellHead.FlowPathOpenTypes.TubingOne);
                case TubingSectionsType.SecondTubing:
                    return OwnerWell.FlowPathOpenClosedType.HasFlag(WellHead.FlowPathOpenTypes.TubingTwo);

                default:
                    return false;
            }
        }

        private bool IsPerforationOnFlowPath(Perforation perforation)
        {
            Perforation perf = perforation;
            if (perf == null)
            {
                return false;
            }

            if (!perf.IsActive)
            {
                return false;
            }

            // Perforations are matched by Id against the parent objects of flow-path nodes. The
            // search ends at the first flow path that contains the perforation.
            bool flag = false;
            foreach (Extension.FlowPathNodes.FlowPath path in OwnerWell.FlowPaths)
            {
                if (path.Any(f => f.ParentObject is Perforation && ((Perforation)f.ParentObject).Id == perf.Id))
                {
                    flag = true;
                    break;
                }
            }

            return flag;
        }
    }
}
