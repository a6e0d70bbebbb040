using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.StandardDomain.ObsoleteGIS;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Desktop.Services
{
    public class ConnectService : IConnectService
    {
        /// <summary>
        /// Adds a connection between two items.
        /// </summary>
        /// <param name="fromItem">From item.</param>
        /// <param name="fromPort">From port.</param>
        /// <param name="toItem">To item.</param>
        /// <param name="toPort">To port.</param>
        /// <param name="isLink">if set to <c>true</c> [is link].</param>
        public void Connect(DurableId fromItem, int fromPort, DurableId toItem, int toPort, bool isLink)
        {
            var presentationService = ServiceDirectory.GetService<IPresentationService>();

            if (presentationService == null)
            {
                return;
            }

            ModelItemPort fromOceanPort = (ModelItemPort)fromPort;
            ModelItemPort toOceanPort = (ModelItemPort)toPort;
            ModelItemType oceanExtendedType = isLink ? (ModelItemType)ItemTypeKey.ConnectionLink : (ModelItemType)ItemTypeKey.Invalid;
            presentationService.Connect(oceanExtendedType, fromItem, fromOceanPort, toItem, toOceanPort, false, null, out _);
        }

        /// <summary>
        /// Disconnects two items.
        /// </summary>
        /// <param name="fromItem">From item.</param>
        /// <param name="toItem">To item.</param>
        public void Disconnect(DurableId fromItem, DurableId toItem)
        {
            var presentationService = ServiceDirectory.GetService<IPresentationService>();

            if (presentationService != null)
            {
                presentationService.Disconnect(fromItem, toItem);
            }
        }
    }
}
