using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    public static class ConcurrentTaskExtensions
    {

        /// <summary>
        /// Executes a collection of asynchronous task factories concurrently, limiting the degree of parallelism to a specified maximum.
        /// </summary>
        /// <remarks>The method uses a <see cref="SemaphoreSlim"/> to enforce the concurrency limit. Tasks
        /// are started as slots become available, and all tasks are awaited before the method completes.</remarks>
        /// <param name="taskFactories">A collection of functions, each returning a <see cref="Task"/> that represents an asynchronous operation to
        /// execute. Must not be null.</param>
        /// <param name="maxDegreeOfParallelism">The maximum number of tasks to execute concurrently. Must be greater than zero.</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> to observe while waiting for tasks to complete. Optional.</param>
        /// <returns>A task that represents the asynchronous operation. The task completes when all started tasks have completed.</returns>
        public static async Task RunConcurrentTasksAsync(
            IEnumerable<Func<Task>> taskFactories,
            int maxDegreeOfParallelism,
            CancellationToken cancellationToken = default)
        {
            // A value below one makes the SemaphoreSlim constructor throw: zero parallelism is not
            // allowed.
            using var semaphore = new SemaphoreSlim(maxDegreeOfParallelism);
            var runningTasks = new List<Task>();

            try
            {
            foreach (var taskFactory in taskFactories)
            {
                // Throttles before each start: the enumeration pauses until a running task
                // releases its slot.
                await semaphore.WaitAsync(cancellationToken);

                // The Release in finally frees the slot even when the task throws; WhenAll then
                // rethrows that failure after every task has finished.
                var task = Task.Run(async () =>
                {
                    try
                    {
                        await taskFactory();
                    }
                    finally
                    {
                        semaphore.Release();
                    }
                }, cancellationToken);

                runningTasks.Add(task);
            }
            }
            catch
            {
                // Lets every started task finish before the semaphore is disposed and the original exception propagates.
                try
                {
                    await Task.WhenAll(runningTasks);
                }
                catch
                {
                }

                throw;
            }

            await Task.WhenAll(runningTasks);
        }
    }
}
