using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
	/// <summary>
	/// Adapts an object instance to <see cref="IComponent"/>
	/// interface, allowing it to be managed by a <see cref="IComponentContainer"/>.
	/// </summary>
	[DesignerCategory("Code")]
    public class ComponentAdapter : IComponent
    {
        #region Properties

        /// <summary>
        /// Tells if this instance has been disposed or not.
        /// </summary>
        public bool IsDisposed { get { return isDisposed; } }

        /// <summary>
        /// Object exposed as a <see cref="IComponent"/>.
        /// </summary>
        public object AdaptedObject 
        { 
            get { CheckDisposed(); return adapted; } 
        }

        /// <summary>
        /// Object being managed by a container.
        /// </summary>
        public ISite Site 
        { 
            get { CheckDisposed(); return site; } 
            // The site is only stored; the adapted object is not told about it.
            set { CheckDisposed(); site = value;  }
        }

        #endregion Properties

        #region Constructors

		/// <summary>
		/// Builds a new <see cref="ComponentAdapter"/> instance.
		/// </summary>
		/// <param name="toAdapt">Object to adapt to the <see cref="IComponent"/> signature.</param>
		public ComponentAdapter(object toAdapt)
		{
			// The adapter takes over disposal: disposing it also disposes the adapted object if
			// that object is IDisposable.
			adapted = toAdapt;
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Determines whether the specified Object is equal to the current Object.
		/// </summary>
		/// <param name="obj">The Object to compare with the current Object</param>
		/// <returns><see langword="true"/> if the specified Object is equal to the current Object.
		/// otherwise, <see langword="false"/></returns>
		public override bool Equals(object obj)
		{
			// Equality follows the adapted object, so two adapters over the same object are equal
			// and share a hash code; neither check looks at disposal.
			return ReferenceEquals(this, obj) ||
				(obj is ComponentAdapter && adapted != null && adapted.Equals(((ComponentAdapter)obj).adapted));
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>A hash code for the current Object.</returns>
		public override int GetHashCode()
		{
			return GetHashCodeInternal();
		}

		private int GetHashCodeInternal() { return adapted != null ? adapted.GetHashCode() : disposedHashCode; }

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents the current <see cref="object"/>.
		/// </summary>
		/// <returns>A <see cref="System.String"/> that represents the current <see cref="object"/>.</returns>
		public override string ToString()
		{
			CheckDisposed();

			return adapted.ToString();
		}

		/// <summary>
		/// Makes sure the instance has not been disposed, throwing a
		/// <see cref="ObjectDisposedException"/> if disposed.
		/// </summary>
		/// <exception cref="ObjectDisposedException">If instance has been disposed.</exception>
		private void CheckDisposed()
		{
			if (isDisposed) throw new ObjectDisposedException("ComponentAdapter");
		}

		#endregion Methods

		#region Public static methods

		/// <summary>
		/// Unwraps an adapted object from a <see cref="ComponentAdapter"/> instance.
		/// If the object is not an adapter, then it's returned untouched.
		/// </summary>
		/// <param name="target">Maybe adapted object</param>
		/// <returns>The object inside a <see cref="ComponentAdapter"/>, or the same object if it's not adapted.</returns>
		public static object Unwrap(object target)
		{
			ComponentAdapter adapter = target as ComponentAdapter;

			// AdaptedObject checks disposal, so unwrapping a disposed adapter throws instead of
			// returning null.
			if (adapter != null) return adapter.AdaptedObject;

			return target;
		}

		/// <summary>
		/// Wraps an object inside a <see cref="ComponentAdapter"/> if it's
		/// not a component, or returns it as it is if it's already a component.
		/// </summary>
		/// <param name="target">Object to inspect and wrap if neeeded.</param>
		/// <returns>Either a component or a component adapter.</returns>
		public static IComponent Wrap(object target)
		{
			// An adapter is itself an IComponent, so passing one in returns it unchanged and
			// adapters never nest.
			if (target is IComponent) return (IComponent)target;

			return new ComponentAdapter(target);
		}

        #endregion

        #region Private fields

        private object adapted = null;

        private bool isDisposed = false;

        private int disposedHashCode = 0;

        private ISite site = null;

        #endregion

        #region IComponent Members

        /// <summary>
        /// Event raised once an instance of this class has been disposed.
        /// </summary>
        public event EventHandler Disposed;

        /// <summary>
        /// Disposes of the <see cref="ComponentAdapter"/>. If the <see cref="AdaptedObject"/>
        /// implements <see cref="IDisposable"/>, the <see cref="IDisposable.Dispose"/>
        /// method will be called prior of disposing this object.
        /// </summary>
        public void Dispose()
        {
            // The adapted object is disposed first, then Disposed is raised. The flag is still
            // false during the event, so handlers can still read AdaptedObject and Site.
            if (adapted is IDisposable) ((IDisposable)adapted).Dispose();

            if (Disposed != null) Disposed(this, EventArgs.Empty);

            // Clearing the reference means a repeated Dispose does not dispose the adapted object
            // a second time.
            if (adapted != null) disposedHashCode = adapted.GetHashCode();
            adapted = null;

            // From here Site, AdaptedObject and ToString throw ObjectDisposedException; IsDisposed
            // still answers.
            isDisposed = true;
        }

        #endregion
    }
}
