/*
 * Declares connect and disconnect by DurableId; Connect also takes a port for each end and an
 * isLink flag.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IConnectService
    {
        void Connect(DurableId fromItem, int fromPort, DurableId toItem, int toPort, bool isLink);
        void Disconnect(DurableId fromItem, DurableId toItem);
    }
}
