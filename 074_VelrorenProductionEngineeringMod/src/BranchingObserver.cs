/*
 * Routes each element of a sequence to the one observer whose key matches a key computed from the
 * element. Errors and completion go to every registered observer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.Infrastructure
{
	public class BranchingObserver<ElementType,KeyType> : IObserver<ElementType>
	{
		readonly Func<ElementType, KeyType> _selector;
		readonly Dictionary<KeyType,IObserver<ElementType>> _observerMap;

		public BranchingObserver(Func<ElementType,KeyType> selector,  params KeyedObserver<KeyType, ElementType>[] keyedObserver)
		{
			_selector = selector;
			// ToDictionary throws if two keyed observers share a key, so each key maps to exactly
			// one observer.
			_observerMap = keyedObserver.ToDictionary(x => x.Key, x => x as IObserver<ElementType>);
		}

		public void OnNext(ElementType value)
		{
			IObserver<ElementType> observer;
			var key = _selector.Invoke(value);

			// Elements whose key has no registered observer are dropped without notice.
			if(_observerMap.TryGetValue(key, out observer))
			{
				observer.OnNext(value);
			}
		}

		public void OnError(Exception error)
		{
			foreach (var observer in _observerMap.Values)
			{
				observer.OnError(error);
			}
		}

		public void OnCompleted()
		{
			foreach (var observer in _observerMap.Values)
			{
				observer.OnCompleted();
			}
		}
	}
}
