using System;
using System.Threading;

namespace NORVOTOR.Utilities
{
    //--------------------------------------------------------------------------
    /// <summary>
    /// Provides a base implementation of the <see cref="T:System.IAsyncResult"/> interface.</summary>
    /// <remarks>
    /// Ref: http://www.codeproject.com/Articles/31971/Understanding-Asynchronous-Method-Invocation-and-C/
    /// </remarks>
    //--------------------------------------------------------------------------
    public abstract class AsyncResult : IAsyncResult
    {
        private readonly AsyncCallback _asyncCallback;
        private readonly object _asyncState;

        /// <summary>
        /// Holds 0, 1 or 2 as the constants below; it changes once only, and always through
        /// Interlocked.
        /// </summary>
        private int _completedState;

        private ManualResetEvent _asyncWaitHandle;
        private Exception _exception;

        const int StatePending = 0;
        const int StateCompletedSynchronously = 1;
        const int StateCompletedAsynchronously = 2;

        //----------------------------------------------------------------------
        public AsyncResult(AsyncCallback asyncCallback, Object state)
        {
            _asyncCallback = asyncCallback;
            _asyncState = state;
            _completedState = StatePending;
        }
        //----------------------------------------------------------------------
        protected void SetAsCompleted(Exception exception, Boolean completedSynchronously)
        {
            // The exception is stored before the state changes, so a thread that sees the
            // completed state also sees the exception.
            _exception = exception;
            // Passing null for exception means no error occurred. 
            // This is the common case

            // The _completedState field MUST be set prior calling the callback
            int prevState = Interlocked.Exchange(ref _completedState,
                completedSynchronously ? StateCompletedSynchronously : StateCompletedAsynchronously);
            // A second completion throws, but _exception has already been overwritten by then.
            if (prevState != StatePending)
                throw new InvalidOperationException("You can set a result only once");

            // If the event exists, set it
            ManualResetEvent handle = _asyncWaitHandle;
            if (handle != null)
            {
                try { handle.Set(); }
                catch (ObjectDisposedException) { }
            }

            // If a callback method was set, call it
            if (_asyncCallback != null) _asyncCallback(this);
        }
        //----------------------------------------------------------------------
        protected void WaitOne()
        {
            // A thread that waits closes the event and clears the field; a later call on another
            // thread would create a new event from the completed state.
            if (!IsCompleted)
            {
                AsyncWaitHandle.WaitOne();
                AsyncWaitHandle.Close();
                _asyncWaitHandle = null;
            }

            // Rethrowing with throw loses the original stack trace of the worker's exception.
            if (_exception != null) throw _exception;
        }
        public Object AsyncState { get { return _asyncState; } }
        public Boolean CompletedSynchronously
        {
            get
            {
                return Thread.VolatileRead(ref _completedState) ==
                   StateCompletedSynchronously;
            }
        }
        public WaitHandle AsyncWaitHandle
        {
            get
            {
                // The event is made only on demand; many callers just poll IsCompleted or rely on
                // the callback.
                if (_asyncWaitHandle == null)
                {
                    Boolean done = IsCompleted;
                    // The event starts signaled when the work is already done, so a waiter never
                    // blocks on a finished operation.
                    ManualResetEvent mre = new ManualResetEvent(done);
                    if (Interlocked.CompareExchange(ref _asyncWaitHandle, mre, null) != null)
                    {
                        // Another thread created this object's event; dispose 
                        // the event we just created
                        mre.Close();
                    }
                    else
                    {
                        // This covers completion between reading IsCompleted and publishing the
                        // event, when SetAsCompleted saw no event to set.
                        if (!done && IsCompleted)
                        {
                            // If the operation wasn't done when we created 
                            // the event but now it is done, set the event
                            _asyncWaitHandle.Set();
                        }
                    }
                }
                return _asyncWaitHandle;
            }
        }
        public Boolean IsCompleted
        {
            get
            {
                // Return with the completed state
                return Thread.VolatileRead(ref _completedState) != StatePending;
            }
        }
        public virtual bool SupportsCancellation { get { return false; } }
        public virtual void Cancel()
        {
            if (SupportsCancellation)
            {
                // A subclass that reports cancellation support must override Cancel, or calling it
                // throws.
                throw new NotImplementedException();
            }
        }
        public virtual String StatusText { get { return String.Empty; } }
    }
}
