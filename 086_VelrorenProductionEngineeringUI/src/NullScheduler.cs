using System.Reactive.Concurrency;

namespace Velroren.Production.Engineering.UI
{
    /// <summary>A scheduler bound to no thread: work runs at once on the calling thread.</summary>
    public class NullScheduler : ThreadLockedSchedulerBase
    {
        public NullScheduler() : base(Scheduler.Immediate)
        {
        }

        public override void VerifyAccess()
        {
        }
    }
}
