using System;
using System.Threading;

namespace NORVOTOR.Utilities
{
    //--------------------------------------------------------------------------
    /// <summary>
    /// Provides a class that implements the <see cref="T:System.IAsyncResult"/> interface and represents the 
    /// result of an async, operation, where the operation will return a value through the 
    /// invoke of a call back (Func(T), Action(T), etc).
    /// </summary>
    /// <typeparam name="T">
    /// The type of value expected to be returned from the async, operation (the cb).
    /// </typeparam>
    //--------------------------------------------------------------------------
    public class AsyncResult<T> : AsyncResult
    {
        private T _result;
        
        public AsyncResult(AsyncCallback asyncCallback, object state) : base(asyncCallback, state)
        {
            _result = default(T);
        }
        //----------------------------------------------------------------------
        public AsyncResult(Func<T> func, AsyncCallback asyncCallback, object state)
            : this(asyncCallback, state)
        {
            // Queued in the constructor, so the function may finish before construction returns.
            QueueWorkItem(func);
        }
        //----------------------------------------------------------------------
        public void QueueWorkItem(Func<T> func)
        {
            ThreadPool.QueueUserWorkItem(delegateState =>
            {
                try
                {
                    T result = func.Invoke();
                    // Calls the private overload, which stores the result before the base class
                    // marks completion.
                    SetAsCompleted(result, completedSynchronously: false);
                }
                catch (Exception exception)
                {
                    base.SetAsCompleted(exception, completedSynchronously: false);
                }
            });
        }
        //----------------------------------------------------------------------
        private void SetAsCompleted(T result, bool completedSynchronously)
        {
            // The result must be written before completion is marked, or a waiter could read
            // default(T).
            _result = result;
            base.SetAsCompleted(null, completedSynchronously);
        }
        //----------------------------------------------------------------------
        public T EndInvoke()
        {
            WaitOne();
            // Any exception from the function is thrown by WaitOne, so _result is read only on
            // success.
            return _result;
        }
        //----------------------------------------------------------------------
        public static IAsyncResult BeginInvoke(Func<T> func, AsyncCallback callback, object state)
        {
            return new AsyncResult<T>(func, callback, state);
        }
        //----------------------------------------------------------------------
        public static T EndInvoke(IAsyncResult result)
        {
            // The type argument must match exactly; an AsyncResult<object> is not accepted as
            // AsyncResult<string>.
            AsyncResult<T> asyncResult = result as AsyncResult<T>;
            if (null == asyncResult) throw new ArgumentException();
            return asyncResult.EndInvoke();
        }
    }
}
