/*
 * Defines three entity definitions for the metamodel, each built by one method that follows the
 * same sequence. It creates an Entity based on DomainObject, sets its own attributes alongside
 * DomainObject's, sets its primary and foreign keys, sets its relationships, then registers it
 * with AddEntity under its name. Each method looks up DomainObject through GetEntity, so that
 * entity must already be registered when these run. Within a method the steps keep their order,
 * because keys read attributes back with GetAttribute and a relationship refers to a foreign key
 * created in SetKeys.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	using System;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
	using Velroren.Production.Engineering.Model.StandardDomain;
	
	/// <summary>
	/// This is a partial file generated based on the XML Model of the StandardDomain model.  Do not modify this file,
	/// as the code it contains could be regenerated at any time.
	/// </summary>
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		
		
		#region Generated methods for building StandardDomain metamodel
		
		
		/// <summary>
		/// Builds Seabed_510_2013_Plug_Comps, the only one of the three marked INSTANTIABLE rather
		/// than FINAL, with a single own attribute, Length_Type, which is mandatory and
		/// unchangeable.
		/// </summary>
		private void BuildModel_0()
		{
			EntityDefinitionBase _seabed_510_2013_Plug_Comps = new Entity(this, "Seabed_510_2013_Plug_Comps", GetEntity("DomainObject"), isAbstract: false, filter: "", EntityModifier.INSTANTIABLE, EntityScope.INDEPENDENT);
			// DomainObject's attribute list is passed with the own attributes, so the entity also
			// carries the names that SetKeys reads, such as Id, EntityStatusDC and ContextId, none
			// of which is declared here.
			_seabed_510_2013_Plug_Comps.SetAttributes(new IAttributeDefinition[] {
				new Attribute(_seabed_510_2013_Plug_Comps, "Length_Type", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "", new object[] {
					"Domain", 
					0, 
					"Creation", 
					"Ordinal", 
					"OdmDisplayFormat", 
					ChangeableType.UNCHANGEABLE
				})
			}, GetEntity("DomainObject").Attributes);
			// The primary key is composite over Id, EntityStatusDC and Length_Type, and the middle
			// empty array declares no keys of that group. The two foreign keys pair Id with
			// Length_Type and ContextId with EntityStatusDC. These name strings must match
			// attributes declared above or inherited.
			_seabed_510_2013_Plug_Comps.SetKeys(new EntityKey("Id", EntityKeyType.PRIMARY, _seabed_510_2013_Plug_Comps.GetAttribute("Id"), _seabed_510_2013_Plug_Comps.GetAttribute("EntityStatusDC"), _seabed_510_2013_Plug_Comps.GetAttribute("Length_Type")), new IEntityKey[0] {
				}, new IEntityKey[2] {
					new EntityKey("fk_seabed_510_2013_Plug_Comps", EntityKeyType.FOREIGN, _seabed_510_2013_Plug_Comps.GetAttribute("Id"), _seabed_510_2013_Plug_Comps.GetAttribute("Length_Type")),
					new EntityKey("fk_seabed_510_2013_Plug_Comps_51", EntityKeyType.FOREIGN, _seabed_510_2013_Plug_Comps.GetAttribute("ContextId"), _seabed_510_2013_Plug_Comps.GetAttribute("EntityStatusDC"))
				});
			// Has no relationships of its own; only DomainObject's are passed in.
			_seabed_510_2013_Plug_Comps.SetRelationships(new IRelationship[0] {
				}, GetEntity("DomainObject").Relationships);
			// Registration comes last, so the entity is complete by the time GetEntity can return
			// it under this name.
			AddEntity("Seabed_510_2013_Plug_Comps", _seabed_510_2013_Plug_Comps);
		}
		
		/// <summary>
		/// Builds Seabed_510_2013_Plug_Comp, with seven optional double attributes and an optional
		/// integer Compt_Order, all changeable without validation.
		/// </summary>
		private void BuildModel_1()
		{
			EntityDefinitionBase _seabed_510_2013_Plug_Comp = new Entity(this, "Seabed_510_2013_Plug_Comp", GetEntity("DomainObject"), isAbstract: false, filter: "", EntityModifier.FINAL, EntityScope.INDEPENDENT);
			_seabed_510_2013_Plug_Comp.SetAttributes(new IAttributeDefinition[] {
				new Attribute(_seabed_510_2013_Plug_Comp, "Spacer_Length", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] {
					"Domain", 
					0, 
					"OdmDisplayFormat", 
					ChangeableType.CHANGEABLE_NO_VALIDATION
				}),
				new Attribute(_seabed_510_2013_Plug_Comp, "OD1", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] {
					"Domain", 
					0, 
					"OdmDisplayFormat", 
					ChangeableType.CHANGEABLE_NO_VALIDATION
				}),
				new Attribute(_seabed_510_2013_Plug_Comp, "OD2", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] {
					"Domain", 
					0, 
					"OdmDisplayFormat", 
					ChangeableType.CHANGEABLE_NO_VALIDATION
				}),
				new Attribute(_seabed_510_2013_Plug_Comp, "ARID", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] {
					"Domain", 
					0, 
					"OdmDisplayFormat", 
					ChangeableType.CHANGEABLE_NO_VALIDATION
				}),
				new Attribute(_seabed_510_2013_Plug_Comp, "Top_Of_Plug", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] {
					"Domain", 
					0, 
					"OdmDisplayFormat", 
					ChangeableType.CHANGEABLE_NO_VALIDATION
				}),
				new Attribute(_seabed_510_2013_Plug_Comp, "Plug_Length", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] {
					"Domain", 
					0, 
					"OdmDisplayFormat", 
					ChangeableType.CHANGEABLE_NO_VALIDATION
				}),
				new Attribute(_seabed_510_2013_Plug_Comp, "Set_Depth", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] {
					"Domain", 
					0, 
					"OdmDisplayFormat", 
					ChangeableType.CHANGEABLE_NO_VALIDATION
				}),
				new Attribute(_seabed_510_2013_Plug_Comp, "Compt_Order", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] {
					"Domain", 
					0, 
					"OdmDisplayFormat", 
					ChangeableType.CHANGEABLE_NO_VALIDATION
				})
			}, GetEntity("DomainObject").Attributes);
			// The primary key is Id alone. The single foreign key is built on Compt_Order, and its
			// name is reused by the relationship below.
			_seabed_510_2013_Plug_Comp.SetKeys(new EntityKey("Id", EntityKeyType.PRIMARY, _seabed_510_2013_Plug_Comp.GetAttribute("Id")), new IEntityKey[0] {
				}, new IEntityKey[1] {
					new EntityKey("fk_seabed_510_2013_Plu_1955733385321", EntityKeyType.FOREIGN, _seabed_510_2013_Plug_Comp.GetAttribute("Compt_Order"))
				});
			// ForeignKeys[0] is read by position, so the relationship depends on the order of the
			// foreign key array given to SetKeys; inserting a key ahead of the existing one would
			// change which key it binds to. It is a composition with ZERO_OR_MORE on one side and
			// ZERO_OR_ONE on the other, roles Compt_Order and Id, referenced only at the parent.
			_seabed_510_2013_Plug_Comp.SetRelationships(new IRelationship[1] {
					new Relationship(model: this, "fk_seabed_510_2013_Plu_1955733385321", isContainmentInverted: false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, relationshipTreeOwner: _seabed_510_2013_Plug_Comp, relationshipTreeOwnerForeignKey: _seabed_510_2013_Plug_Comp.ForeignKeys[0], Cardinality.ZERO_OR_ONE, roleAName: "Compt_Order", roleBName: "Id", isReferenceOnlyAtParent: true, isDerived: false)
				}, GetEntity("DomainObject").Relationships);
			AddEntity("Seabed_510_2013_Plug_Comp", _seabed_510_2013_Plug_Comp);
		}
		
		/// <summary>
		/// Builds Seabed_510_2013_Plug_LengthType, whose nine optional attributes are mostly
		/// doubles, with two integers and one nvarchar.
		/// </summary>
		private void BuildModel_2()
		{
			EntityDefinitionBase _seabed_510_2013_Plug_LengthType = new Entity(this, "Seabed_510_2013_Plug_LengthType", GetEntity("DomainObject"), isAbstract: false, filter: "", EntityModifier.FINAL, EntityScope.INDEPENDENT);
			// Compt_Count and Average_ID also carry the Creation and Ordinal entries in their
			// metadata, and Bop_Ht_From_MLN is the only attribute in this file whose fifth
			// constructor argument is not empty.
			_seabed_510_2013_Plug_LengthType.SetAttributes(new IAttributeDefinition[] {
				new Attribute(_seabed_510_2013_Plug_LengthType, "Temperature_Degradation", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] {
					"Domain", 
					0, 
					"OdmDisplayFormat", 
					ChangeableType.CHANGEABLE_NO_VALIDATION
				}),
				new Attribute(_seabed_510_2013_Plug_LengthType, "Compt_Count", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] {
					"Domain", 
					0, 
					"Creation", 
					"Ordinal", 
					"OdmDisplayFormat", 
					ChangeableType.CHANGEABLE_NO_VALIDATION
				}),
				new Attribute(_seabed_510_2013_Plug_LengthType, "Average_ID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] {
					"Domain", 
					0, 
					"Creation", 
					"Ordinal", 
					"OdmDisplayFormat", 
					ChangeableType.CHANGEABLE_NO_VALIDATION
				}),
				new Attribute(_seabed_510_2013_Plug_LengthType, "Avg_Comp_ID", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] {
					"Domain", 
					0, 
					"OdmDisplayFormat", 
					ChangeableType.CHANGEABLE_NO_VALIDATION
				}),
				new Attribute(_seabed_510_2013_Plug_LengthType, "BOP_HEIGHT_FROM_MUDLINE", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] {
					"Domain", 
					0, 
					"OdmDisplayFormat", 
					ChangeableType.CHANGEABLE_NO_VALIDATION
				}),
				new Attribute(_seabed_510_2013_Plug_LengthType, "Water_Depth", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] {
					"Domain", 
					0, 
					"OdmDisplayFormat", 
					ChangeableType.CHANGEABLE_NO_VALIDATION
				}),
				new Attribute(_seabed_510_2013_Plug_LengthType, "Tubingheadweight", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] {
					"Domain", 
					0, 
					"OdmDisplayFormat", 
					ChangeableType.CHANGEABLE_NO_VALIDATION
				}),
				new Attribute(_seabed_510_2013_Plug_LengthType, "Bop_Ht_From_MLN", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "VRD02VRD04VRD06VRD08VRD22VRD24VRD25VRD16VRD13VRD77VRD92VRD41VRD18", new object[] {
					"Domain", 
					0, 
					"OdmDisplayFormat", 
					ChangeableType.CHANGEABLE_NO_VALIDATION
				}),
				new Attribute(_seabed_510_2013_Plug_LengthType, "Riser_Length", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] {
					"Domain", 
					0, 
					"OdmDisplayFormat", 
					ChangeableType.CHANGEABLE_NO_VALIDATION
				})
			}, GetEntity("DomainObject").Attributes);
			// Only a primary key on Id and no foreign keys, so there is no key for a relationship
			// of this entity to use, in line with the empty relationship array that follows.
			_seabed_510_2013_Plug_LengthType.SetKeys(new EntityKey("Id", EntityKeyType.PRIMARY, _seabed_510_2013_Plug_LengthType.GetAttribute("Id")), new IEntityKey[0] {
				}, new IEntityKey[0] {
				});
			_seabed_510_2013_Plug_LengthType.SetRelationships(new IRelationship[0] {
				}, GetEntity("DomainObject").Relationships);
			// Registered under the same name given to its constructor, as with the other two
			// entities.
			AddEntity("Seabed_510_2013_Plug_LengthType", _seabed_510_2013_Plug_LengthType);
		}
		#endregion Generated methods for building StandardDomain metamodel
	}
}
