using System;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation
{
    /// <summary>
    /// Identifies the app/UI context in which an <see cref="Operation"/> is run.
    /// Two operations with the same context are considered interchangeable, while
    /// two operations with different contexts are to be considered independent.
    /// 
    /// Hypothetically, CalculationRun window could be another context in the future,
    /// as it involves a calculation itself, and multiple instances could be opened simultaneously.
    /// 
    /// Currently these contexts exist:
    ///     - Operation which was opened from TabWindow with specific Equipment
    ///     - "OneClick" engine
    ///     - OperationChoice optimization
    ///     - Tuning
    /// </summary>
    public class TaskContext
    {
        /// <summary>
        /// Operation Type name (i.e. <see cref="Type.Name"/>) which is currently running.
        /// </summary>
        public string OperationType { get; private set; }

        /// <summary>
        /// Id of context with which is operation running.
        /// For NETWORK operations is id <see cref="Equipment.ID"/> equipment e.g. <see cref="WellHead"/>, for engines it is id of model.
        /// </summary>
        public int ContextId { get; private set; }

        /// <summary>
        /// The operation type is expected to be Type.Name, so equal short names from different
        /// namespaces compare equal.
        /// </summary>
        public TaskContext(string operationType, int contextId)
        {
            OperationType = operationType;
            ContextId = contextId;
        }

        /// <summary>
        /// Value equality lets TaskState find a running operation from a new TaskContext with the
        /// same type and id.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as TaskContext;
            if (other == null) return false;
            // Two contexts with null OperationType and the same id are equal.
            return OperationType == other.OperationType && ContextId == other.ContextId;
        }

        public override int GetHashCode()
        {
            // Derived from the same two fields as Equals, so equal contexts share a hash; type
            // "Run" and id 5 hash the string "Run_5".
            return string.Format("{0}_{1}", OperationType, ContextId).GetHashCode();
        }
    }
}
