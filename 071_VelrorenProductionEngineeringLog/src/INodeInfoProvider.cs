/*
 * Supplies the diagram node or link for a model id, plus IsReady and an event for its changes,
 * which consumers check before looking nodes up.
 */
using Velroren.Production.Engineering.LogicalNetwork.Links;
using Velroren.Production.Engineering.LogicalNetwork.Nodes;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System;

namespace Velroren.Production.Engineering.LogicalNetwork
{
    public interface INodeInfoProvider
    {
        event EventHandler<EventArgs> IsReadyChanged;
        NodeBase GetNode(DurableId id);
        LinkBase GetLink(DurableId id);
        bool IsReady { get; }
    }
}
