using Velroren.Production.Common.Visualization.Model;
using System;

namespace Velroren.Production.Common.Visualization.Integration
{
	/// <summary>
	/// Base class for all continuous interactions; provides basic disposable management of transaction contexts
	/// </summary>
	public abstract class ContinuousInteraction : IDisposable
    {
        #region fields
        /// <summary>
        /// The model that every interaction context is created from; GetInteractionContext uses it.
        /// </summary>
        readonly IModel _model;
        ITransactionContext _interactionContext;
        bool _isDisposed;
        #endregion fields

        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ContinuousInteraction"/> class.
        /// </summary>
        /// <param name="model">The target model for all changes.</param>
        protected ContinuousInteraction(IModel model)
        {
            _model = model;
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="ContinuousInteraction"/> is reclaimed by garbage collection.
        /// </summary>
        ~ContinuousInteraction()
        {
            Dispose(false);
        }
        #endregion constructors

        #region properties
        internal IModel Model => _model;

        /// <summary>
        /// Gets a value indicating whether this <see cref="ContinuousInteraction"/> has been disposed.
        /// </summary>
        protected bool IsDisposed => _isDisposed;
		#endregion properties

		#region implementation of the IDisposable interface
		/// <summary>
		/// Releases all resources used by this <see cref="ContinuousInteraction"/>.
		/// </summary>
		public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
		#endregion implementation of the IDisposable interface

		#region implementation of the IDisposable interface
		/// <summary>
		/// Work method that implements the proper disposal of resources.
		/// </summary>
		/// <param name="isDisposing">If set to <c>true</c> the objects own disposable resources are released, otherwise not.</param>
		protected virtual void Dispose(bool isDisposing)
        {
            // Repeated Dispose calls return here, so the context is disposed at most once.
            if (_isDisposed)
                return;
           
            // Only explicit disposal releases the context; the finalizer path leaves it alone, as
            // it may already have been finalized itself.
            if (isDisposing) {
				_interactionContext?.Dispose();
            }
            _isDisposed = true;
        }
		#endregion implementation of the IDisposable interface

		#region tools for derived classes
		/// <summary>
		/// To be called by derived implementations to acquire an interaction context.
		/// </summary>
		/// <returns>The current interaction context.</returns>
		/// <remarks>
		/// Do not keep the returned instance beyond the current continuous interaction.
		/// </remarks>
		protected ITransactionContext GetInteractionContext()
        {
            // Created on the first call and returned on every later call, so one interaction uses
            // exactly one context until it is disposed or handed off.
            return _interactionContext ?? (_interactionContext = _model.CreateInteraction());
        }

        /// <summary>
        /// Transfers the ownership over the interaction context so that it is not disposed in derived 
        /// classes, i.e. via <see cref="Dispose(bool)"/> or via finalizers.
        /// </summary>
        protected void ProtectInteractionContext()
        {
            // Clearing the field hands ownership to the caller: Dispose then finds null and skips
            // it. A later GetInteractionContext call creates a new context.
            _interactionContext = null;
        }
        #endregion tools for derived classes
	}
}
