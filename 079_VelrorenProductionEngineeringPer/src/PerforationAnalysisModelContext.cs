/*
 * Serializable model context for a perforation analysis operation, identified through the
 * operation's DurableId passed to the base ModelContext.
 */
using System;
using System.Runtime.Serialization;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.PerforationAnalysis
{
    [Serializable]
    public class PerforationAnalysisModelContext : UI.Infrastructure.ViewModelContexts.ModelContext
    {
        public PerforationAnalysisModelContext(PerforationAnalysisOperation operation)
            : base(operation.DurableId)
        {
        }

        /// <summary>
        /// Formatters call this constructor on deserialization; the class declares no fields, so
        /// the base restores all state.
        /// </summary>
        protected PerforationAnalysisModelContext(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
