/*
 * A reactive scheduler that can also check the calling thread through VerifyAccess.
 */
using System.Reactive.Concurrency;

namespace Velroren.Production.Engineering.UI
{
    public interface IThreadLockedScheduler : IScheduler
    {
        void VerifyAccess();
    }
}
