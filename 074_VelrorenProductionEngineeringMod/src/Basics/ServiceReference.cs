/*
 * Lazily resolves a service of type T from ServiceDirectory on the first Get and caches it. When a
 * release callback is supplied, the first instance attached subscribes to NuSystem state changes,
 * and either a Disintegrating state or Dispose passes that instance to the callback and clears the
 * cache.
 */
using System;
using System.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
	public class ServiceReference<T> : IDisposable where T : class
	{
		private readonly Action<T> _serviceReleasedAction;
		private T _instance;

		public static explicit operator T(ServiceReference<T> value)
		{
			return value.Get();
		}

		public T Get()
		{
			// If the directory yields null, Attach ignores it and Get returns null.
			if (_instance == null)
			{
				Attach(ServiceDirectory.GetService<T>());
			}

			return _instance;
		}

		public ServiceReference()
		{
		}

		public ServiceReference(Action<T> serviceReleasedAction)
		{
			_serviceReleasedAction = serviceReleasedAction;
		}

		private void CoreSystem_SystemStateChanged(object sender, NuSystemStateEventArgs e)
		{
			if (e.State == NuSystemState.Disintegrating)
			{
				NuSystem.SystemStateChanged -= CoreSystem_SystemStateChanged;
				// The handler is only subscribed when a callback exists, so the callback is
				// non-null here.
				_serviceReleasedAction.Invoke(_instance);
				_instance = null;
			}
		}

		public void Attach(T instance)
		{
			if (instance == null)
			{
				return;
			}

			// Only the first non-null instance is stored and subscribes, so the handler is
			// registered at most once.
			if (Interlocked.CompareExchange(ref _instance, instance, null) == null && _serviceReleasedAction != null)
			{
				NuSystem.SystemStateChanged += CoreSystem_SystemStateChanged;
			}
		}

		~ServiceReference()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			// The cache is cleared even from the finalizer, but the callback runs only on an
			// explicit Dispose.
			var instance = Interlocked.Exchange(ref _instance, null);
			if (disposing && instance != null && _serviceReleasedAction != null)
			{
				NuSystem.SystemStateChanged -= CoreSystem_SystemStateChanged;
				_serviceReleasedAction.Invoke(instance);
			}
		}
	}
}
