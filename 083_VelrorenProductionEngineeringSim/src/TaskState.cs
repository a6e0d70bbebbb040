using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Simulation
{
    /// <summary>
    /// Class is managing state between operations. Such as when operation is running or not.
    /// </summary>
    public class TaskState
    {
        /// <summary>
        /// Static dictionary, where key represents action context 
        /// and value represent Operation started.
        /// </summary>
        static readonly IDictionary<TaskContext, bool> TaskInstanceState = new Dictionary<TaskContext, bool>();

        /// <summary>
        /// Set state when operation is running or finished.
        /// </summary>
        /// <param name="operationContext"></param>
        /// <param name="isRunning"></param>
        public static void SetTaskState(TaskContext operationContext, bool isRunning)
        {
            // Writes are locked; GetTaskState and GetRunningTasksByOperationType read under the same
            // lock.
            lock (TaskInstanceState)
            {
                if (isRunning)
                {
                    // Repeated starts for the same context only overwrite the entry; one finish
                    // removes it.
                    TaskInstanceState[operationContext] = true;
                }
                else
                {
                    if (TaskInstanceState.ContainsKey(operationContext))
                        TaskInstanceState.Remove(operationContext);
                }
            }

        }

        /// <summary>
        /// Get state of operation, TRUE if is running, FALSE otherwise.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static bool GetTaskState(TaskContext context)
        {
            bool instanceState;
            // A missing context leaves false, the default for bool, so unknown means not running.
            lock (TaskInstanceState)
            {
                TaskInstanceState.TryGetValue(context, out instanceState);
            }
            return instanceState;
        }

        public static IEnumerable<TaskContext> GetRunningTasksByOperationType(string operationType)
        {
            // Snapshot of the matching keys, taken under the lock.
            lock (TaskInstanceState)
            {
                return TaskInstanceState.Keys.Where(x => x.OperationType == operationType).ToList();
            }
        }
    }
}
