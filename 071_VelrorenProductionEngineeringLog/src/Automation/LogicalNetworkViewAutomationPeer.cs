/*
 * Builds the UI Automation child list for the network view from three caches on the owner: nodes,
 * then links, then nodal point callouts. Each usable entry becomes its own peer, and every peer
 * shares one counts dictionary so that duplicate labels get numbered suffixes across all three
 * kinds of element. Because suffixes are assigned while the caches are visited, the order entries
 * are visited decides which element keeps the bare ID. A failure on one entry is logged and
 * skipped, while a failure outside the loops returns no children at all.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.LogicalNetwork;
using Velroren.Production.Engineering.LogicalNetwork.Nodes;
using Velroren.Production.Engineering.LogicalNetwork.Links;
using Velroren.Production.Engineering.LogicalNetwork.Automation;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.LogicalNetwork.Automation
{
    /// <summary>
    /// Represents the LogicalNetworkView in the automation tree.
    /// Provides navigation to nodes, links, and nodal points within the Network Editor.
    /// </summary>
    public class LogicalNetworkViewAutomationPeer : UserControlAutomationPeer
    {
        /// <summary>
        /// The view whose node, link and nodal point caches supply the children. Each child peer
        /// also receives it to find the hosted canvas when it computes screen bounds.
        /// </summary>
        private readonly LogicalNetworkView _owner;

        public LogicalNetworkViewAutomationPeer(LogicalNetworkView owner) : base(owner)
        {
            _owner = owner ?? throw new ArgumentNullException(nameof(owner));
        }

        protected override string GetClassNameCore()
        {
            return nameof(LogicalNetworkView);
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }

        /// <summary>
        /// New peers and a new counts dictionary are built on every call, so automation IDs are
        /// recomputed each time the tree is queried.
        /// </summary>
        protected override List<AutomationPeer> GetChildrenCore()
        {
            try
            {
                // Include base control children
                List<AutomationPeer> children = base.GetChildrenCore() ?? new List<AutomationPeer>();

                // Global counter dictionary to ensure unique IDs across ALL element types
                Dictionary<string, int> globalAutomationIdCounts = new Dictionary<string, int>();

                // Add model nodes (network nodes with connectable presentations)
                if (_owner.NodeCache != null)
                {
                    foreach (var kvp in _owner.NodeCache)
                    {
                        // The try sits inside the loop so that one bad entry is logged and dropped
                        // without losing the other entries.
                        try
                        {
                            DurableId durableId = kvp.Key;
                            NodeBase nodeBase = kvp.Value;
                            
                            // Entries with no presentation are skipped because the element peer
                            // constructor throws on a null presentation.
                            if (nodeBase != null && nodeBase.Presentation != null)
                            {
                                // The peer computes its automation ID in its constructor from the
                                // shared counts. For example, two nodes labelled "Pump A" get
                                // "automation_Pump_A" and then "automation_Pump_A_1".
                                NetworkElementAutomationPeer nodePeer = new NetworkElementAutomationPeer(
                                    _owner, 
                                    durableId, 
                                    nodeBase.Presentation,
                                    nodeBase,
                                    isNode: true,
                                    this,
                                    globalAutomationIdCounts);
                                children.Add(nodePeer);
                            }
                        }
                        catch (Exception ex)
                        {
                            NuLogger.Error($"LogicalNetworkViewAutomationPeer.GetChildrenCore failed for node {kvp.Key}: {ex.Message}", ex);
                        }
                    }
                }

                // Add model links (network links with visual and connection data)
                if (_owner.LinkCache != null)
                {
                    foreach (var kvp in _owner.LinkCache)
                    {
                        try
                        {
                            DurableId durableId = kvp.Key;
                            LinkBase linkBase = kvp.Value;
                            
                            if (linkBase != null && linkBase.Presentation != null)
                            {
                                // Links use the same counts as nodes, so a link whose text matches
                                // a node label receives the next suffix rather than a clashing ID.
                                NetworkElementAutomationPeer linkPeer = new NetworkElementAutomationPeer(
                                    _owner, 
                                    durableId, 
                                    linkBase.Presentation,
                                    linkBase,
                                    isNode: false,
                                    this,
                                    globalAutomationIdCounts);
                                children.Add(linkPeer);
                            }
                        }
                        catch (Exception ex)
                        {
                            NuLogger.Error($"LogicalNetworkViewAutomationPeer.GetChildrenCore failed for link {kvp.Key}: {ex.Message}", ex);
                        }
                    }
                }

                // Add nodal point callouts (analysis point annotations on links)
                if (_owner.NodalPointCache != null)
                {
                    foreach (var kvp in _owner.NodalPointCache)
                    {
                        try
                        {
                            NodalPointCallout nodalPoint = kvp.Value;
                            
                            if (nodalPoint != null)
                            {
                                // The callout's own DurableId is preferred, and the cache key is
                                // used only when that is null.
                                DurableId durableId = nodalPoint.DurableId ?? kvp.Key;
                                // If the callout text is blank, the ID base becomes "NodalPoint",
                                // and numbering starts at "_1" even for the first such callout.
                                NodalPointAutomationPeer nodalPointPeer = new NodalPointAutomationPeer(
                                    _owner, 
                                    durableId, 
                                    nodalPoint,
                                    this,
                                    globalAutomationIdCounts);
                                children.Add(nodalPointPeer);
                            }
                        }
                        catch (Exception ex)
                        {
                            NuLogger.Error($"LogicalNetworkViewAutomationPeer.GetChildrenCore failed for nodal point {kvp.Key}: {ex.Message}", ex);
                        }
                    }
                }

                // The list also holds the base control's children. When there are none at all,
                // null is returned instead of an empty list.
                return children.Count > 0 ? children : null;
            }
            catch (Exception ex)
            {
                NuLogger.Error($"LogicalNetworkViewAutomationPeer.GetChildrenCore failed: {ex.Message}", ex);
                // Reached only for errors outside the per-entry handlers, so any peers gathered so
                // far are discarded.
                return null;
            }
        }
    }
}
