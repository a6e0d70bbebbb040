/*
 * Reacts to deletion of the objects that Operation and BoundaryNode point at by dropping the
 * matching cached reference, so the next read loads it again.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class RateConstraintItemSeabedImpl
    {
        /// <summary>
        /// Static so it can be registered as an ObjectDeletedDispatchedHandler. The event carries
        /// this item as TargetObject, and the deleted object becomes the sender of the instance
        /// handler.
        /// </summary>
        private static void Node1Deleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((RateConstraintItemSeabedImpl) e.TargetObject).OnNode1Deleted(e.DeletedObject, null);
        }

        private static void OperationDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((RateConstraintItemSeabedImpl) e.TargetObject).OnOperationDeleted(e.DeletedObject, null);
        }

        private void OnNode1Deleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx item = (IDictionaryObjectEx) sender;
            // The cache is dropped only when bit value 8 is set in the deleted object's State;
            // otherwise the cached reference is kept.
            if (((int) item.State & 8) == 8)
            {
                this.UncacheNode1(true);
            }
        }

        private void OnOperationDeleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx item = (IDictionaryObjectEx) sender;
            if (((int) item.State & 8) == 8)
            {
                this.UncacheOperation(true);
            }
        }
    }
}
