/*
 * Defines the "Seabed_510_2013" metadata entity as an extension of the "Seabed" entity within the
 * partial meta-model class. The method builds the entity in order: its attributes merged with
 * Seabed's, then keys that look those attributes up by name, then relationships that pick foreign
 * keys by position, then registration. Each step depends on the one before it. "Seabed" must
 * already be defined, because its entity, attributes and relationships are read here.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Exceptions;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        private void DefineSeabed_510_2013Entity()
        {
            // The third argument links the new entity to the Seabed entity, and it is marked FINAL
            // and STATIC.
            var entity0 = new Entity(this, "Seabed_510_2013", GetEntity("Seabed"), false, "", EntityModifier.FINAL, EntityScope.STATIC);
            // All eight attributes are optional, and each has "format" 0 and "changeable"
            // STANDARD. Seabed's attributes are passed as the second argument, which is why the
            // "Seabed_PK" lookup below can succeed even though that attribute is not declared in
            // this list.
            entity0.SetAttributes(new IAttributeDefinition[]
            {
                new Attribute(entity0, "bottomTempSpreadLimit", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "bottomTempSpreadLimit", new object[]{ "format", 0, "changeable", ChangeableType.STANDARD }),
                new Attribute(entity0, "bottomTempSpreadLimitTappered", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "bottomTempSpreadLimitTappered", new object[]{ "format", 0, "changeable", ChangeableType.STANDARD }),
                new Attribute(entity0, "bottomPressureUsed", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "bottomPressureUsed", new object[]{ "format", 0, "changeable", ChangeableType.STANDARD }),
                new Attribute(entity0, "topPressure", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "topPressure", new object[]{ "format", 0, "changeable", ChangeableType.STANDARD }),
                new Attribute(entity0, "designLife", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "designLife", new object[]{ "format", 0, "changeable", ChangeableType.STANDARD }),
                new Attribute(entity0, "pipeMaterialID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]{ "format", 0, "changeable", ChangeableType.STANDARD }),
                new Attribute(entity0, "drilledHuID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]{ "format", 0, "changeable", ChangeableType.STANDARD }),
                new Attribute(entity0, "Seabed_inherited_FK", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]{ "format", 0, "changeable", ChangeableType.STANDARD })
            },
            GetEntity("Seabed").Attributes);
            // The primary key reuses Seabed's key attribute, and the second key group is left
            // empty. Foreign key order matters: index 0 is pipeMaterialID, 1 is drilledHuID and 2
            // is Seabed_inherited_FK.
            entity0.SetKeys(new EntityKey("Seabed_PK", EntityKeyType.PRIMARY, new []{ entity0.GetAttribute("Seabed_PK")}), new IEntityKey[0], new IEntityKey[]
            {
                new EntityKey("FK_ToSeabed_PipeMaterials", EntityKeyType.FOREIGN, new []{ entity0.GetAttribute("pipeMaterialID")}),
                new EntityKey("FK_ToSeabed_DrilledHU", EntityKeyType.FOREIGN, new []{ entity0.GetAttribute("drilledHuID")}),
                new EntityKey("Advanced_Seabed_inherited_FK", EntityKeyType.FOREIGN, new []{ entity0.GetAttribute("Seabed_inherited_FK")})
            });
            // Each relationship takes its foreign key's name and the matching ForeignKeys index,
            // targets "Seabed_PK", and is merged with Seabed's relationships.
            entity0.SetRelationships(new IRelationship[]
            {
                new Relationship(this, "FK_ToSeabed_PipeMaterials", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity0, entity0.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "", "Seabed_PK", true, false),
                new Relationship(this, "FK_ToSeabed_DrilledHU", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity0, entity0.ForeignKeys[1], Cardinality.ZERO_OR_ONE, "", "Seabed_PK", true, false),
                new Relationship(this, "Advanced_Seabed_inherited_FK", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity0, entity0.ForeignKeys[2], Cardinality.ZERO_OR_ONE, "", "Seabed_PK", true, false)
            },
            GetEntity("Seabed").Relationships);
            // The entity is registered under the same name given to its constructor.
            AddEntity("Seabed_510_2013", entity0);
        }
    }
}
