/*
 * Base for an Rx stage that observes InputType values and republishes OutputType values through an
 * inner subject. Subclasses implement OnNext and push results through InnerSubject, while
 * completion and errors pass straight through. Dispose disposes the subject once, guarded by an
 * interlocked flag against repeated calls.
 */
using System;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
  public abstract class SubjectBase<InputType, OutputType> : IObserver<InputType>, IObservable<OutputType>, IDisposable
  {
    #region Properties and Indexers

    private readonly Subject<OutputType> innerSubject = new Subject<OutputType>();
    private int isDisposed;

    protected ISubject<OutputType> InnerSubject { get { return this.innerSubject; } }

    #endregion

    #region Constructors and Destructors

    protected SubjectBase()
    {
    }
    #endregion

    #region Public Methods and Operators
    public void Dispose()
    {
      if (Interlocked.CompareExchange(ref this.isDisposed, 1, 0) != 0)
      {
        return;
      }

      this.innerSubject.Dispose();
    }

    public IDisposable Subscribe(IObserver<OutputType> observer)
    {
      return this.innerSubject.Subscribe(observer);
    }
    #endregion

    #region Methods
    public void OnCompleted()
    {
      this.innerSubject.OnCompleted();
    }

    public void OnError(Exception error)
    {
      this.innerSubject.OnError(error);
    }

    public abstract void OnNext(InputType value);

    /// <summary>
    /// Returns true only when every provider returns true, including when none are given.
    /// </summary>
    protected bool CheckIdle(params Func<bool>[] idleProviders)
    {
      return idleProviders.All(x => x());
    }
    #endregion
  }
}
