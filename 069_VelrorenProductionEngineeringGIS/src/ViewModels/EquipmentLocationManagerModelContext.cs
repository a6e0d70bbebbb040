using System;
using System.Runtime.Serialization;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

namespace Velroren.Production.Engineering.GISNetwork.ViewModels
{
    /// <summary>
    /// Context to define EquipmentLocationManagerViewModel state when persisted as model document
    /// </summary>
    [Serializable]
    public class EquipmentLocationManagerModelContext : ModelContext
    {

        /// <summary>
        /// Normal constructor
        /// </summary>
        public EquipmentLocationManagerModelContext(Network network)
            : base(((OdtDomainObjectBase)network).DurableId)
        {
        }

        /// <summary>
        /// Protected constructor indicating support for GetObjectData
        /// </summary>
        protected EquipmentLocationManagerModelContext(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
