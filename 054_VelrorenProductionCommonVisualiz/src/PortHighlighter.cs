/*
 * Tracks at most one highlighted port among picked items and mirrors that state onto the owning
 * node's port list. Update finds the first picked port that is already lit or that the predicate
 * allows, turns off the old highlight when the pick differs or is missing, then lights the new
 * one. The node is looked up through the context each time a port's flag changes.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Impl;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    public sealed class PortHighlighter : IPortHighlighter
    {
        private readonly ITransactionContext _context;

        private Port _highlightedPort;
        /// <summary>
        /// Together with _highlightedPort this holds default values while nothing is lit.
        /// </summary>
        private Id _highlightedPortNodeId;

        public PortHighlighter(ITransactionContext context)
        {
            _context = context;
        }

        public Port ActivePort
        {
            get { return _highlightedPort; }
        }

        public Id ActiveNode
        {
            get { return _highlightedPortNodeId; }
        }

        public void Update(IEnumerable<IPickedItem> pickedItems, PortPredicate canHighlight)
        {
            // A port that is already lit is kept without asking canHighlight again.
            var pick = pickedItems.FirstOrDefault(p => p != null && p.ItemType == ClusterRenderer.Port && (IsCurrentlyHighlighted(p) || canHighlight(p.ItemId, p.Port)));

            // Ports count as the same only when node id and Position both match.
            if (pick == null || pick.ItemId != _highlightedPortNodeId || pick.Port.Position != _highlightedPort.Position)
            {
                TurnOff();
            }

            // After TurnOff the fields are reset. Moving from port A to port B on the same node
            // turns A off, then turns B on.
            if (pick != null && !IsCurrentlyHighlighted(pick) && canHighlight(pick.ItemId, pick.Port))
            {
                TurnOn(pick.ItemId, pick.Port);
            }
        }

        public void Suppress()
        {
            INode portParent;
            // If the node can't be resolved, nothing changes.
            if (!_context.TryResolve(_highlightedPortNodeId, out portParent))
            {
                return;
            }

            var offPort = _highlightedPort;
            offPort.IsHighlighted = false;
            // The stored fields stay set, so TurnOff can still reset them afterwards.
            portParent.Ports = portParent.Ports.Replace(_highlightedPort, offPort);
        }

        private bool IsCurrentlyHighlighted(IPickedItem pick)
        {
            return pick.ItemId == _highlightedPortNodeId && pick.Port.Position == _highlightedPort.Position;
        }

        private void TurnOff()
        {
            Suppress();
            _highlightedPort = new Port();
            _highlightedPortNodeId = new Id();
        }

        private void TurnOn(Id nodeId, Port port)
        {
            _highlightedPortNodeId = nodeId;
            _highlightedPort = port;
            _highlightedPort.IsHighlighted = true;
            INode portParent;
            if (_context.TryResolve(nodeId, out portParent))
            {
                // Swaps the picked port for the flagged copy. If the node can't be resolved, only
                // the fields change.
                portParent.Ports = portParent.Ports.Replace(port, _highlightedPort);
            }
        }
    }
}
