using System;

namespace NORVOTOR.Utilities
{
	/// <summary>
	/// Implementors of this class expose the IDisposable pattern
	/// </summary>
	public abstract class DisposableBase : IDisposable
	{
		private bool myDisposed;

		/// <summary>
		/// To be implemented by subclasses to perform actual cleanup
		/// </summary>
		protected abstract void DisposeImpl();

		/// <summary>
		/// Constructor
		/// </summary>
		public DisposableBase()
		{
			myDisposed = false;
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~DisposableBase()
		{
			// Runs on the finalizer thread, so DisposeImpl must cope with being called without an
			// explicit Dispose.
			if (!myDisposed)
				DisposeImpl();
		}

		#region IDisposable implementation

		/// <summary>
		/// Release resources
		/// </summary>
		public virtual void Dispose()
		{
			if (!myDisposed)
			{
				// Finalization is suppressed before cleanup. If DisposeImpl throws, the flag stays
				// false but the finalizer no longer runs.
				GC.SuppressFinalize(this);
				DisposeImpl();
				myDisposed = true;
			}
		}
		#endregion
	}
}
