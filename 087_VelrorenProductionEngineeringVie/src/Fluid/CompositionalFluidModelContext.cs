/*
 * Serializable view context that holds a fluid's durable id, which the base ModelContext stores,
 * and the index of the section to show. This lets an open compositional fluid view be saved as a
 * stream and rebuilt.
 */
namespace Velroren.Production.Engineering.Views.Fluid
{
    using System;
    using System.Runtime.Serialization;

    using Velroren.Production.Engineering.Common.Extension;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

    [Serializable]
    public class CompositionalFluidModelContext : ModelContext
    {
        private const string CONTEXT_ISSUE = "CONTEXT_ISSUE";

        /// <summary>
        /// The fluid must not be null, because its DurableId is read in the base constructor call
        /// before this body runs.
        /// </summary>
        public CompositionalFluidModelContext(Fluid fluid,int contextIssue)
            : base(fluid.DurableId)
        {
            ContextIndex = contextIssue;
        }

        protected CompositionalFluidModelContext(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads the index under the same key that GetObjectData writes, so both sides must
            // keep CONTEXT_ISSUE unchanged for saved streams to load.
            ContextIndex = (int)info.GetValue(CONTEXT_ISSUE, typeof(int));
        }

        public int ContextIndex { get; private set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(CONTEXT_ISSUE, ContextIndex);
        }
    }
}
