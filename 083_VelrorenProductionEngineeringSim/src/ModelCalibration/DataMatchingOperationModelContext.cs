/*
 * Wraps a data matching operation as a serializable model context, handing only the operation's
 * durable id to the base class.
 */
using System;
using System.Runtime.Serialization;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration
{
    [Serializable]
    public class DataMatchingOperationModelContext : ModelContext
    {
        /// <summary>
        /// The operation itself is not kept, and a null operation throws before the base
        /// constructor runs.
        /// </summary>
        public DataMatchingOperationModelContext(DataMatchingOperation operation) : base(operation.DurableId)
        {
        }

        protected DataMatchingOperationModelContext(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
