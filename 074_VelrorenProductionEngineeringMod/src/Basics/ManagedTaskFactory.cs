/*
 * Starts tasks through a shared singleton that tracks each task until it completes. A caller can
 * later block in WaitAll until all work started this way has finished, including work started
 * while waiting. Each task is paired with a continuation that removes it from the dictionary when
 * it ends.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
  public class ManagedTaskFactory
  {
    private readonly ConcurrentDictionary<Task, Task> _tasks = new ConcurrentDictionary<Task, Task>();
    private static readonly object _lock = new object();    
    private static readonly Lazy<ManagedTaskFactory> _instance = new Lazy<ManagedTaskFactory>();

    public static ManagedTaskFactory Instance
    {
      get { return _instance.Value; }
    }

    public static Task StartNew(Action action)
    {
      // The task is created unstarted and registered before Start, so its removal continuation
      // cannot run before the entry exists.
      var mainTask = new Task(action);
      var continuationTask = mainTask.ContinueWith((Task parentTask) =>
      {
        Task dummyTask;
        Instance._tasks.TryRemove(parentTask, out dummyTask);
      });

      Instance.AddTask(mainTask, continuationTask);
      mainTask.Start();
      
      return mainTask;
    }

    public static Task StartNew(Action action, TaskCreationOptions taskOptions)
    {
      var mainTask = new Task(action, taskOptions);
      var continuationTask = mainTask.ContinueWith((Task parentTask) =>
      {
        Task dummyTask;
        Instance._tasks.TryRemove(parentTask, out dummyTask);

      });

      Instance.AddTask(mainTask, continuationTask);
      mainTask.Start();
      
      return mainTask;
    }

    /// <summary>
    ///   Test if there any tasks pending for completion
    /// </summary>
    public bool HasWaitableTasks()
    {
      return _tasks.Any();
    }

    public void WaitAll()
    {
      // Loops until the dictionary is empty because tasks started while waiting are added to it.
      // Keys gives a snapshot, and TryRemove settles races with the continuations, which may
      // already have removed an entry.
      while (!_tasks.IsEmpty)
      {
        foreach (Task taskToWait in _tasks.Keys)
        {
          Task continuationTask;
          if (_tasks.TryRemove(taskToWait, out continuationTask))
          {
            try
            {
              // Waits on the continuation, which finishes after the task in any final state, so
              // the task's own exception does not surface here.
              continuationTask.Wait();
            }
            catch (AggregateException ae)
            {
              // Handle rethrows a new AggregateException if any inner exception is not a
              // TaskCanceledException. That exception leaves WaitAll without the logging below.
              ae.Handle(ex => ex is TaskCanceledException);
            }
            catch (TaskCanceledException)
            {
              // ignore and carry on
            }
            catch (OperationCanceledException)
            {
              // ignore exceptions triggered by cancellation tokens. 
            }
            catch (Exception e)
            {
              NuLogger.Error(string.Format("ManagedTaskFactory.WaitAll: Exception {0} thrown:", e.Message));
              throw;
            }
          }
        }
      }
    }

    private void AddTask(Task task, Task continuationTask)
    {
      bool dummy = _tasks.TryAdd(task, continuationTask);
    }
  }
}
