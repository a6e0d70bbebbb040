using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

namespace Velroren.Production.Engineering.Views.Flowline
{
    using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;
    /// <summary>
    /// The model context for the flowline manager.
    /// </summary>
    [Serializable]
    public class FlowlineManagerModelContext : ModelContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FlowlineManagerModelContext" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public FlowlineManagerModelContext(Model model)
            : base(model.DurableId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlowlineManagerModelContext"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected FlowlineManagerModelContext(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
