/*
 * Subscribes itself to an event source when constructed, keeps a canvas for subclasses, and ends
 * the subscription when disposed. All three observer callbacks do nothing unless a subclass
 * overrides them.
 */
using System;
using Velroren.Production.Common.Visualization.Drawing;

namespace Velroren.Production.Engineering.GISNetwork.Events
{
    public class CanvasEventObserver<TEventArgs> : IDisposable, IObserver<TEventArgs>
    {
        #region Private members

        /// <summary>
        /// Token returned by the provider's Subscribe; stays null when no provider was given and is
        /// cleared after disposal.
        /// </summary>
        private IDisposable _disposable;
        
        private bool _isDisposed;

        #endregion

        #region Public members
        

        public CanvasEventObserver(IObservable<TEventArgs> provider, ICanvas canvas)
        {
            Canvas = canvas;
            if (provider != null)
            {
                _disposable = provider.Subscribe(this);
            }
        }

        ~CanvasEventObserver()
        {
            // The finalizer passes false, so it only marks the object disposed and leaves the
            // subscription alone.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        

        protected virtual void Dispose(bool isDisposing)
        {
            // A second call returns here, so repeated disposal does nothing.
            if (_isDisposed) return;

            if (isDisposing && _disposable != null)
            {
                _disposable.Dispose();
                _disposable = null;
            }
            _isDisposed = true;
        }
        #endregion

        #region Observer Interface

        /// <summary>
        /// Empty by default; subclasses override it to react to each event.
        /// </summary>
        public virtual void OnNext(TEventArgs value)
        {
        }


        public virtual void OnError(Exception error)
        {
        }


        public virtual void OnCompleted()
        {
        }

        #endregion


        /// <summary>
        /// Stored unchecked from the constructor, so it may be null.
        /// </summary>
        protected readonly ICanvas Canvas;

    }
}
