/*
 * A serializable view-model context that carries a fluid's durable id, through the base class, and
 * the editor tab index to open.
 */
using System;
using System.Runtime.Serialization;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil
{
    [Serializable]
    public class BlackOilFluidModelContext : ModelContext
    {
        /// <summary>
        /// The same key must be used in GetObjectData and in the deserialization constructor, or
        /// ContextIndex cannot be read back.
        /// </summary>
        private const string CONTEXT_ISSUE = "BlackOilCONTEXT_ISSUE";
        public BlackOilFluidModelContext(Model.StandardDomain.Fluid fluid, int contextIssue)
            : base(fluid.DurableId)
        {
            ContextIndex = contextIssue;
        }
        /// <summary>
        /// The deserialization constructor restores the base state first, then the tab index stored
        /// by GetObjectData.
        /// </summary>
        protected BlackOilFluidModelContext(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            ContextIndex = (int)info.GetValue(CONTEXT_ISSUE, typeof(int));
        }

        public int ContextIndex { get; private set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // This is written after the base data, under CONTEXT_ISSUE.
            info.AddValue(CONTEXT_ISSUE, ContextIndex);
        }
    }
}
