using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Views.Fluid
{
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

    /// <summary>
    /// The <see cref="PhaseEnvelopeModelContext"/> class
    /// </summary>
    [Serializable]
    public class PhaseEnvelopeModelContext : ModelContext
    {
        /// <summary>
        /// Initialize a new instance of <see cref="PhaseEnvelopeModelContext" />
        /// </summary>
        /// <param name="model">Model parent</param>
        public PhaseEnvelopeModelContext(Model model)
            : base(model.DurableId)
        {
        }

        /// <summary>
        /// Used when the saved view state is restored. The serializer calls this constructor, and
        /// the base class reads its stored state from the info.
        /// </summary>
        protected PhaseEnvelopeModelContext(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
