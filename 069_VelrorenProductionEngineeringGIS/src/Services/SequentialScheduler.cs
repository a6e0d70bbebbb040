/*
 * Runs scheduled work one item at a time on the thread pool. SequentialScheduler is an Rx
 * IScheduler that forwards to a TaskPoolScheduler built on a TaskFactory using
 * SequentialTaskScheduler. That task scheduler queues every task and drains the queue on a single
 * runner task, so queued tasks run in arrival order and never overlap.
 */
using System;
using System.Reactive.Concurrency;
using System.Threading.Tasks;


namespace Velroren.Production.Engineering.GISNetwork.Services
{
  public class SequentialScheduler : IScheduler
  {
    #region Properties and Indexers

    private readonly IScheduler scheduler = new TaskPoolScheduler(new TaskFactory(new SequentialTaskScheduler()));

    #endregion

    #region Other Properties
    public DateTimeOffset Now { get { return this.scheduler.Now; } }

    public IDisposable Schedule<TState>(TState state, Func<IScheduler, TState, IDisposable> action)
    {
      return this.scheduler.Schedule(state, action);
    }

    public IDisposable Schedule<TState>(TState state, TimeSpan dueTime, Func<IScheduler, TState, IDisposable> action)
    {
      return this.scheduler.Schedule(state, dueTime, action);
    }

    public IDisposable Schedule<TState>(TState state, DateTimeOffset dueTime, Func<IScheduler, TState, IDisposable> action)
    {
      return this.scheduler.Schedule(state, dueTime, action);
    }
    #endregion
  }

  /// <summary>
  /// A Simple scheduler - schedules the task on the thread-pool. However, unlike other
  /// schedulers it ensures that only one task is scheduled at a given time.
  /// </summary>
  public class SequentialTaskScheduler : TaskScheduler
  {
    #region Properties and Indexers

    /// <summary>
    /// Counts QueueTask calls since the runner last reset it; the runner stops only when the count
    /// is still 1.
    /// </summary>
    private int running;
    private Task task;
    private readonly System.Collections.Concurrent.ConcurrentQueue<Task> queue = new System.Collections.Concurrent.ConcurrentQueue<Task>();

    public override int MaximumConcurrencyLevel
    {
      get { return 1; }
    }

    #endregion

    public SequentialTaskScheduler()
    {
    }

    protected override System.Collections.Generic.IEnumerable<Task> GetScheduledTasks()
    {
      return this.queue;
    }

    protected override void QueueTask(Task task)
    {
      this.queue.Enqueue(task);

      // Only the call that raises the counter from 0 to 1 starts a runner; while one is active,
      // later calls just add to the queue and raise the counter.
      if (System.Threading.Interlocked.Increment(ref this.running) == 1)
      {
        System.Threading.Interlocked.Exchange(ref this.task, this.CreateRunnerTask());
      }
    }

    private Task CreateRunnerTask()
    {
      var runnerTask = new Task(this.Run);
      runnerTask.Start(TaskScheduler.Default);
      return runnerTask;
    }

    /// <summary>
    /// Returning false forbids inline execution, so every task waits its turn in the queue.
    /// </summary>
    protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
    {
      return false;
    }

    private void Run()
    {
      // Each pass resets the counter to 1 and drains the queue, then exits only if no task arrived
      // meanwhile. For example, two enqueues during draining leave the counter at 3, the
      // compare-exchange fails, and the loop drains again.
      do
      {
        System.Threading.Interlocked.Exchange(ref this.running, 1);
        Task iter;
        while (this.queue.TryDequeue(out iter))
        {
          this.TryExecuteTask(iter);
        }
      } while (1 != System.Threading.Interlocked.CompareExchange(ref this.running, 0, 1));
    }
  }
}
