using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>Connects and disconnects the network editor's items, and tells which connections may be made.</summary>
    public interface IPresentationConnectionService
    {
        void SetDefaultValueForDisplayMsgParameter();

        bool CanConnectNodalPoint(DurableId nodeId);

        bool ConnectNodalPoint(DurableId modelItemDroid, DurableId nodalPointDroid);

        bool CanStartConnection(DurableId fromItem, ModelItemPort fromPort, bool networkCanvas);

        bool CanCompleteConnection(DurableId fromItem, ModelItemPort fromPort, DurableId toItem, ModelItemPort toPort, bool networkCanvas);

        bool Disconnect(DurableId item1Droid, DurableId item2Droid);

        bool Connect(ModelItemType connectionType, DurableId fromItem, ModelItemPort fromPort, DurableId toItem, ModelItemPort toPort, bool networkCanvas);

        bool Connect(ModelItemType connectionType, DurableId fromId, ModelItemPort fromPort, DurableId toId, ModelItemPort toPort, bool networkCanvas, out DurableId link);
    }
}
