using System;
using System.Collections.Concurrent;
using System.Linq;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.LogicalNetwork.Nodes;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.LogicalNetwork
{
    /// <summary>
    /// The canvas of one well's branch: single-branch connection rules (except at the junction the
    /// branch ends at, while one of its links is being redone), new items placed in the gap after
    /// the node left of the click, nodes kept inside the view when moved, and no scroll bars.
    /// </summary>
    public class SingleBranchCanvas : Canvas
    {
        public SingleBranchCanvas(LogicalNetworkView logicalNetworkView)
            : base(logicalNetworkView, false)
        {
        }

        protected override bool IsNetworkCanvas => false;

        internal override System.Windows.Point OnAdjustToRealPosition(INetworkLayoutService layoutService, System.Windows.Point position, NodeBase[] currentNodes)
        {
            return AdjustToRealPosition(layoutService, position, currentNodes);
        }

        /// <summary>Records the junction the branch ends at, and how many connections it has now.</summary>
        internal override void OnIntializiationComplete(DurableId context, ConcurrentDictionary<DurableId, NodeBase> currentNodesCache, ConcurrentDictionary<DurableId, NodalPointCallout> nodalPointCache)
        {
            base.OnIntializiationComplete(context, currentNodesCache, nodalPointCache);
            var branchEnd = currentNodesCache.Values.FirstOrDefault(n => n.IsJunction);
            BranchEnd = branchEnd?.Presentation.DurableId;
            OriginalBranchEndConnectionsCount = BranchEnd == null ? 0 : FacadeAccessor.Resolve<Junction>(BranchEnd)?.GetConnections().Count() ?? 0;
        }

        protected override void OnSelectionMoved(EventArgs evt)
        {
            HandleSelectionMoved(Selection, DocExtent);
            base.OnSelectionMoved(evt);
        }
    }

    /// <summary>The canvas of an advanced well's branch, which follows the network's connection rules.</summary>
    public class SingleBranchCanvasAdvanced : SingleBranchCanvas
    {
        public SingleBranchCanvasAdvanced(LogicalNetworkView logicalNetworkView)
            : base(logicalNetworkView)
        {
        }

        protected override bool IsNetworkCanvas => true;
    }
}
