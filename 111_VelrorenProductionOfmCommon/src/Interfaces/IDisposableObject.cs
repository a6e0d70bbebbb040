/*
 * Extends IDisposable with a flag that reports whether the object is disposed.
 */
#region

using System;

#endregion

namespace Velroren.Production.Ofm.Common.Interfaces
{
    public interface IDisposableObject : IDisposable
    {
        bool IsDisposed { get; }
    }
}
