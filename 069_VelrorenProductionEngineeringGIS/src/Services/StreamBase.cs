/*
 * Base for active streams that push values to Rx subscribers through an inner subject. Connect and
 * Dispose are each guarded by an interlocked flag, so OnConnected and OnDisposed run at most once,
 * however many times and from however many threads they are called.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Threading;


namespace Velroren.Production.Engineering.GISNetwork.Services
{
  public abstract class StreamBase<OutputType> : IActiveStream<OutputType>, IDisposable
  {
    #region Properties and Indexers

    private readonly Subject<OutputType> innerSubject;
    private int isConnected;
    private int isDisposed;

    protected StreamBase()
    {
      this.innerSubject = new Subject<OutputType>();
    }
    #endregion

    #region Other Properties
    public virtual bool IsIdle { get { return true; } }

    public IDisposable Connect()
    {
      if (Interlocked.CompareExchange(ref this.isConnected, 1, 0) != 0)
      {
        // Later calls get an empty disposable, so disposing it does not undo the first connection.
        return Disposable.Empty;
      }

      return this.OnConnected();
    }

    public void Dispose()
    {
      if (Interlocked.CompareExchange(ref this.isDisposed, 1, 0) != 0)
      {
        return;
      }

      this.OnDisposed();
    }
    #endregion

    #region Methods
    public IDisposable Subscribe(IObserver<OutputType> observer)
    {
      return this.innerSubject.Subscribe(observer);
    }

    /// <summary>
    /// True only when every provider reports idle; with no providers it returns true.
    /// </summary>
    protected bool CheckIdle(params Func<bool>[] idleProviders)
    {
      return idleProviders.All(x => x());
    }

    protected virtual void OnDisposed()
    {
    }

    protected virtual void OnNext(OutputType value)
    {
      this.innerSubject.OnNext(value);
    }

    protected abstract IDisposable OnConnected();

    #endregion
  }
}
