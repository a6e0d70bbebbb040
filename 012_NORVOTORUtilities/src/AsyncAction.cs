/*
 * Runs an Action on a thread-pool thread and exposes the run as an IAsyncResult in the Begin/End
 * style. The AsyncResult base stores the completion state, signals waiters, invokes the callback
 * and keeps any exception. EndInvoke waits through the base and rethrows that exception on the
 * calling thread.
 */
using System;
using System.Threading;

namespace NORVOTOR.Utilities
{
    //--------------------------------------------------------------------------
    public class AsyncAction : AsyncResult
    {
        //----------------------------------------------------------------------
        public AsyncAction(AsyncCallback asyncCallback, object state) : base(asyncCallback, state)
        {
        }
        //----------------------------------------------------------------------
        public AsyncAction(Action action, AsyncCallback asyncCallback, object state) 
            : base(asyncCallback, state)
        {
            // This constructor queues the work immediately, while the two-argument constructor
            // leaves queuing to QueueWorkItem. Each instance must complete only once, because the
            // base throws on a second completion.
            QueueWorkItem(action);
        }
        //----------------------------------------------------------------------
        public void QueueWorkItem(Action action)
        {
            ThreadPool.QueueUserWorkItem(delegateState =>
            {
                try
                {
                    action.Invoke();
                    // Success and failure both complete as asynchronous, and the base invokes the
                    // callback on this pool thread.
                    SetAsCompleted(null, completedSynchronously: false);
                }
                catch (Exception exception)
                {
                    // The exception is stored rather than lost, and the base WaitOne rethrows it
                    // when EndInvoke is called.
                    SetAsCompleted(exception, completedSynchronously: false);
                }
            });
        }
        //----------------------------------------------------------------------
        public void EndInvoke()
        {
            // Blocks until the action finishes, then rethrows any exception the action raised.
            WaitOne();
        }
        //----------------------------------------------------------------------
        public static IAsyncResult BeginInvoke(Action action, AsyncCallback callback, object state)
        {
            return new AsyncAction(action, callback, state);
        }
        //----------------------------------------------------------------------
        public static void EndInvoke(IAsyncResult result)
        {
            AsyncAction action = result as AsyncAction;
            // Rejects any IAsyncResult that this class did not create, since only an AsyncAction
            // can be waited on here.
            if (null == action) throw new ArgumentException();
            action.EndInvoke();
        }
    }
}
