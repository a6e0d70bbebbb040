/*
 * Runs Rx work on a WPF dispatcher at a chosen priority by wrapping it in a synchronization
 * context, and checks callers through that dispatcher, which throws when called from another
 * thread.
 */
using System.Reactive.Concurrency;
using System.Windows.Threading;

namespace Velroren.Production.Engineering.UI
{
	public class ThreadLockedScheduler : ThreadLockedSchedulerBase
	{
		private readonly Dispatcher dispatcher;
		public ThreadLockedScheduler(Dispatcher dispatcher, DispatcherPriority priority) : base(new SynchronizationContextScheduler(new DispatcherSynchronizationContext(dispatcher, priority)))
		{
			this.dispatcher = dispatcher;
		}

		public override void VerifyAccess()
		{
			dispatcher.VerifyAccess();
		}
	}
}
