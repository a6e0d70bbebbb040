/*
 * Works out which equipment each well string of a wellhead delivers flow to, and stores that as
 * the string's outlet equipment. FixOutletEquipment picks a basic or an advanced path. The basic
 * path sets one WellOutletEquipment on the wellhead. The advanced path checks each casing or
 * tubing string whose outlet is some other equipment, keeps that outlet if it still shares a
 * network branch with the wellhead, and otherwise picks a new one from the branch on the string's
 * port. FindConnectedEquipments must fill the port snapshot before
 * GetWellStringForAdvancedWellHead or GetConnections read it; it then builds equipment paths per
 * well string and collects the names of the equipment it places. Writes go through transactions
 * that lock each object before assigning it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain.Helpers
{
    internal class WellHeadEquipmentHelper
    {
        [NotNull] private readonly WellHead _wellhead;

        /// <summary>
        /// Stays null when the single-argument constructor is used; it is read only by
        /// GetBoundaryConditionPairForWellHead.
        /// </summary>
        [CanBeNull] private readonly Operation _operation;

        /// <summary>
        /// Maps each advanced port number to the wellhead's connections on that port, as captured
        /// at the start of FindConnectedEquipments.
        /// </summary>
        private Dictionary<int, IEnumerable<Connection>> SnapshotConnection =>
            _snapshotConnection;

        private Operation Operation => _operation;

        [NotNull] private WellString CasingWellString => _wellhead.DefaultBorehole.CasingWellString;

        [NotNull]
        private WellString TubingWellString => _wellhead.DefaultBorehole.TubingWellString;

        [NotNull]
        private WellString SecondaryTubingWellString => _wellhead.DefaultBorehole.SecondaryTubingWellString;

        [NotNull] private Equipment WellOutletEquipment => _wellhead.WellOutletEquipment;

        [NotNull] private Network Network => _wellhead.Network;

        [NotNull]
        private readonly Dictionary<int, IEnumerable<Connection>> _snapshotConnection = new Dictionary<int, IEnumerable<Connection>>();

        /// <summary>
        /// IsEquipmentValid compares exact runtime types against this list, so subclasses of these
        /// types are not rejected.
        /// </summary>
        [NotNull]
        private readonly IEnumerable<Type> _objectTypes = new[]
            {typeof(Junction), typeof(Sink), typeof(Source)};

        /// <summary>
        /// Holds branches that had no well string of their own but were merged into one's path by
        /// FindConnectedEquipments.
        /// </summary>
        [NotNull] private readonly HashSet<Branch> _processedNoneWellBranch = new HashSet<Branch>();

        public IEnumerable<Branch> ProcessedNoneWellBranches => _processedNoneWellBranch;

        /// <summary>
        /// Names are added by both GetEquipments(Branch) and the merge loop and are never cleared,
        /// so they accumulate across calls.
        /// </summary>
        [NotNull]
        private readonly HashSet<string> _surfaceEquipmentNames = new HashSet<string>();

        public HashSet<string> SurfaceEquipmentNames => _surfaceEquipmentNames;

        public WellHeadEquipmentHelper([NotNull] WellHead wellhead)
        {
            _wellhead = wellhead;
        }

        public WellHeadEquipmentHelper([NotNull] WellHead wellhead, [CanBeNull] Operation operation)
        {
            _wellhead = wellhead;
            _operation = operation;
        }

        public void FixOutletEquipment()
        {
            if (_wellhead.IsAdvancedType())
            {
                FixAdvanceOutletEquipment();
                return;
            }

            FixBasicOutletEquipment();
        }

        /// <summary>
        /// Points every well string of the default borehole back at the wellhead, except the one
        /// matching ignoredWellString by DurableId; a null argument resets all of them, and a
        /// single commit applies every change.
        /// </summary>
        public void FixOutletForNonConnectedWellStrings([CanBeNull] WellString ignoredWellString)
        {
            using (var transaction = NuDataManager.NewTransaction())
            {
                foreach (WellString ws in _wellhead.DefaultBorehole.WellStrings)
                {
                    if (ignoredWellString != null && ws.DurableId == ignoredWellString.DurableId)
                    {
                        continue;
                    }

                    transaction.Lock(ws);
                    ws.OutletEquipment = ws.Borehole.WellHead;
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Returns equipment paths keyed by well string Id, not by port number, despite the local
        /// variable's name. The first pass assigns branches to strings and the second merges the
        /// leftover branches into those paths.
        /// </summary>
        public Dictionary<int, List<Equipment>> FindConnectedEquipments()
        {
            // Refreshes the snapshot on each call, overwriting earlier entries for the same ports,
            // so the lookups below see the current wiring.
            foreach (int portNr in WellHead.AdvancedWellPortsNameMap.Keys)
            {
                _snapshotConnection[portNr] = _wellhead.GetConnections(portNr);
            }

            Dictionary<int, List<Equipment>> wellStringsPathEquipments = new Dictionary<int, List<Equipment>>();

            Dictionary<int, WellString> portNrWellString = new Dictionary<int, WellString>();
            List<Branch> branches = new List<Branch>();

            foreach (Branch branch in _wellhead.FindInnerBranches(false))
            {
                WellString branchWellString = GetWellStringForAdvancedWellHead(_wellhead, branch);
                // No string is found when the wellhead is not the advanced type, or when the
                // branch touches no outlet port; such branches wait for the second pass.
                if (branchWellString == null)
                {
                    branches.Add(branch);
                    continue;
                }

                // If two branches resolve to the same string, the later one replaces the earlier
                // path.
                wellStringsPathEquipments[branchWellString.Id] = GetEquipments(branch).ToList();
                portNrWellString[branchWellString.Id] = branchWellString;
            }

            // Each leftover branch joins at most one path: the break stops at the first string, in
            // dictionary order, whose end equipment connects to it.
            foreach (Branch branch in branches)
            {
                foreach (var kvp in wellStringsPathEquipments)
                {
                    WellString ws = portNrWellString[kvp.Key];
                    int wellStringPort = GetWellStringPortNr(ws);

                    if (!IsBranchEquipmentConnectToWellEquipment(wellStringPort, kvp.Value, branch))
                    {
                        continue;
                    }

                    List<Equipment> branchEquipments = branch.Nodes.ToList();

                    bool isInjectionWS = ws.FlowDirectionType == FlowDirectionType.Injection;

                    // The branch is recorded even when all of its nodes are already on the path.
                    _processedNoneWellBranch.Add(branch);
                    foreach (Equipment equipment in branchEquipments)
                    {
                        if (kvp.Value.Contains(equipment))
                        {
                            continue;
                        }

                        // Injection prepends and production appends: path [A,B] with branch nodes
                        // [X,Y] becomes [Y,X,A,B] for injection and [A,B,X,Y] otherwise.
                        if (isInjectionWS)
                        {
                            kvp.Value.Insert(0, equipment);
                        }
                        else
                        {
                            kvp.Value.Add(equipment);
                        }

                        SurfaceEquipmentNames.Add(equipment.Name);
                    }

                    break;
                }
            }

            return wellStringsPathEquipments;
        }

        /// <summary>
        /// Returns false for null and for anything whose exact type is Junction, Sink or Source, so
        /// those are never chosen as outlets.
        /// </summary>
        private bool IsEquipmentValid([CanBeNull] Equipment equipment)
        {
            if (equipment == null)
            {
                return false;
            }

            return !_objectTypes.Contains(equipment.GetType());
        }

        /// <summary>
        /// Returns true only when the outlet is set and is not the string's own wellhead; a null
        /// outlet gives false. These are the strings the advanced fix re-checks.
        /// </summary>
        private static bool IsWellStringNotAssignedOutletEquipment([NotNull] WellString wellString)
        {
            return wellString.OutletEquipment != null &&
                   wellString.OutletEquipment != wellString.Borehole.WellHead;
        }

        /// <summary>
        /// Strings already pointing at the wellhead, or with no outlet, are left untouched.
        /// </summary>
        private void FixAdvanceOutletEquipment()
        {
            Dictionary<WellString, bool> wellStringsWithSettingFlags = new Dictionary<WellString, bool>
            {
                { CasingWellString, IsWellStringNotAssignedOutletEquipment(CasingWellString) },
                { TubingWellString, IsWellStringNotAssignedOutletEquipment(TubingWellString) }
            };

            // The secondary tubing string is considered only in a two-tubing configuration.
            if (_wellhead.IsTwoTubingConfiguration())
            {
                wellStringsWithSettingFlags.Add(SecondaryTubingWellString,
                    IsWellStringNotAssignedOutletEquipment(SecondaryTubingWellString));
            }

            // Returns before opening a transaction when no string needs checking.
            if (wellStringsWithSettingFlags.Values.All(t => !t))
            {
                return;
            }

            // All strings are fixed in one transaction with a single commit, so the changes apply
            // together.
            using (var transaction = NuDataManager.NewTransaction())
            {
                ICollection<Branch> wellBranches = Network.GetWellBranch(_wellhead);

                foreach (var kvp in wellStringsWithSettingFlags.Where(kvp => kvp.Value))
                {
                    FixOutletForWellString(wellBranches, kvp.Key, transaction);
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Keeps WellOutletEquipment when it is the wellhead itself or shares a network branch with
        /// it. If no branch contains the wellhead, the outlet is reset to the wellhead. Otherwise
        /// it becomes the first non-junction node of that branch for injection wells, and the last
        /// non-junction node for other wells.
        /// </summary>
        private void FixBasicOutletEquipment()
        {
            if (_wellhead == WellOutletEquipment)
            {
                return;
            }

            ICollection<Branch> wellBranches = Network.GetWellBranch(_wellhead);
            bool next = wellBranches.Any(b =>
                b.Nodes.Contains(WellOutletEquipment) &&
                b.Nodes.Contains(_wellhead));

            if (next)
            {
                return;
            }

            var tubingBranch = wellBranches.FirstOrDefault(b => b.Nodes.Contains(_wellhead));

            if (tubingBranch == null)
            {
                TransactionHelper.InsideTransaction(_wellhead, transaction =>
                {
                    _wellhead.WellOutletEquipment = _wellhead;
                });
                return;
            }

            Equipment eq = (_wellhead.WellType == WellType.Injection
                ? tubingBranch.Nodes.First(n => !(n is Junction))
                : tubingBranch.Nodes.Last(n => !(n is Junction)));

            TransactionHelper.InsideTransaction(_wellhead, transaction => { _wellhead.WellOutletEquipment = eq; });
        }

        /// <summary>
        /// Keeps the string's outlet if it shares a network branch with the wellhead. Otherwise it
        /// takes the equipment of the branch on the string's port. An empty list, which occurs only
        /// for NoFlow, resets the outlet to the wellhead. If no branch uses the port, the list
        /// holds only the wellhead.
        /// </summary>
        private void FixOutletForWellString([NotNull] ICollection<Branch> wellBranches,
            [NotNull] WellString wellString, INuTransaction transaction)
        {
            var wellStringOutletEquipment = wellString.OutletEquipment;
            bool next = wellBranches.Any(b =>
                b.Nodes.Contains(wellStringOutletEquipment) &&
                b.Nodes.Contains(_wellhead));

            if (next)
            {
                return;
            }

            List<Equipment> pathEquipment = GetEquipments(GetWsTubingSection(wellString), wellBranches).ToList();

            if (!pathEquipment.Any())
            {
                transaction.Lock(wellString);
                wellString.OutletEquipment = wellString.Borehole.WellHead;
                return;
            }

            // Flow direction decides which end of the path is the outlet, skipping equipment that
            // IsEquipmentValid rejects.
            Equipment outlettEquipment = wellString.FlowDirectionType == FlowDirectionType.Injection
                ? pathEquipment.First(IsEquipmentValid)
                : pathEquipment.Last(IsEquipmentValid);

            transaction.Lock(wellString);
            wellString.OutletEquipment = outlettEquipment;
        }

        /// <summary>
        /// A null branch list is replaced by the wellhead's well branches. Port -1 (NoFlow) yields
        /// an empty sequence. Otherwise the result is the nodes of the first branch whose first or
        /// last connection meets the wellhead on that port, or just the wellhead if no branch does.
        /// </summary>
        private IEnumerable<Equipment> GetEquipments(WellHead.FlowPathOpenTypes wsTubingSection,
            IEnumerable<Branch> branches)
        {
            if (branches == null)
            {
                branches = Network.GetWellBranch(_wellhead);
            }

            int portNr = GetWellStringPort(wsTubingSection);
            if (portNr < 0)
            {
                return Enumerable.Empty<Equipment>();
            }

            foreach (Branch branch in branches)
            {
                var connection = new[] {branch.FirstConnection, branch.LastConnection};
                // GetPortNr tries the first connection before the last, so a branch meeting the
                // wellhead at both ends is judged by its first connection.
                var curPort = GetPortNr(connection);

                if (curPort != portNr)
                {
                    continue;
                }

                return branch.Nodes;
            }

            return new[] {_wellhead};
        }

        /// <summary>
        /// Returns the wellhead-side port of the first connection that touches the wellhead,
        /// checking the start end before the end end, and -1 if none touches it.
        /// </summary>
        private int GetPortNr(IEnumerable<Connection> connections)
        {
            foreach (Connection c in connections)
            {
                if (c.StartEquipment == _wellhead)
                {
                    return c.StartPort;
                }

                if (c.EndEquipment == _wellhead)
                {
                    return c.EndPort;
                }
            }

            return -1;
        }

        /// <summary>
        /// Converts a flow path into the wellhead port number that GetEquipments compares with
        /// connection ports; -1 marks no flow, and any unlisted enum value throws.
        /// </summary>
        private static int GetWellStringPort(WellHead.FlowPathOpenTypes wsTubingSection)
        {
            switch (wsTubingSection)
            {
                case WellHead.FlowPathOpenTypes.NoFlow:
                    return -1;
                case WellHead.FlowPathOpenTypes.Annulus:
                    return 3;
                case WellHead.FlowPathOpenTypes.TubingOne:
                    return 1;
                case WellHead.FlowPathOpenTypes.TubingTwo:
                    return 2;
                default:
                    throw new ArgumentOutOfRangeException(nameof(wsTubingSection), wsTubingSection, null);
            }
        }

        /// <summary>
        /// Tubing is checked before casing. A valid tubing that is short or outer maps to TubingTwo
        /// (port 2), other valid tubing to TubingOne (port 1), a valid casing to Annulus (port 3),
        /// and anything else to NoFlow.
        /// </summary>
        private static WellHead.FlowPathOpenTypes GetWsTubingSection(WellString ws)
        {
            if (ws.IsValidTubing)
            {
                if (ws.IsShortString || ws.IsOuterString)
                {
                    return WellHead.FlowPathOpenTypes.TubingTwo;
                }

                return WellHead.FlowPathOpenTypes.TubingOne;
            }

            if (ws.IsValidCasing)
            {
                return WellHead.FlowPathOpenTypes.Annulus;
            }

            return WellHead.FlowPathOpenTypes.NoFlow;
        }

        /// <summary>
        /// Gathers the operation's boundary conditions tied to the target wellhead, matched by Id.
        /// These are perforations whose string's borehole belongs to it, plus well-stream nodes
        /// that are the wellhead itself. Both filters are deferred LINQ queries, so they run when
        /// the result is enumerated.
        /// </summary>
        private IEnumerable<BoundaryPair> GetBoundaryConditionPairForWellHead(WellHead targetWellHead)
        {
            var well = targetWellHead;

            IEnumerable<BoundaryPair> perfBoundary = Operation.BoundaryConditions
                .Where(b =>
                {
                    if (!(b.BoundaryNode is Perforation perf))
                        return false;
                    return perf.WellString.Borehole.WellHead.Id == well.Id;
                });

            IEnumerable<BoundaryPair> equipmentBoundary = Operation.BoundaryConditions
                .Where(b =>
                {
                    if (!b.IsWellStreamNode)
                        return false;

                    if (!(b.BoundaryNode is WellHead wellHead))
                        return false;

                    return wellHead.Id == well.Id;
                });

            return perfBoundary.Concat(equipmentBoundary);
        }

        /// <summary>
        /// Picks the advanced port key by the string's section type: Casing gives OutletBottom,
        /// Tubing gives OutletTop, and any other type falls to OutletMiddle.
        /// </summary>
        private int GetWellStringPortNr(WellString wellString)
        {
            switch (wellString.TubingSectionsType)
            {
                case TubingSectionsType.Casing:
                {
                    return WellHead.AdvancedWellPortsNameMap
                        .First(kvp => kvp.Value == WellHead.AdvancedPortNameType.OutletBottom).Key;
                }
                case TubingSectionsType.Tubing:
                {
                    return WellHead.AdvancedWellPortsNameMap
                        .First(kvp => kvp.Value == WellHead.AdvancedPortNameType.OutletTop).Key;
                }
                default:
                {
                    return WellHead.AdvancedWellPortsNameMap
                        .First(kvp => kvp.Value == WellHead.AdvancedPortNameType.OutletMiddle).Key;
                }
            }
        }

        /// <summary>
        /// Returns true when any connection of the branch shares equipment with a connection of the
        /// path's first or last equipment. If an end equipment is the wellhead, only its snapshot
        /// connections on the string's port count. An empty branch or path gives false.
        /// </summary>
        private bool IsBranchEquipmentConnectToWellEquipment(int wellStringPort, [NotNull] List<Equipment> wellEquipments,
            [NotNull] Branch branch)
        {
            if (!branch.Connections.Any() || !wellEquipments.Any())
            {
                return false;
            }

            List<Connection> portConnection = GetConnections(wellEquipments.First(), wellStringPort).ToList();

            List<Connection> wellConnection = GetConnections(wellEquipments.Last(), wellStringPort).ToList();

            foreach (var connection in branch.Connections)
            {
                if (portConnection.Any(c =>
                        c.Equipments.Contains(connection.StartEquipment) ||
                        c.Equipments.Contains(connection.EndEquipment)))
                {
                    return true;
                }

                if (wellConnection.Any(c =>
                        c.Equipments.Contains(connection.StartEquipment) ||
                        c.Equipments.Contains(connection.EndEquipment)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the branch nodes unchanged, recording each node's name as a side effect.
        /// </summary>
        private IEnumerable<Equipment> GetEquipments([NotNull] Branch branch)
        {
            IEnumerable<Equipment> branchEquipments = branch.Nodes;
            foreach (var changeWellEquipment in branchEquipments)
            {
                SurfaceEquipmentNames.Add(changeWellEquipment.Name);
            }

            return branchEquipments;
        }

        /// <summary>
        /// Finds the string whose port first has, in snapshot order, a connection touching the
        /// branch's non-wellhead equipment. If that first matching port is not an outlet, null is
        /// returned without trying later ports. Example: for a branch [wellhead, V1] with a
        /// connection wellhead→V1 on the OutletTop port, the result is TubingWellString.
        /// </summary>
        [CanBeNull]
        private WellString GetWellStringForAdvancedWellHead([NotNull] WellHead wellh, [NotNull] Branch branch)
        {
            if (!wellh.IsAdvancedType() || !SnapshotConnection.Any())
            {
                return null;
            }

            // The wellhead is excluded because its own connections would match every port.
            List<Equipment> branchEquipments = branch.Nodes.Except(new[] { wellh }).ToList();
            if (!branchEquipments.Any())
            {
                return null;
            }

            foreach (var kvp in SnapshotConnection)
            {
                Connection connection = kvp.Value.FirstOrDefault(c =>
                    branchEquipments.Contains(c.StartEquipment) ||
                    branchEquipments.Contains(c.EndEquipment));

                if (connection == null)
                {
                    continue;
                }

                switch (WellHead.AdvancedWellPortsNameMap[kvp.Key])
                {
                    case WellHead.AdvancedPortNameType.OutletTop:
                        return wellh.DefaultBorehole.TubingWellString;
                    case WellHead.AdvancedPortNameType.OutletMiddle:
                        return wellh.DefaultBorehole.SecondaryTubingWellString;
                    case WellHead.AdvancedPortNameType.OutletBottom:
                        return wellh.DefaultBorehole.CasingWellString;
                    default:
                        return null;
                }
            }

            return null;
        }

        /// <summary>
        /// The wellhead's connections are taken from the snapshot for the one port, whose keys come
        /// from the same map as portNr, so the lookup succeeds once the snapshot is filled. Any
        /// other equipment returns all of its connections, and portNr is ignored.
        /// </summary>
        private IEnumerable<Connection> GetConnections([NotNull] Equipment equipment, int portNr)
        {
            return _wellhead.Id == equipment.Id
                ? SnapshotConnection[portNr]
                : equipment.GetConnections();
        }
    }
}
