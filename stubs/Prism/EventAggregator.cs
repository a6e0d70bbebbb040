// Stand-in for Prism 4's event aggregator (Microsoft.Practices.Prism.Events), which can't be had
// here: only the members the code calls. The aggregator hands out one event object per event type;
// an event calls its live subscribers on the publisher's thread, in the order they subscribed.
// A subscriber is held weakly unless it asks to be kept alive, so a collected subscriber is
// dropped (and a lambda's closure that nothing else holds may be collected, as in Prism).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Microsoft.Practices.Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (events)
            {
                if (!events.TryGetValue(typeof(TEventType), out var existing))
                {
                    existing = new TEventType();
                    events[typeof(TEventType)] = existing;
                }
                return (TEventType)existing;
            }
        }
    }

    public abstract class EventBase
    {
    }

    public class CompositePresentationEvent<TPayload> : EventBase
    {
        private readonly List<Subscription> subscriptions = new List<Subscription>();

        public void Subscribe(Action<TPayload> action)
        {
            Subscribe(action, false);
        }

        public void Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }
            lock (subscriptions)
            {
                subscriptions.Add(new Subscription(action, keepSubscriberReferenceAlive));
            }
        }

        public void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (subscriptions)
            {
                var subscription = subscriptions.FirstOrDefault(s => s.Matches(subscriber));
                if (subscription != null)
                {
                    subscriptions.Remove(subscription);
                }
            }
        }

        public void Publish(TPayload payload)
        {
            List<Action<TPayload>> actions;
            lock (subscriptions)
            {
                subscriptions.RemoveAll(s => s.Action == null);
                actions = subscriptions.Select(s => s.Action).Where(a => a != null).ToList();
            }
            foreach (var action in actions)
            {
                action(payload);
            }
        }

        private sealed class Subscription
        {
            private readonly Action<TPayload> strongAction;
            private readonly WeakReference target;
            private readonly MethodInfo method;

            public Subscription(Action<TPayload> action, bool keepAlive)
            {
                if (keepAlive || action.Target == null)
                {
                    strongAction = action;
                }
                else
                {
                    target = new WeakReference(action.Target);
                    method = action.Method;
                }
            }

            /// <summary>The subscriber's action, or null once a weakly held subscriber is collected.</summary>
            public Action<TPayload> Action
            {
                get
                {
                    if (strongAction != null)
                    {
                        return strongAction;
                    }
                    var liveTarget = target.Target;
                    return liveTarget == null ? null : (Action<TPayload>)Delegate.CreateDelegate(typeof(Action<TPayload>), liveTarget, method);
                }
            }

            public bool Matches(Action<TPayload> action)
            {
                return strongAction != null
                    ? strongAction == action
                    : method == action.Method && ReferenceEquals(target.Target, action.Target);
            }
        }
    }
}
