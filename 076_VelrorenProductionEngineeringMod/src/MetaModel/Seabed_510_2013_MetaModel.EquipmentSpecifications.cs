// ######### XXX Produced from UNSTRUCTURED DOMAIN XXX #########
// ######### DO NOT MODIFY ##########
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Utilities;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;




    ///<summary>
    /// Defines the metadata representation of the Seabed_510_2013 domain model
	///</summary>
    
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
		/// <summary>
		/// Populates the entity configuration for the model
		/// </summary>
        private void PopulateEntityDefinitions_AEB7C40C217F009C0_6BCE3EB9CB(){

		
		   // Each of these methods reuses one local slot for a single definition that is built in
		   // stages, constructed, then given attributes, keys and relationships, and finally
		   // registered under its name.
		   EntityDefinitionBase entityDefinition;

		   // The parent is looked up by name three times in this method, so Element_Specification
		   // must already be registered with AddEntity before this method runs. FINAL and LOCAL
		   // are passed here, while the third method uses INSTANTIABLE for its entity.
		   entityDefinition = new Entity( this, "Lumped_Mass_Element_Specification", this.GetEntity("Element_Specification"), false, "",EntityModifier.FINAL, EntityScope.LOCAL);
		   // The local attributes come first and the parent's attribute list is passed as the
		   // second argument. Every local attribute here is OPTIONAL, with a DefaultValue of 0 and
		   // SYSTEM_REQUIRED as its ChangeableType. Only the first attribute also carries a
		   // Description pair.
		   entityDefinition.SetAttributes(new IAttributeDefinition[] {
		        new Attribute(entityDefinition, "Element_Specification_UID" ,QueryDataTypes.INTEGER,Optionality.OPTIONAL, "",  "DefaultValue", 0, "Description", "N/A","ChangeableType", ChangeableType.SYSTEM_REQUIRED)
			,new Attribute(entityDefinition, "Submerged_Weight" ,QueryDataTypes.DOUBLE,Optionality.OPTIONAL, "",  "DefaultValue", 0, "ChangeableType", ChangeableType.SYSTEM_REQUIRED)
			,new Attribute(entityDefinition, "YValue" ,QueryDataTypes.DOUBLE,Optionality.OPTIONAL, "",  "DefaultValue", 0, "ChangeableType", ChangeableType.SYSTEM_REQUIRED)
			,new Attribute(entityDefinition, "Governing_Equipment_UID" ,QueryDataTypes.INTEGER,Optionality.OPTIONAL, "",  "DefaultValue", 0, "ChangeableType", ChangeableType.SYSTEM_REQUIRED)
			,new Attribute(entityDefinition, "Line_UID" ,QueryDataTypes.INTEGER,Optionality.OPTIONAL, "",  "DefaultValue", 0, "ChangeableType", ChangeableType.SYSTEM_REQUIRED)
			},this.GetEntity("Element_Specification").Attributes);
		   // Keys are resolved by name through GetAttribute, so SetKeys has to come after
		   // SetAttributes. The arguments are the primary key, an empty second key array, and then
		   // the foreign keys, one each on Governing_Equipment_UID and Line_UID.
		   entityDefinition.SetKeys(
		      new EntityKey("Element_Specification_UID" ,EntityKeyType.PRIMARY ,new IAttributeDefinition[] {entityDefinition.GetAttribute("Element_Specification_UID")})
		      ,new IEntityKey[] {}
		      ,new IEntityKey[] {new EntityKey("Lumped_Mass_Element_Specification_0" ,EntityKeyType.FOREIGN ,new IAttributeDefinition[] {entityDefinition.GetAttribute("Governing_Equipment_UID")})
			,new EntityKey("Lumped_Mass_Element_Specification_1" ,EntityKeyType.FOREIGN ,new IAttributeDefinition[] {entityDefinition.GetAttribute("Line_UID")})
		      }
		   );

		   // The two relationships select ForeignKeys[0] and ForeignKeys[1] by position, so
		   // changing the order of the foreign keys passed to SetKeys would change which key each
		   // relationship uses. Both are COMPOSITION links with ZERO_OR_MORE on this side and
		   // ZERO_OR_ONE on the target side, and both point at Element_Specification_UID.
		   // Line_UID's relationship targets Element_Specification itself.
		   entityDefinition.SetRelationships(new IRelationship[] {
		     new Relationship(this, "Lumped_Mass_Element_Specification_0", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entityDefinition, entityDefinition.ForeignKeys[0],Cardinality.ZERO_OR_ONE, "Governing_Equipment_Specification", "Element_Specification_UID", true, false)
		   , new Relationship(this, "Lumped_Mass_Element_Specification_1", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entityDefinition, entityDefinition.ForeignKeys[1],Cardinality.ZERO_OR_ONE, "Element_Specification", "Element_Specification_UID", true, false)
		   },this.GetEntity("Element_Specification").Relationships);
		   // The entity is registered only after it is fully configured, which makes it available
		   // to later GetEntity calls under this name.
		   AddEntity("Lumped_Mass_Element_Specification", entityDefinition);
		}
		/// <summary>
		/// Populates the entity configuration for the model
		/// </summary>
        private void PopulateEntityDefinitions_BCB36EBF0CE6001A_7313DDBDC9(){

		
		   EntityDefinitionBase entityDefinition;

		   // Equipment_Definition must already be registered before this method runs, because this
		   // is the first of three lookups of it.
		   entityDefinition = new Entity( this, "Driving_Equipment_Specification", this.GetEntity("Equipment_Definition"), false, "",EntityModifier.FINAL, EntityScope.LOCAL);
		   // All seven local attributes are optional values with a default of 0. The key attribute
		   // Equipment_Def_UID is typed NVARCHAR here, while the third method declares the same
		   // name as VARCHAR.
		   entityDefinition.SetAttributes(new IAttributeDefinition[] {
		        new Attribute(entityDefinition, "Equipment_Def_UID" ,QueryDataTypes.NVARCHAR,Optionality.OPTIONAL, "",  "DefaultValue", 0, "ChangeableType", ChangeableType.SYSTEM_REQUIRED)
			,new Attribute(entityDefinition, "Diameter" ,QueryDataTypes.DOUBLE,Optionality.OPTIONAL, "",  "DefaultValue", 0, "ChangeableType", ChangeableType.SYSTEM_REQUIRED)
			,new Attribute(entityDefinition, "Submerged_Weight" ,QueryDataTypes.DOUBLE,Optionality.OPTIONAL, "",  "DefaultValue", 0, "ChangeableType", ChangeableType.SYSTEM_REQUIRED)
			,new Attribute(entityDefinition, "Added_Mass_Longitudinal" ,QueryDataTypes.DOUBLE,Optionality.OPTIONAL, "",  "DefaultValue", 0, "ChangeableType", ChangeableType.SYSTEM_REQUIRED)
			,new Attribute(entityDefinition, "Lateral_Drag_Area" ,QueryDataTypes.DOUBLE,Optionality.OPTIONAL, "",  "DefaultValue", 0, "ChangeableType", ChangeableType.SYSTEM_REQUIRED)
			,new Attribute(entityDefinition, "Longitudinal_Drag_Area" ,QueryDataTypes.DOUBLE,Optionality.OPTIONAL, "",  "DefaultValue", 0, "ChangeableType", ChangeableType.SYSTEM_REQUIRED)
			,new Attribute(entityDefinition, "Drag_Area_Normal_Direction" ,QueryDataTypes.DOUBLE,Optionality.OPTIONAL, "",  "DefaultValue", 0, "ChangeableType", ChangeableType.SYSTEM_REQUIRED)
			},this.GetEntity("Equipment_Definition").Attributes);
		   // The three foreign keys name Bending_Stiffness_UID, Axial_Stiffness_UID and
		   // Torsional_Stiffness_UID, which are not among the attributes listed just above.
		   // GetAttribute therefore has to find them in whatever SetAttributes received.
		   entityDefinition.SetKeys(
		      new EntityKey("Equipment_Def_UID" ,EntityKeyType.PRIMARY ,new IAttributeDefinition[] {entityDefinition.GetAttribute("Equipment_Def_UID")})
		      ,new IEntityKey[] {}
		      ,new IEntityKey[] {new EntityKey("Driving_Equipment_Specification_0" ,EntityKeyType.FOREIGN ,new IAttributeDefinition[] {entityDefinition.GetAttribute("Bending_Stiffness_UID")})
			,new EntityKey("Driving_Equipment_Specification_1" ,EntityKeyType.FOREIGN ,new IAttributeDefinition[] {entityDefinition.GetAttribute("Axial_Stiffness_UID")})
			,new EntityKey("Driving_Equipment_Specification_2" ,EntityKeyType.FOREIGN ,new IAttributeDefinition[] {entityDefinition.GetAttribute("Torsional_Stiffness_UID")})
		      }
		   );

		   // No local relationships are declared, so only the parent's relationships are passed.
		   entityDefinition.SetRelationships(new IRelationship[] {
		   },this.GetEntity("Equipment_Definition").Relationships);
		   // This registers the entity under the same name it was constructed with.
		   AddEntity("Driving_Equipment_Specification", entityDefinition);
		}
		/// <summary>
		/// Populates the entity configuration for the model
		/// </summary>
        private void PopulateEntityDefinitions_CCC81000F560B165_FBB02F3926(){

		
		   EntityDefinitionBase entityDefinition;

		   // This definition differs from the other two in being INSTANTIABLE and in passing
		   // ConstructionDG3 in the string slot where the others pass an empty string. It builds
		   // on Fluid_Data, which must already be registered.
		   entityDefinition = new Entity( this, "Equipment_Construction_Fluid_Data", this.GetEntity("Fluid_Data"), false, "ConstructionDG3",EntityModifier.INSTANTIABLE, EntityScope.LOCAL);
		   // The only attribute added here is mandatory and not changeable (ChangeableType NONE),
		   // and it carries an Environment pair. The rest of the attributes come from Fluid_Data's
		   // list.
		   entityDefinition.SetAttributes(new IAttributeDefinition[] {
		        new Attribute(entityDefinition, "Equipment_Def_UID" ,QueryDataTypes.VARCHAR,Optionality.MANDATORY, "The internal unique identifier for Seabed Data.",  "DefaultValue", 0, "Environment",  "PICEnvironment", "ChangeableType", ChangeableType.NONE)
			},this.GetEntity("Fluid_Data").Attributes);
		   // The primary key is composite, built from Record_Order, Selection and
		   // Equipment_Def_UID in that order. Each foreign key pairs two attributes, for example
		   // Record_Order with Equipment_Def_UID for the first one.
		   entityDefinition.SetKeys(
		      new EntityKey("Record_Order" ,EntityKeyType.PRIMARY ,new IAttributeDefinition[] {entityDefinition.GetAttribute("Record_Order"), entityDefinition.GetAttribute("Selection"), entityDefinition.GetAttribute("Equipment_Def_UID")})
		      ,new IEntityKey[] {}
		      ,new IEntityKey[] {new EntityKey("Equipment_Construction_Fluid_Data_2" ,EntityKeyType.FOREIGN ,new IAttributeDefinition[] {entityDefinition.GetAttribute("Record_Order"), entityDefinition.GetAttribute("Equipment_Def_UID")})
			,new EntityKey("Equipment_Construction_Fluid_Data_3" ,EntityKeyType.FOREIGN ,new IAttributeDefinition[] {entityDefinition.GetAttribute("Fluid_Temperature_UID"), entityDefinition.GetAttribute("Selection")})
		      }
		   );

		   // The local relationship array is empty, so only Fluid_Data's relationships are
		   // supplied.
		   entityDefinition.SetRelationships(new IRelationship[] {
		   },this.GetEntity("Fluid_Data").Relationships);
		   // This registers the definition under the name given to its constructor.
		   AddEntity("Equipment_Construction_Fluid_Data", entityDefinition);
		}
    } //End Of Class

} //End of Namespace
