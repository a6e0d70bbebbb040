using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    /// <summary>Base of disposable classes: <see cref="Dispose(bool)"/> runs once.</summary>
    public abstract class DisposableBase : IDisposable
    {
        protected bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (IsDisposed) return;
            Dispose(true);
            IsDisposed = true;
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
