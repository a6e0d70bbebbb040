/*
 * Registers three entity definitions in this metamodel: two entities derived from the "Steel"
 * entity and one derived from "Casing Base". Each method follows the same sequence: construct the
 * entity with its parent, set its own attributes together with the parent's, declare keys, set
 * relationships together with the parent's, then register it by name. The parents are looked up
 * with GetEntity, so they must already be registered before these methods run.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        void Create12InchSteel()
        {
            // The entity is marked FINAL, while Steel_Casing below is INSTANTIABLE.
            EntityDefinitionBase Entity = new Entity(this,"12 inch Steel",GetEntity("Steel"),false,"",EntityModifier.FINAL,EntityScope.PUBLIC);
            Entity.SetAttributes(new IAttributeDefinition[]{new Attribute(Entity,"Outer Diameter",QueryDataTypes.DOUBLE,Optionality.OPTIONAL,"",new object[]{"v",0,"bi",ChangeableType.NO_CHANGE}),new Attribute(Entity,"Join Id",QueryDataTypes.INTEGER,Optionality.OPTIONAL,"",new object[]{"v",0,"bi",ChangeableType.NO_CHANGE}),new Attribute(Entity,"Label",QueryDataTypes.NVARCHAR,Optionality.OPTIONAL,"",new object[]{"v",0,"bi",ChangeableType.NO_CHANGE})},GetEntity("Steel").Attributes);
            // The primary key is built from the "Outer Diameter" attribute declared just above. No
            // candidate or foreign keys are added.
            Entity.SetKeys(new EntityKey("Outer Diameter",EntityKeyType.PRIMARY,new IAttributeDefinition[]{Entity.GetAttribute("Outer Diameter")}),new IEntityKey[0],new IEntityKey[0]);
            // No relationships of its own are added; only the parent's relationships are passed
            // along.
            Entity.SetRelationships(new IRelationship[0],GetEntity("Steel").Relationships);
            AddEntity("12 inch Steel",Entity);
        }
        
        void CreateSteel095BCTapered()
        {
            // This entity also derives from "Steel" and is FINAL.
            EntityDefinitionBase Entity = new Entity(this,"Steel 095 BCTAPERED",GetEntity("Steel"),false,"",EntityModifier.FINAL,EntityScope.PUBLIC);
            // Only a join id is declared here. "Outer Diameter", which the key below uses, is not
            // declared locally, so GetAttribute has to resolve it from the Steel attributes passed
            // as the second argument.
            Entity.SetAttributes(new IAttributeDefinition[]{new Attribute(Entity,"Steel Join Id 095 BCTAPERED",QueryDataTypes.INTEGER,Optionality.OPTIONAL,"",new object[]{"v",0,"bi",ChangeableType.NO_CHANGE})},GetEntity("Steel").Attributes);
            Entity.SetKeys(new EntityKey("Outer Diameter",EntityKeyType.PRIMARY,new IAttributeDefinition[]{Entity.GetAttribute("Outer Diameter")}),new IEntityKey[0],new IEntityKey[]{new EntityKey("SteelC_SteelBCTAPERED",EntityKeyType.FOREIGN,new IAttributeDefinition[]{Entity.GetAttribute("Steel Join Id 095 BCTAPERED")})});
            // The first relationship reuses ForeignKeys[0]. That works only because SetKeys has
            // already run and placed the "SteelC_SteelBCTAPERED" key first. The second
            // relationship builds its own foreign key, which has no attributes.
            Entity.SetRelationships(new IRelationship[]{new Relationship(this,"SteelC_SteelBCTAPERED",false,"",RelationshipType.COMPOSITION,Cardinality.ZERO_OR_MORE,Entity,Entity.ForeignKeys[0],Cardinality.ZERO_OR_ONE,"Steel Summary Base","Outer Diameter",false,true),new Relationship(this,"SteelMaterials",true,"",RelationshipType.ASSOCIATION,Cardinality.ZERO_OR_MORE,Entity,new EntityKey("SteelMaterials",EntityKeyType.FOREIGN,new IAttributeDefinition[0]),Cardinality.ZERO_OR_ONE,"Material Summary","Outer Diameter",false,false)},GetEntity("Steel").Relationships);
            AddEntity("Steel 095 BCTAPERED",Entity);
        }
        
        void CreateSteelCasing()
        {
            EntityDefinitionBase Entity = new Entity(this,"Steel_Casing",GetEntity("Casing Base"),false,"Inserted Material for the Casing Type, Other, for any construction that is not a conductor, surface casing or production casing.",EntityModifier.INSTANTIABLE,EntityScope.PUBLIC);
            // The attribute options name "Steel 095 BCTAPERED", the entity created above, and mark
            // the value as STATIC.
            Entity.SetAttributes(new IAttributeDefinition[]{new Attribute(Entity,"Material",QueryDataTypes.VARCHAR,Optionality.MANDATORY,"The inserted casing structure weight material type. These are currently restricted to only steel, but anticipated that aluminum and titanium will also be included options.",new object[]{"v",0,"SteelMAData","Steel 095 BCTAPERED","bi",ChangeableType.STATIC})},GetEntity("Casing Base").Attributes);
            // Most key attributes used here, such as SteelCA_ID, GUID and Casing_GUID, are not
            // declared in this method. They must come from the "Casing Base" attributes.
            Entity.SetKeys(new EntityKey("Steel_Casing",EntityKeyType.PRIMARY,new IAttributeDefinition[]{Entity.GetAttribute("SteelCA_ID"),Entity.GetAttribute("GUID"),Entity.GetAttribute("Material")}),new IEntityKey[0],new IEntityKey[]{new EntityKey("xx88c41435815e4c2f9121f4ee6f7b1dec",EntityKeyType.FOREIGN,new IAttributeDefinition[]{Entity.GetAttribute("SteelCA_ID"),Entity.GetAttribute("Material")}),new EntityKey("CasingGUID",EntityKeyType.FOREIGN,new IAttributeDefinition[]{Entity.GetAttribute("Casing_GUID"),Entity.GetAttribute("Steelcasing_Casingcasingmaterialsot_materialena")})});
            Entity.SetRelationships(new IRelationship[0],GetEntity("Casing Base").Relationships);
            // The entity is registered under the same name given to the constructor.
            AddEntity("Steel_Casing",Entity);
        }
    }
}
