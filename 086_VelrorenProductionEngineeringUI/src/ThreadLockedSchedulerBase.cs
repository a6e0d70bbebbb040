/*
 * Adds a thread check to an Rx scheduler. Every Schedule overload and Now pass straight to the
 * inner scheduler given to the constructor, while subclasses decide how VerifyAccess tests the
 * calling thread.
 */
using System;
using System.Reactive.Concurrency;

namespace Velroren.Production.Engineering.UI
{
    public abstract class ThreadLockedSchedulerBase : IThreadLockedScheduler
    {
        private readonly IScheduler innerScheduler;
        /// <summary>
        /// Expected to throw when called from the wrong thread; none of the scheduling members here
        /// call it.
        /// </summary>
        public abstract void VerifyAccess();
		protected ThreadLockedSchedulerBase(IScheduler innerScheduler)
		{
			this.innerScheduler = innerScheduler;
		}

		public IDisposable Schedule<TState>(TState state, Func<IScheduler, TState, IDisposable> action)
		{
			return innerScheduler.Schedule(state, action);
		}

		public IDisposable Schedule<TState>(TState state, TimeSpan dueTime, Func<IScheduler, TState, IDisposable> action)
		{
			return innerScheduler.Schedule(state, dueTime, action);
		}

		public IDisposable Schedule<TState>(TState state, DateTimeOffset dueTime, Func<IScheduler, TState, IDisposable> action)
		{
			return innerScheduler.Schedule(state, dueTime, action);
		}

		public DateTimeOffset Now { get { return innerScheduler.Now; } }
	}
}
