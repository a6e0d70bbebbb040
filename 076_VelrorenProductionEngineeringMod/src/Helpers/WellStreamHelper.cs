using System;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain.Helpers
{
    /// <summary>
    /// Static helper that validates and records which equipment receives a well's produced flow;
    /// every write happens inside one data transaction.
    /// </summary>
    public static class WellStreamHelper
    {
        /// <summary>
        /// Sets the specified Equipment instance as the outlet equipment for a well stream.
        /// For advanced wells, this sets the outlet on the specific well string.
        /// For classic wells, this sets the well outlet equipment on the WellHead.
        /// </summary>
        /// <param name="parameter">The Equipment instance to set as the well stream outlet.</param>
        /// <param name="status">Status object for error reporting.</param>
        /// <returns>The WellString that was modified, or None if the operation failed.</returns>
        public static IStrictOption<WellString> SetEquipmentAsWellStreamOutlet(object parameter, IStatus status)
        {
            WellHead wellHead;
            Equipment equipmentToSetAsOutlet;
            WellString wellString;

            // The validation also resolves the well head and well string, so the write below
            // always acts on what was checked.
            if (!CanFindWellAndCanSetWellStreamOutlet(parameter, out wellHead, out equipmentToSetAsOutlet, out wellString))
            {
                // Invalid input writes nothing and opens no transaction.
                return StrictOption.None<WellString>();
            }

            WellString outletWellString = null;

            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                // Advanced wells keep the outlet on each well string, while classic wells keep it
                // once on the well head.
                if (wellHead.IsAdvancedType())
                {
                    // ADVANCED WELLS: Set on the well string level
                    
                    if (equipmentToSetAsOutlet is WellHead)
                    {
                        // Setting WellHead as outlet means it node contains all well strings
                        // So we set the outlet for all well strings
                        foreach (var ws in wellHead.DefaultBorehole.WellStrings)
                        {
                            // Each well string is locked before it is written. When there are
                            // several, the last one visited is the one returned.
                            transaction.Lock(ws);
                            ws.OutletEquipment = equipmentToSetAsOutlet;
                            outletWellString = ws;
                        }
                    }
                    else if (wellString != null)
                    {
                        // Setting a specific well string as outlet
                        transaction.Lock(wellString);
                        // If the equipment is not a well head and no well string was resolved,
                        // nothing is written, but the empty transaction is still committed.
                        wellString.OutletEquipment = equipmentToSetAsOutlet;
                        outletWellString = wellString;
                    }
                }
                else
                {
                    // CLASSIC WELLS: Set on the WellHead level
                    
                    transaction.Lock(wellHead);
                    // On a classic well this path leaves outletWellString null, so callers get
                    // None even though the write succeeded.
                    wellHead.WellOutletEquipment = equipmentToSetAsOutlet;
                    // For classic wells, there's no specific well string to return
                }

                // All writes are committed together. If an exception is thrown before this point,
                // the using block disposes the transaction without committing.
                transaction.Commit();
            }

            // None can mean either a failed check or a successful classic-well update, so callers
            // cannot treat None as failure alone.
            return outletWellString != null ? StrictOption.Some(outletWellString) : StrictOption.None<WellString>();
        }

        /// <summary>
        /// Checks if the specified Equipment instance can be set as the outlet equipment for a well stream.
        /// For advanced wells, it checks if the equipment connects to any well string in the flow path.
        /// For classic wells, it checks if the equipment connects to the WellHead.
        /// </summary>
        /// <param name="parameter">The Equipment instance to check.</param>
        /// <param name="wellHead">The found WellHead instance, if available.</param>
        /// <param name="equipment">The corresponding Equipment instance of the WellHead, if available.</param>
        /// <param name="wellString">The specific WellString instance for advanced wells, if applicable.</param>
        /// <returns>True if the Equipment can be set as the well stream outlet; otherwise, false.</returns>
        public static bool CanFindWellAndCanSetWellStreamOutlet(object parameter, out WellHead wellHead, out Equipment equipment, out WellString wellString)
        {
            wellHead = null;
            // A parameter of any other type, or null, becomes null here and is rejected below.
            equipment = parameter as Equipment;
            wellString = null;
            
            if (equipment == null || !equipment.IsGood)
            {
                return false;
            }

            // Special case: WellHead with no connections
            if (equipment is WellHead directWellHead)
            {
                // An advanced well head with no connections has no flow path, so it cannot be its
                // own outlet.
                if (directWellHead.IsAdvancedType() && directWellHead.GetConnections().Any() == false)
                {
                    return false;
                }
            }

            if (!FindWellHead(equipment, out wellHead, out wellString))
            {
                return false;
            }

            // Check if equipment can be set as outlet
            return CanSetAsWellStreamOutlet(wellHead, equipment, wellString);
        }

        /// <summary>
        /// Finds the WellHead associated with the provided Equipment and identifies the specific well string for advanced wells.
        /// </summary>
        /// <param name="equipment">The Equipment instance to find the WellHead for.</param>
        /// <param name="foundWellHead">Output parameter to receive the found WellHead instance, if successful.</param>
        /// <param name="connectedWellString">Output parameter to receive the WellString that connects to the equipment in an advanced well.</param>
        /// <returns>True if the WellHead is found; otherwise, false.</returns>
        public static bool FindWellHead(Equipment equipment, out WellHead foundWellHead, out WellString connectedWellString)
        {
            foundWellHead = null;
            connectedWellString = null;

            // Find well head in flow path branches
            var wellHeadsInBranch = equipment.FindInnerBranches(false)
                .SelectMany(b => b.Nodes)
                .OfType<WellHead>()
                .Distinct()
                .ToList();

            // Zero well heads, or more than one, means the owning well is ambiguous unless the
            // equipment is itself an isolated well head.
            if (wellHeadsInBranch.Count != 1)
            {
                // Check if equipment itself is well head
                if (wellHeadsInBranch.Count == 0 && equipment is WellHead wh)
                {
                    foundWellHead = wh;
                    return true;
                }
                return false;
            }

            var wellInBranch = wellHeadsInBranch.First();
            var branches = wellInBranch.FindInnerBranches(false).ToList();
            // The equipment must share a branch that starts or ends at the well head, which means
            // it lies directly next to the well along the flow path.
            var inTheEdgeBranch = branches.FirstOrDefault(b => b.Nodes.Contains(equipment) &&
                                                               (b.FirstNode == wellInBranch || b.LastNode == wellInBranch));

            if (inTheEdgeBranch == null)
            {
                return false;
            }

            foundWellHead = wellInBranch;

            // For advanced wells, we need to identify which well string connects the WellHead and the equipment
            if (foundWellHead.IsAdvancedType())
            {
                // The well string comes from which advanced port touches the branch. A well head
                // equipment is accepted even when no port matches.
                connectedWellString = FindConnectedWellString(wellInBranch, inTheEdgeBranch);
                // If equipment is WellHead itself: setting WellHead as outlet is valid even without a well string
                return equipment is WellHead || connectedWellString != null;
            }

            return true; // For classic wells, no specific well string needed
        }
        
        #region Private Helper Methods
        
        /// <summary>
        /// Checks if the specified equipment can be set as the outlet equipment for a WellHead.
        /// Junctions, sources and sinks can never be the outlet.
        /// For classic wells, the equipment must not already be the well outlet.
        /// For advanced wells, a flow path must exist; a WellHead qualifies when any of its well strings
        /// has an outlet other than a WellHead; otherwise the well string must be in the flow path
        /// and must not already have the equipment as its outlet.
        /// </summary>
        private static bool CanSetAsWellStreamOutlet(WellHead wellHead, Equipment equipment, WellString wellString)
        {
            // Null guards are needed because this can be reached with outputs that FindWellHead
            // left null.
            if (wellHead == null)
            {
                return false;
            }

            if (equipment == null)
            {
                return false;
            }

            // Skip source, sink, and junction (cannot be outlet)
            if (equipment is Junction || equipment is Source || equipment is Sink)
            {
                return false;
            }

            if (!wellHead.IsAdvancedType())
            {
                // Classic well logic
                return wellHead.WellOutletEquipment == null || 
                       wellHead.WellOutletEquipment.DurableId != equipment.DurableId;
            }
            else
            {
                bool isSolvable;
                string reason;
                isSolvable = wellHead.IsSolvable(out reason);

                // Only the missing-flow-path reason blocks here. The well head can be unsolvable
                // for other reasons and still be edited.
                if (!isSolvable && reason == CoreResourceStrings.NoFlowPathFound)
                {
                    return false;
                }

                // A WellHead can be set as outlet when any of its well strings has a non-WellHead outlet
                if (equipment is WellHead equipmentWellHead &&
                    equipmentWellHead.DefaultBorehole.WellStrings
                           .Any(ws => ws.OutletEquipment is WellHead == false))
                {
                    return true;
                }

                if (wellString == null)
                {
                    return false;
                }
                // A well string outside the flow path cannot carry the produced flow, so it is
                // rejected.
                if (!wellHead.IsWellStringInFlowPath(wellString))
                {
                    return false;
                }
                // Returns true only when the choice differs from the current outlet, so a no-op
                // selection is refused.
                if (wellString.OutletEquipment == null || wellString.OutletEquipment.DurableId != equipment.DurableId)
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// For advanced wells, finds the well string that connects the WellHead to the specified equipment.
        /// This method analyzes the connections to determine which port (well string) is involved.
        /// </summary>
        private static WellString FindConnectedWellString(WellHead wellHead, Branch edgeBranch)
        {   
            if (!wellHead.IsAdvancedType())
                return null;
            // Find the connection between WellHead and the equipment in the schematic
            // We need to check which ports are being used
            // Find connection where one end is the WellHead and other is our equipment
            var equipmentInBranch = edgeBranch.Nodes.Except(new[] { wellHead });
            if (!equipmentInBranch.Any())
                return null;

            // Check all advanced ports to find which one connects WellHead to our equipment
            var connectedPorts = WellHead.AdvancedWellPortsNameMap
                .Where(kvp =>
                {
                    var portNumber = kvp.Key;
                    var connections = wellHead.GetConnections(portNumber);
                    return connections.Any(c =>
                        (equipmentInBranch.Contains(c.StartEquipment) || equipmentInBranch.Contains(c.EndEquipment)));
                });

            if (!connectedPorts.Any())
                return null;
                
            // If several ports match, the first map entry wins.
            var portType = connectedPorts.First().Value;
            
            // Each outlet port maps to a fixed well string: top to tubing, middle to secondary
            // tubing, bottom to casing. Any other port gives null.
            switch (portType)
            {
                case WellHead.AdvancedPortNameType.OutletTop:
                    return wellHead.DefaultBorehole.TubingWellString;
                case WellHead.AdvancedPortNameType.OutletMiddle:
                    return wellHead.DefaultBorehole.SecondaryTubingWellString;
                case WellHead.AdvancedPortNameType.OutletBottom:
                    return wellHead.DefaultBorehole.CasingWellString;
                default:
                    return null;
            }
        }
        
        #endregion
    }
}
