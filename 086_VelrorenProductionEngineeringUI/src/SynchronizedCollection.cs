/*
 * Mirrors a stream of add and remove events for source items into a list of target items built by
 * the factory, tracking which source item each target item came from, and reports every change
 * both to Rx subscribers and through CollectionChanged. Source events are observed on the
 * scheduler and split by type into ProcessAdd and ProcessRemove over one shared connection.
 * Subscribe and unsubscribe requests are only queued, and UpdateSubscribers applies them later on
 * the scheduler. A new subscriber is first sent one add event per current item and then receives
 * live events. The suspend and update counters make sure only one UpdateSubscribers pass is
 * scheduled at a time.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Collections.Specialized;
using Velroren.Production.Engineering.Model.Infrastructure;


namespace Velroren.Production.Engineering.UI
{
	public class SynchronizedCollection<SourceType, TargetType> : IObservable<ICollectionEvent<TargetType>>, INotifyCollectionChanged, IEnumerable<TargetType>, IDisposable
	{
		public SynchronizedCollection(IThreadLockedScheduler scheduler, IObservable<ICollectionEvent<SourceType>> sourceCollection, Func<SourceType, TargetType> factory)
		{
			if (scheduler == null)
			{
				scheduler = new NullScheduler();
			}
			this.scheduler = scheduler;
			this.factory = factory;
			ItemMap = new Dictionary<SourceType, TargetType>();

			// Publish lets the add and remove filters share one subscription to the source, and
			// Connect runs only after both filters are attached, so no event is missed by either
			// one.
			var publishedObservable = sourceCollection.ObserveOn(this.scheduler).Publish();

			var a1 = publishedObservable.Where(x => x is ICollectionAddEvent<SourceType>).Subscribe(ProcessAdd);
			var r1 = publishedObservable.Where(x => x is ICollectionRemoveEvent<SourceType>).Subscribe(ProcessRemove);
			var connection = publishedObservable.Connect();

			this.sourceCollectionSubscription = new CompositeDisposable(connection,a1,r1);
		}

		public Dictionary<SourceType, TargetType> ItemMap { get; private set; }


		public void Dispose()
		{
			// Swapping in null means that repeated or concurrent Dispose calls dispose the source
			// subscription only once.
			var subscription = Interlocked.Exchange(ref sourceCollectionSubscription, null);
			if (subscription != null)
			{
				subscription.Dispose();
			}
		}

		public IEnumerator<TargetType> GetEnumerator()
		{
			scheduler.VerifyAccess();
			return itemList.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public event NotifyCollectionChangedEventHandler CollectionChanged;

		public IDisposable Subscribe(IObserver<ICollectionEvent<TargetType>> observer)
		{
			// The observer gets nothing yet; when this scope ends, Resume schedules the pass that
			// replays the current items to it.
			using (Suspend())
			{
				pendingSubscriberQueue.Enqueue(observer);

				return Disposable.Create(() => Unsubscribe(observer));
			}
		}


		private void Unsubscribe(IObserver<ICollectionEvent<TargetType>> observer)
		{
			using (Suspend())
			{
				expiredSubscriberQueue.Enqueue(observer);
			}
		}

		private IDisposable Suspend()
		{
			Interlocked.Increment(ref this.suspendCount);
			return Disposable.Create(Resume);
		}


		private void Resume()
		{
			// Only the outermost Resume goes on: a count going from 2 to 1 returns here, and one
			// going from 1 to 0 continues.
			if (Interlocked.Decrement(ref this.suspendCount) != 0)
			{
				return;
			}

			// Only a change from 0 to 1 schedules a pass. A higher value means a pass is already
			// queued or running, and that pass will notice the extra increment.
			if (Interlocked.Increment(ref this.updateCount) == 1)
			{
				this.scheduler.Schedule(this.UpdateSubscribers);
			}
		}

		#region Implementation

		private void UpdateSubscribers()
		{
			scheduler.VerifyAccess();

			do
			{
				// The count is reset to 1 before the queues are drained. A Resume that arrives
				// meanwhile raises it to 2, the CompareExchange below then fails, and the loop
				// drains the queues again. Only a count that is still 1 drops to 0 and ends the
				// pass.
				Interlocked.Exchange(ref this.updateCount, 1);

				IObserver<ICollectionEvent<TargetType>> observer;
				while (this.pendingSubscriberQueue.TryDequeue(out observer))
				{
					// Current items are replayed before the observer joins currentSubscriberList,
					// so it sees each existing item once and then only live changes.
					foreach (var item in itemList)
					{
						observer.OnNext(new CollectionAddEvent<TargetType>(item));
					}
					this.currentSubscriberList.Add(observer);
				}

				while (this.expiredSubscriberQueue.TryDequeue(out observer))
				{
					this.currentSubscriberList.Remove(observer);
				}

			} while (Interlocked.CompareExchange(ref this.updateCount, 0, 1) != 1);
		}

		private void ProcessAdd(ICollectionEvent<SourceType> e)
		{
			var item = e.Item;
			// A source item that is already mapped is ignored, and the factory is not called for
			// it again.
			if (this.ItemMap.ContainsKey(item))
			{
				return;
			}
			var modelItem = factory(item);
			ItemMap.Add(item, modelItem);
			itemList.Add(modelItem);

			this.ForwardEvent(new CollectionAddEvent<TargetType>(modelItem));
			OnCollectionChanged(NotifyCollectionChangedAction.Add, new[] { modelItem });
		}

		private void ProcessRemove(ICollectionEvent<SourceType> e)
		{
			var item = e.Item;
			TargetType modelItem;
			if (!this.ItemMap.TryGetValue(item, out modelItem))
			{
				return;
			}
			this.ItemMap.Remove(item);
			// The index is taken before removal so the Remove notification can report the item's
			// former position.
			var index = itemList.IndexOf(modelItem);
			itemList.Remove(modelItem);

			this.ForwardEvent(new CollectionRemoveEvent<TargetType>(modelItem));
			OnCollectionChanged(NotifyCollectionChangedAction.Remove, new[] { modelItem }, index);
		}

		private void ForwardEvent(ICollectionEvent<TargetType> e)
		{
			foreach (var observer in currentSubscriberList)
			{
				observer.OnNext(e);
			}
		}

		private void OnCollectionChanged(NotifyCollectionChangedAction action, TargetType[] changedItems, int? indexOf = null)
		{
			var handler = this.CollectionChanged;
			if (handler != null)
			{

                // Add notifications pass no index; Remove notifications include the position the
                // item had.
                if (indexOf.HasValue)
                    handler(this, new NotifyCollectionChangedEventArgs(action, changedItems, indexOf.Value));
				else
					handler(this, new NotifyCollectionChangedEventArgs(action, changedItems));

			}
		}
		#endregion

		private readonly List<IObserver<ICollectionEvent<TargetType>>> currentSubscriberList = new List<IObserver<ICollectionEvent<TargetType>>>();
		private readonly ConcurrentQueue<IObserver<ICollectionEvent<TargetType>>> expiredSubscriberQueue = new ConcurrentQueue<IObserver<ICollectionEvent<TargetType>>>();
		private readonly Func<SourceType, TargetType> factory;
		private readonly List<TargetType> itemList = new List<TargetType>();
		private readonly ConcurrentQueue<IObserver<ICollectionEvent<TargetType>>> pendingSubscriberQueue = new ConcurrentQueue<IObserver<ICollectionEvent<TargetType>>>();
		private readonly IThreadLockedScheduler scheduler;
		private IDisposable sourceCollectionSubscription;
		private int suspendCount;
		private int updateCount;
	}
}
