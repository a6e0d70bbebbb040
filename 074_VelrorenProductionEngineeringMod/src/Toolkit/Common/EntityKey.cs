/*
 * Provides a concrete, instantiable entity key. It adds no members of its own and passes its name,
 * key type and attribute definitions unchanged to EntityKeyBase, so all key behaviour comes from
 * that base.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    public class EntityKey : EntityKeyBase
    {
        #region Constructors

        public EntityKey(
            string name,
            EntityKeyType entityKeyType,
            IAttributeDefinition[] attributes)
            : base(name, entityKeyType, attributes)
        { }

        #endregion Constructors
    }
}
