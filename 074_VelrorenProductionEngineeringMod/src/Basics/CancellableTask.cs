/*
 * Pairs a started task with the cancellation source that controls it, so whoever holds the pair
 * can both await the work and cancel it later.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    public class CancellableTask
    {
        private readonly Task _task;
        private readonly CancellationTokenSource _cancellationTokenSource;

        public CancellableTask(Task task, CancellationTokenSource cancellationTokenSource)
        {
            _task = task;
            _cancellationTokenSource = cancellationTokenSource;
        }

        public Task Task => _task;
        public CancellationTokenSource CancellationTokenSource => _cancellationTokenSource;
    }
}
