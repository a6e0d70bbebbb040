/*
 * Provides a concrete relationship type that adds no state or logic and forwards every argument
 * unchanged to RelationshipBase. Its two constructors differ only in how the target side is given.
 * One takes already resolved target entity and key objects. The other takes the target entity and
 * its key by name.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    public class Relationship : RelationshipBase
    {
        #region Constructors

        /// <summary>
        /// Use when the target entity definition and its key already exist as objects; all eleven
        /// arguments, source and target alike, go to the base in the same order.
        /// </summary>
        public Relationship(
            IModel model,
            string name,
            bool associative,
            string description,
            RelationshipType relationshipType,
            Cardinality sourceCardinality,
            IEntityDefinition sourceEntity,
            IEntityKey sourceEntityKey,
            Cardinality targetCardinality,
            IEntityDefinition targetEntity,
            IEntityKey targetEntityKey)
            : base(
                  model,
                  name,
                  associative,
                  description,
                  relationshipType,
                  sourceCardinality,
                  sourceEntity,
                  sourceEntityKey,
                  targetCardinality,
                  targetEntity,
                  targetEntityKey)
        { }

        /// <summary>
        /// Use when the target is known only by name: the target entity name and key name go to the
        /// base as plain strings, and any lookup of them is left to RelationshipBase.
        /// </summary>
        public Relationship(
            IModel model,
            string name,
            bool associative,
            string description,
            RelationshipType relationshipType,
            Cardinality sourceCardinality,
            IEntityDefinition sourceEntity,
            IEntityKey sourceEntityKey,
            Cardinality targetCardinality,
            string targetEntityName,
            string targetEntityKeyName)
            : base(
                  model,
                  name,
                  associative,
                  description,
                  relationshipType,
                  sourceCardinality,
                  sourceEntity,
                  sourceEntityKey,
                  targetCardinality,
                  targetEntityName,
                  targetEntityKeyName)
        { }
        #endregion Constructors
    }
}
