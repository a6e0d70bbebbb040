using System;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    public class RibbonNetworkItemFactory : ICreateNetworkItem
    {
        private readonly Func<Network, ModelItem> _action;

        /// <summary>
        /// A null action is not rejected here; it fails only when CreateNetworkItem invokes it.
        /// </summary>
        public RibbonNetworkItemFactory(ModelItemType modelItemType, Func<Network, ModelItem> action)
        {
            ModelItemType = modelItemType;
            _action = action;
        }

        public ModelItemType ModelItemType { get; private set; }

        /// <summary>
        /// Used for to delegate of the command to create a ModelItem of the current ModelItemType
        /// </summary>
        /// <param name="network">Network to Bind the item to when it does not have a parent</param>
        public ModelItem CreateNetworkItem(Network network)
        {
            ModelItem item;

            // The action runs inside the transaction. If it throws, Commit is skipped and no item
            // is returned.
            using (var transaction = NuDataManager.NewTransaction())
            {
                item = _action.Invoke(network);

                transaction.Commit();
            }

            // The item is returned only after the commit.
            return item;
        }
    }
}
