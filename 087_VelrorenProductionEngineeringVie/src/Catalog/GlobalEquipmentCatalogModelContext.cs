/*
 * Defines a serializable ModelContext subclass with no state of its own, whose public constructor
 * passes null to its base.
 */
using System;
using System.Runtime.Serialization;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

namespace Velroren.Production.Engineering.Views.Catalog
{
    [Serializable]
    public class GlobalEquipmentCatalogModelContext : ModelContext
    {
        public GlobalEquipmentCatalogModelContext()
            : base(null)
        {
        }

        /// <summary>
        /// Serialization calls this to rebuild the object, and the base reads all stored state from
        /// info.
        /// </summary>
        protected GlobalEquipmentCatalogModelContext(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
