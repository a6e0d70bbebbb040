/*
 * Keeps subscriber callbacks keyed by a subscription filter and delivers change notifications to
 * every callback whose filter matches a path and a change action. Subscribing returns a disposable
 * that takes the callback back out and drops the filter's entry once its bag is empty. A post is
 * dispatched at once, or, while vacation mode is entered, waits in a first-in-first-out queue that
 * is drained when exits bring the counter back to zero.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Linguacode
{
    /// <summary>
    /// Notification manager is responsible for all event listener management and dispatching of events.
    /// </summary>
    internal class NotificationManager
    {
        // Clear provision for a dictionary with multiple listeners for a given filter type.
        Dictionary<SubscriptionFilter, ConcurrentBag<Action<Notification>>> _filterToActionsDictionary = new Dictionary<SubscriptionFilter, ConcurrentBag<Action<Notification>>>();

        public IDisposable SubscribeToNotifications(Action<Notification> action, SubscriptionFilter filter)
        {
            ConcurrentBag<Action<Notification>> actions = null;

            // Retrieve a queue of actions or create one if the action was not previously registered.
            if ( !_filterToActionsDictionary.TryGetValue(filter, out actions) )
            {
                // Subscribers with an equal filter share one bag, since the dictionary is keyed by
                // filter equality.
                _filterToActionsDictionary[filter] = actions = new ConcurrentBag<Action<Notification>>();
            }
            actions.Add( action );

            // Return an object to dispose of and remove the passed-in handler.
            return new DisposableAction(() =>
                                            {
                                                var remaining = new List<Action<Notification>>();
                                                Action<Notification> taken;
                                                bool removed = false;
                                                // A ConcurrentBag cannot remove a chosen item, so
                                                // the bag is emptied, the first callback equal to
                                                // the subscribed one is dropped, and the rest are
                                                // put back; delegate equality compares target and
                                                // method, so a duplicate subscription loses only one
                                                // copy.
                                                while (actions.TryTake(out taken))
                                                {
                                                    if (!removed && taken == action) { removed = true; } else { remaining.Add(taken); }
                                                }
                                                foreach (var handler in remaining) { actions.Add(handler); }
                                                if (actions.Count == 0)
                                                {
                                                    _filterToActionsDictionary.Remove(filter);
                                                }
                                            });
        }

        /// <summary>
        /// A bucket matches when the path starts with the filter's prefix and the filter's action
        /// flags contain every bit of the posted action; for example, filter flags 0b011 with
        /// action 0b010 match, while action 0b110 does not. Matching callbacks are copied to a list
        /// before any of them is called.
        /// </summary>
        public bool PostNotificationsInternal(WorkspaceItemType itemType, string path, ChangeAction action)
        {
            // retrieve a  list of subscribers that meet the criteria
            var subscribers = _filterToActionsDictionary
                .Where(pair => path.StartsWith(pair.Key.PathPrefix) && (pair.Key.Actions & action) == action)
                .SelectMany(x => x.Value)
                .ToList();

            // dispatch the events
            foreach (var result in subscribers)
            {
                result.Invoke( new Notification(path, action) );
            }

            SubscriptionFilter globalFilter = _filterToActionsDictionary.Keys.FirstOrDefault(x => x.PathPrefix == @"\");
            if (globalFilter.PathPrefix == @"\Debug")
            {
            foreach (var item in _filterToActionsDictionary[globalFilter])
            {
                item.Invoke(new Notification(path, action));
            }
            }

            // Return weather or not the event got forwarded to someone.
            return subscribers.Any() || globalFilter.PathPrefix == @"\Debug";

        }


        private struct QueuedNotification {
            public WorkspaceItemType itemType;
            public string path;
            public ChangeAction action;
        }
        /// <summary>
        /// Holds posts made while vacationCounter is above zero.
        /// </summary>
        Queue<QueuedNotification> vacationQueue = new Queue<QueuedNotification>();
        
        public void PostNotifications(WorkspaceItemType itemType, string path, ChangeAction action)
        {
            if (vacationCounter > 0) {
                var n = new QueuedNotification();
                n.itemType = itemType;
                n.path = path;
                n.action = action;
                vacationQueue.Enqueue(n);
            } else {
                PostNotificationsInternal(itemType, path, action);
            }
        }
        public bool IsSubscriptionForType(WorkspaceItemType itemType)
        {
            // True when any filter prefix contains the item type's name as text.
            return _filterToActionsDictionary.Keys.Any( x => x.PathPrefix.Contains( itemType.ToString() ) );
        }
        private int vacationCounter = 0;
        public void EnterVacationMode() {
            vacationCounter++;
        }
        public void ExitVacationMode() {
            vacationCounter--;
            // Example: two Enter calls and one Exit leave the counter at 1, so nothing is sent;
            // the second Exit reaches 0, and queued posts are replayed in arrival order.
            while (vacationCounter == 0 && vacationQueue.Count > 0) {
                var n = vacationQueue.Dequeue();
                PostNotificationsInternal(n.itemType, n.path, n.action);
            }
        }
    }
}
