/*
 * Pairs an observer with a fixed key and passes every OnNext, OnError and OnCompleted straight
 * through to it. BranchingObserver indexes these by Key.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure
{
	public class KeyedObserver<KeyType, ElementType> : IObserver<ElementType>
	{
		public readonly KeyType Key;
		public IObserver<ElementType> observer;

		public KeyedObserver(KeyType key, IObserver<ElementType> observer)
		{
			Key = key;
			this.observer = observer;
		}

		public void OnNext(ElementType value)
		{
			observer.OnNext(value);
		}

		public void OnError(Exception error)
		{
			observer.OnError(error);
		}

		public void OnCompleted()
		{
			observer.OnCompleted();
		}
	}
}
