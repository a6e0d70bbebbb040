/*
 * Collects IDisposable items that subclasses register and disposes them all on request, guarding
 * the shared list with a lock.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.UI.Ribbon
{
	internal abstract class WellKnownElementCacheCollection
	{
		protected T RegisterContent<T>(T content) where T : System.IDisposable
		{
			lock (_disposableContent)
			{
				_disposableContent.Add(content);
			}
			return content;
		}

		protected void UnregisterContent()
		{
			lock (_disposableContent)
			{
				// Items are disposed in the order they were registered.
				foreach (var disposable in _disposableContent)
				{
					disposable.Dispose();
				}
			}
		}

		private readonly List<System.IDisposable> _disposableContent = new List<System.IDisposable>();
	}
}
