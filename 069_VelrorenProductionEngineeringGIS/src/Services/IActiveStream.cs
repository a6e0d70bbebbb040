/*
 * Observable stream with an idle flag. Connect returns an IDisposable handle that the caller
 * holds.
 */
using System;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    public interface IActiveStream<out T> : IObservable<T>
    {
        bool IsIdle { get; }

        IDisposable Connect();
    }
}
