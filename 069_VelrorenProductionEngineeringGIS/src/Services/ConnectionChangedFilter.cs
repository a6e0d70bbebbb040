using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    /// <summary>
    /// Stage of the cluster stream between the node stream and the cluster map: passes on added
    /// and removed nodes, and an updated node only when its connections or locations changed,
    /// since nothing else alters the clusters.
    /// </summary>
    public class ConnectionChangedFilter : SubjectBase<IRepositoryEvent<IGeographicNode, IGeographicMarker>, IRepositoryEvent<IGeographicNode, IGeographicMarker>>
    {
        private readonly Dictionary<DurableId, string> lastSeen = new Dictionary<DurableId, string>();
        private readonly object sync = new object();

        public bool IsIdle => true;

        public override void OnNext(IRepositoryEvent<IGeographicNode, IGeographicMarker> value)
        {
            List<IGeographicNode> updated;
            lock (sync)
            {
                foreach (var node in value.AddedItems) lastSeen[node.Key] = Signature(node);
                foreach (var node in value.RemovedItems) lastSeen.Remove(node.Key);
                updated = value.UpdatedItems.Where(IsChanged).ToList();
            }
            if (value.AddedItems.Any() || value.RemovedItems.Any() || updated.Any() || value.AssociatedMarkers.Any())
            {
                InnerSubject.OnNext(RepositoryEvent.FromCollections(value.AddedItems, updated, value.RemovedItems, value.AssociatedMarkers));
            }
        }

        private bool IsChanged(IGeographicNode node)
        {
            var signature = Signature(node);
            if (lastSeen.TryGetValue(node.Key, out var previous) && previous == signature) return false;
            lastSeen[node.Key] = signature;
            return true;
        }

        private static string Signature(IGeographicNode node)
        {
            var connections = node.HasPresentation
                ? string.Join(";", node.Presentation.GetConnections().Select(c => $"{c.StartItemDroid}>{c.EndItemDroid}"))
                : string.Empty;
            return $"{connections}|{node.PhysicalLocation}|{node.SchematicLocation}";
        }
    }
}
