using System.Collections.Generic;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.GISNetwork
{
    public partial class VisualTransaction
    {
        /// <summary>
        /// Checks out the visual that the pair of maps holds for the durable id, or creates one and
        /// enters it in both maps; wasAdded tells which.
        /// </summary>
        private T AddOrCheckoutImpl<T>(DurableId durableId, IVisualCheckoutFactory<T> checkoutFactory,
            IDictionary<DurableId, Id> durableToId, IDictionary<Id, DurableId> idToDurable, out bool wasAdded) where T : IVisual
        {
            if (durableToId.TryGetValue(durableId, out var id))
            {
                wasAdded = false;
                return checkoutFactory.Create(_transactionContext, id);
            }
            var visual = checkoutFactory.Create(_transactionContext);
            durableToId[durableId] = visual.Id;
            idToDurable[visual.Id] = durableId;
            wasAdded = true;
            return visual;
        }
    }
}
