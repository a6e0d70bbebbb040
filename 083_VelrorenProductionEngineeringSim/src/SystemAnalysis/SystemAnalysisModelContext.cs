/*
 * Ties a serializable model context to a system analysis operation by handing the operation's
 * durable id to the base ModelContext as its identity.
 */
namespace Velroren.Production.Engineering.Simulation.SystemAnalysis
{
    using System;
    using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
    using System.Runtime.Serialization;
    using Velroren.Production.Engineering.Model.StandardDomain;

    [Serializable]
    public class SystemAnalysisModelContext : ModelContext
    {
        public SystemAnalysisModelContext(SystemAnalysisOperation operation)
            : base(operation.DurableId)
        {
        }

        /// <summary>
        /// Deserialization constructor; all stored state is restored by the base class.
        /// </summary>
        protected SystemAnalysisModelContext(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
