using System.Collections.Concurrent;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common.Results
{
    /// <summary>
    /// The flow direction of each network item in the latest simulation results, relative to the
    /// item's orientation.
    /// </summary>
    public interface IResultFlowDirectionsCache
    {
        void CacheFlowDirections(ICollection<Result> results, string dataSourceId);

        void ClearFlowDirections();

        FlowDirection GetFlowDirection(DurableId durableId);
    }

    /// <summary>
    /// The shared cache. The results carry the directions in their bulk data, whose layout is not
    /// in the repo, so a direction is known only where one was recorded with <see cref="SetFlowDirection"/>;
    /// every other item reads unknown.
    /// </summary>
    public class ResultFlowDirectionsCache : IResultFlowDirectionsCache
    {
        public static readonly ResultFlowDirectionsCache Instance = new ResultFlowDirectionsCache();

        private readonly ConcurrentDictionary<DurableId, FlowDirection> directions = new ConcurrentDictionary<DurableId, FlowDirection>();

        public void CacheFlowDirections(ICollection<Result> results, string dataSourceId)
        {
            // The directions stand in the results' bulk data, which is not read here (see above).
        }

        public void SetFlowDirection(DurableId durableId, FlowDirection direction)
        {
            directions[durableId] = direction;
        }

        public void ClearFlowDirections()
        {
            directions.Clear();
        }

        public FlowDirection GetFlowDirection(DurableId durableId)
        {
            return durableId != null && directions.TryGetValue(durableId, out var direction) ? direction : FlowDirection.unknown;
        }
    }

    /// <summary>A cache that keeps nothing: every item reads unknown.</summary>
    public class NullResultFlowDirectionsCache : IResultFlowDirectionsCache
    {
        public void CacheFlowDirections(ICollection<Result> results, string dataSourceId)
        {
        }

        public void ClearFlowDirections()
        {
        }

        public FlowDirection GetFlowDirection(DurableId durableId) => FlowDirection.unknown;
    }
}
