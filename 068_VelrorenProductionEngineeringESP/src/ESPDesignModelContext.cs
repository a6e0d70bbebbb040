using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.ESPDesign
{
    /// <summary>
    /// The id is the operation's DurableId, so equal contexts come from the same design. The cast
    /// throws if the operation is not an OdtDomainObjectBase. The protected serialization
    /// constructor is what restores a serialized instance of this subclass.
    /// </summary>
    [Serializable()]
    public class ESPDesignModelContext : ModelContext
    {
        /// <summary>
        /// Model context constructor.
        /// </summary>
        /// <param name="operation">The ESP design operation that is the source of the Id of this context.</param>
        public ESPDesignModelContext(ESPDesignOperation operation)
            : base(((OdtDomainObjectBase)operation).DurableId) // Get the ESP design Id from operation using DurableId property and pass this to base constructor for this resource.
        {
        }

        #region Serialization

        /// <summary>
        /// Model context serialization constructor.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        protected ESPDesignModelContext(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #endregion
    }
}
