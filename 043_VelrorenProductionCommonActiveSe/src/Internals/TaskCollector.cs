using System.Collections.Generic;
using System.Threading.Tasks;

namespace Velroren.Production.Common.ActiveServices.Internals
{
    /// <summary>
    /// Collects the termination tasks of shutdown-critical active objects, so that stopping the
    /// system waits for them.
    /// </summary>
    internal sealed class TaskCollector
    {
        private readonly List<Task> tasks = new List<Task>();

        public void Add(Task task)
        {
            lock (tasks)
            {
                tasks.Add(task);
            }
        }

        public Task WaitAll()
        {
            lock (tasks)
            {
                return Task.WhenAll(tasks.ToArray());
            }
        }
    }
}
