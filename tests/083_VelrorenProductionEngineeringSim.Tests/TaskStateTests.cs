using Xunit;

namespace Velroren.Production.Engineering.Simulation.Tests
{
    public class TaskStateTests
    {
        /// <summary>
        /// The running list is a snapshot: stopping each task while walking it neither breaks the
        /// walk nor leaves a task running.
        /// </summary>
        [Fact]
        public void Each_running_task_of_a_type_can_be_stopped_while_walking_the_running_list()
        {
            const string operationType = "TaskStateTests operation";
            TaskState.SetTaskState(new TaskContext(operationType, 1), true);
            TaskState.SetTaskState(new TaskContext(operationType, 2), true);

            foreach (TaskContext context in TaskState.GetRunningTasksByOperationType(operationType))
            {
                TaskState.SetTaskState(context, false);
            }

            Assert.Empty(TaskState.GetRunningTasksByOperationType(operationType));
            Assert.False(TaskState.GetTaskState(new TaskContext(operationType, 2)));
        }
    }
}
