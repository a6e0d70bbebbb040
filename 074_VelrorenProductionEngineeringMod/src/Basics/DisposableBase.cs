using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    /// <summary>
    /// Base of disposable classes: <see cref="Dispose(bool)"/> runs once, and the disposables
    /// registered with <see cref="RegisterDisposable{T}"/> are disposed with it, last first.
    /// </summary>
    public abstract class DisposableBase : IDisposable
    {
        private readonly List<IDisposable> _disposables = new List<IDisposable>();

        protected bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (IsDisposed) return;
            Dispose(true);
            for (var i = _disposables.Count - 1; i >= 0; i--)
                _disposables[i].Dispose();
            _disposables.Clear();
            IsDisposed = true;
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>Keeps a disposable that is disposed with this object, and hands it back.</summary>
        protected T RegisterDisposable<T>(T disposable) where T : IDisposable
        {
            _disposables.Add(disposable);
            return disposable;
        }
    }
}
