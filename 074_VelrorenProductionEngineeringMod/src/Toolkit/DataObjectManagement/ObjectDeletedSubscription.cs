/*
 * Links a subscriber to a handler for object-deleted events. The subscriber is held only through a
 * weak reference, so the subscription does not keep it alive. Invoke calls the handler only while
 * the subscriber still exists.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    public class ObjectDeletedSubscription
    {
        public readonly Data.DurableId TargetObjectId;
        public readonly WeakReference TargetObjectReference;
        public readonly Common.ObjectDeletedDispatchedHandler EventDispatcher;

        public ObjectDeletedSubscription(Data.INuIdentifiable subscriber, Common.ObjectDeletedDispatchedHandler eventDispatcher)
        {
            TargetObjectId = subscriber.DurableId;
            TargetObjectReference = new WeakReference(subscriber);
            EventDispatcher = eventDispatcher;
        }

        public bool IsAlive
        {
            get { return TargetObjectReference.IsAlive; }
        }

        /// <summary>
        /// Combines the target id and the dispatcher, which are the same two fields that Equals
        /// compares while the target is alive.
        /// </summary>
        public override int GetHashCode()
        {
            return TargetObjectId.GetHashCode() ^ EventDispatcher.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            ObjectDeletedSubscription rhs = obj as ObjectDeletedSubscription;
            
            if(rhs != null)
            {
                // While the target is alive, two subscriptions are equal when both the id and the
                // dispatcher match. Once the target has been collected, a subscription is equal
                // only to itself.
                return TargetObjectReference.IsAlive
                    ? rhs.TargetObjectId.Equals(TargetObjectId) && rhs.EventDispatcher.Equals(EventDispatcher)
                    : ReferenceEquals(this, obj);
			}

			return false;
        }

        public void Invoke(object sender, IDictionaryObjectEx deletedObject)
        {
            // Target is read once into a local, which keeps the object reachable between the null
            // check and the call.
            Data.INuIdentifiable target = (Data.INuIdentifiable)TargetObjectReference.Target;

            if(target != null)
            {
                EventDispatcher.Invoke(sender, new Common.ObjectDeletedDispatchedEventArgs(target, deletedObject));
            }
        }
    }
}
