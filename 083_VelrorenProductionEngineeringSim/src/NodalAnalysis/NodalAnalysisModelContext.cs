namespace Velroren.Production.Engineering.Simulation.NodalAnalysis
{
    using System;
    using System.Runtime.Serialization;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

    /// <summary>
    /// This class provides a generic context for a NodalAnalysis
    /// </summary>
    [Serializable]
    public class NodalAnalysisModelContext : ModelContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NodalAnalysisModelContext" /> class.
        /// </summary>
        /// <param name="operation">The operation.</param>
        public NodalAnalysisModelContext(NodalAnalysisOperation operation)
            : base(operation.DurableId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NodalAnalysisModelContext" /> class
        /// for deserialization.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The serialization context.</param>
        /// <exception cref="ArgumentNullException">If the info or context is null.</exception>
        protected NodalAnalysisModelContext(SerializationInfo info, StreamingContext context)
           : base(info, context)
        {
        }
    }
}
