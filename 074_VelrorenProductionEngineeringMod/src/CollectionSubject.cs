/*
 * Keeps a list of items and pushes add and remove events to its observers. Each new subscriber
 * first gets the current items replayed as add events, so it starts in step with the list. One
 * lock guards both lists, and notifications are raised while it is held.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;

namespace Velroren.Production.Engineering.Model.Infrastructure
{
	public class CollectionSubject<ItemType> : IObservable<ICollectionEvent<ItemType>>
	{
		readonly List<ItemType> itemList = new List<ItemType>();
		readonly List<IObserver<ICollectionEvent<ItemType>>> observerList = new List<IObserver<ICollectionEvent<ItemType>>>();
		readonly object syncRoot = new object();

		public IDisposable Subscribe(IObserver<ICollectionEvent<ItemType>> observer)
		{
			lock (syncRoot)
			{
				observerList.Add(observer);

				// The replay runs under the lock, so no Add or Remove can slip in between and be
				// missed or doubled for this observer.
				foreach (var item in itemList)
				{
					observer.OnNext(new CollectionAddEvent<ItemType>(item));
				}
			}

			return Disposable.Create(() => Unsubscribe(observer));
		}

		public IReadOnlyCollection<ItemType> AsReadOnly()
		{
			return itemList.AsReadOnly();
		}

		public void Add(ItemType item)
		{
			lock (syncRoot)
			{
				itemList.Add(item);
				Notify(new CollectionAddEvent<ItemType>(item));
			}
		}

		public bool Remove(ItemType item)
		{
			lock (syncRoot)
			{
				if(itemList.Remove(item))
				{
					Notify(new CollectionRemoveEvent<ItemType>(item));

					return true;
				}

				return false;
			}
		}

		void Notify(ICollectionEvent<ItemType> collectionEvent)
		{
			// ToArray takes a snapshot of the observers, so a callback that unsubscribes does not
			// change the list being looped over; the lock is reentrant on the same thread.
			foreach (var observer in observerList.ToArray())
			{
				observer.OnNext(collectionEvent);
			}
		}

		void Unsubscribe(IObserver<ICollectionEvent<ItemType>> observer)
		{
			lock (syncRoot)
			{
				observerList.Remove(observer);
			}
		}
	}
}
