using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.Infrastructure.Tests
{
    /// <summary>
    /// The smallest data model App.config can name, built the way a domain model builds its
    /// entities: Well (Id, Name, Depth) and the association table Assoc_ that the data accessor
    /// cleans up when an object is deleted.
    /// </summary>
    public sealed class WellsModel : ModelBase
    {
        public WellsModel()
            : base("Wells", "1.0")
        {
            AddEntityCreator("Well", () => Define("Well", new[] { "Id" },
                Attribute("Id", QueryDataTypes.INTEGER, 0), Attribute("Name", QueryDataTypes.NVARCHAR, 100), Attribute("Depth", QueryDataTypes.DOUBLE, 0)));
            AddEntityCreator("Assoc_", () => Define("Assoc_", new[] { "Entity_Id", "Property_Code", "Property_Id" },
                Attribute("Entity_Id", QueryDataTypes.INTEGER, 0), Attribute("Entity_Type", QueryDataTypes.NVARCHAR, 100),
                Attribute("Property_Code", QueryDataTypes.NVARCHAR, 100), Attribute("Property_Type", QueryDataTypes.NVARCHAR, 100),
                Attribute("Property_Id", QueryDataTypes.INTEGER, 0), Attribute("Rank", QueryDataTypes.INTEGER, 0)));
        }

        private static object[] Attribute(string name, QueryDataTypes dataType, int maximumSize)
        {
            return new object[] { name, dataType, maximumSize };
        }

        private void Define(string name, string[] key, params object[][] attributes)
        {
            var entity = new Entity(this, name);
            var definitions = new IAttributeDefinition[attributes.Length];
            for (int i = 0; i < attributes.Length; i++)
            {
                definitions[i] = new AttributeDefinition(entity, (string)attributes[i][0], (QueryDataTypes)attributes[i][1], (int)attributes[i][2]);
            }
            entity.SetAttributes(definitions, new IAttributeDefinition[0]);
            entity.SetKeys(new EntityKey(name + "_PK", EntityKeyType.PRIMARY, global::System.Array.ConvertAll(key, entity.GetAttribute)), new IEntityKey[0], new IEntityKey[0]);
            entity.SetRelationships(new IRelationship[0], new IRelationship[0]);
            AddEntity(name, entity);
        }

        private sealed class Entity : EntityDefinitionBase
        {
            public Entity(IModel model, string name)
                : base(model, name, null, false, name, EntityModifier.INSTANTIABLE, EntityScope.Project)
            {
            }
        }

        private sealed class AttributeDefinition : AttributeDefinitionBase
        {
            public AttributeDefinition(IEntityDefinition entity, string name, QueryDataTypes dataType, int maximumSize)
                : base(entity, name, dataType, Optionality.OPTIONAL, name, "MaximumSize", maximumSize)
            {
            }
        }
    }
}
