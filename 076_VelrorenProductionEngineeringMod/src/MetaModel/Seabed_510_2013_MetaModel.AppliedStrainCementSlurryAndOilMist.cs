namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
  using System;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
  using Velroren.Production.Engineering.Model;
  using Velroren.Production.Engineering.Model.Infrastructure;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

  public sealed partial class Seabed_510_2013_MetaModel : ModelBase
  {
    #region Entity --------------------------------------------------------------
    private void CreateAppliedStrainEntity()
    {
      EntityDefinitionBase entity = new Entity(this, "AppliedStrain", base.GetEntity("Host"), false, "", EntityModifier.FINAL, EntityScope.DatabaseOnly);
      entity.SetAttributes(new IAttributeDefinition[]
      {
        new Attribute(entity, "AppliedStrain_p", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "Id", new object[]{"DefaultValue", 0, "FGOContent", "DoesNotExist", "PropertyType", ChangeableType.PROTECTED}),
        // @@AttributeEnd - DO NOT REMOVE (delete this line only upon refactorings)

        new Attribute(entity, "LowerStrainLength", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "LowerStrainLength", new object[]{"DefaultValue", 0, "PropertyType", ChangeableType.PROTECTED}),
        // @@AttributeEnd - DO NOT REMOVE (delete this line only upon refactorings)

        new Attribute(entity, "StrainStartLocation", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "StrainStartLocation", new object[]{"DefaultValue", 0, "PropertyType", ChangeableType.PROTECTED}),
        // @@AttributeEnd - DO NOT REMOVE (delete this line only upon refactorings)

        new Attribute(entity, "EquipmentPartId", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "EquipmentPartId", new object[]{"DefaultValue", 0, "PropertyType", ChangeableType.PROTECTED}),
        // @@AttributeEnd - DO NOT REMOVE (delete this line only upon refactorings)

        new Attribute(entity, "EquipmentPartType", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "EquipmentPartType", new object[]{"DefaultValue", 0, "PropertyType", ChangeableType.PROTECTED}),
        // @@AttributeEnd - DO NOT REMOVE (delete this line only upon refactorings)

      }, base.GetEntity("Host").Attributes);
      entity.SetKeys(
        new EntityKey("CementSlurryInterval_p", EntityKeyType.PRIMARY, new[]{entity.GetAttribute("CementSlurryInterval_p")}),
        new IEntityKey[]{
        },
        new IEntityKey[]{
          new EntityKey("", EntityKeyType.FOREIGN, new[]{entity.GetAttribute("EquipmentPartId")}), // @@EntityKeyEnd - DO NOT REMOVE (delete this line only upon refactorings)

          new EntityKey("", EntityKeyType.FOREIGN, new[]{entity.GetAttribute("EquipmentPartType")}), // @@EntityKeyEnd - DO NOT REMOVE (delete this line only upon refactorings)

          new EntityKey("", EntityKeyType.FOREIGN, new[]{entity.GetAttribute("AppliedStrain_p")}), // @@EntityKeyEnd - DO NOT REMOVE (delete this line only upon refactorings)

        }
      );
      entity.SetRelationships(new IRelationship[]{
      }, base.GetEntity("Host").Relationships);
      AddEntity("AppliedStrain", entity);
    }
    private void CreateCementSlurryIntervalEntity()
    {
      EntityDefinitionBase entity = new Entity(this, "CementSlurryInterval", base.GetEntity("SimObject"), false, "", EntityModifier.FINAL, EntityScope.DatabaseOnly);
      entity.SetAttributes(new IAttributeDefinition[]
      {
        new Attribute(entity, "CementSlurryInterval_p", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "CementSlurryInterval_p", new object[]{"DefaultValue", 0, "PropertyType", ChangeableType.PROTECTED}),
        // @@AttributeEnd - DO NOT REMOVE (delete this line only upon refactorings)

        new Attribute(entity, "Operation_p", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "Operation_p", new object[]{"DefaultValue", 0, "PropertyType", ChangeableType.PROTECTED}),
        // @@AttributeEnd - DO NOT REMOVE (delete this line only upon refactorings)

        new Attribute(entity, "WellTD_p", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "WellTD_p", new object[]{"DefaultValue", 0, "PropertyType", ChangeableType.PROTECTED}),
        // @@AttributeEnd - DO NOT REMOVE (delete this line only upon refactorings)

      }, base.GetEntity("SimObject").Attributes);
      entity.SetKeys(
        new EntityKey("CementSlurryInterval_p", EntityKeyType.PRIMARY, new[]{entity.GetAttribute("CementSlurryInterval_p")}),
        new IEntityKey[]{
        },
        new IEntityKey[]{
        }
      );
      entity.SetRelationships(new IRelationship[]{
      }, base.GetEntity("SimObject").Relationships);
      AddEntity("CementSlurryInterval", entity);
    }
    private void CreateCementSlurryIntervalRangeEntity()
    {
      EntityDefinitionBase entity = new Entity(this, "CementSlurryIntervalRange", base.GetEntity("SimObject"), false, "", EntityModifier.FINAL, EntityScope.DatabaseOnly);
      entity.SetAttributes(new IAttributeDefinition[]
      {
        new Attribute(entity, "RangeSupport_p", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "RangeSupport_p", new object[]{"DefaultValue", 0, "PropertyType", ChangeableType.PROTECTED}),
        // @@AttributeEnd - DO NOT REMOVE (delete this line only upon refactorings)

        new Attribute(entity, "CementSlurryInterval_p", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "CementSlurryInterval_p", new object[]{"DefaultValue", 0, "PropertyType", ChangeableType.PROTECTED}),
        // @@AttributeEnd - DO NOT REMOVE (delete this line only upon refactorings)

        new Attribute(entity, "CementSlurryIntervalRange_p", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]{"DefaultValue", 0, "PropertyType", ChangeableType.PROTECTED}),
        // @@AttributeEnd - DO NOT REMOVE (delete this line only upon refactorings)

      }, base.GetEntity("SimObject").Attributes);
      entity.SetKeys(
        new EntityKey("CementSlurryInterval_p", EntityKeyType.PRIMARY, new[]{entity.GetAttribute("CementSlurryInterval_p")}),
        new IEntityKey[]{
        },
        new IEntityKey[]{
          new EntityKey("CementSlurryIntervalRange_p", EntityKeyType.FOREIGN, new[]{entity.GetAttribute("CementSlurryIntervalRange_p")}), // @@EntityKeyEnd - DO NOT REMOVE (delete this line only upon refactorings)

        }
      );
      entity.SetRelationships(new IRelationship[]{
          new Relationship(this, "CementSlurryIntervalRange_p", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "CementSlurryInterval", "CementSlurryInterval_p", true, false),
      }, base.GetEntity("SimObject").Relationships);
      AddEntity("CementSlurryIntervalRange", entity);
    }
    private void CreateOilMistListEntity()
    {
      EntityDefinitionBase entity = new Entity(this, "OILMIST_List", base.GetEntity("InputSet"), false, "", EntityModifier.ABSTRACT, EntityScope.DatabaseOnly);
      entity.SetAttributes(new IAttributeDefinition[]
      {
        new Attribute(entity, "OILMIST_ListChoice", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]{"DefaultValue", 0, "PropertyType", ChangeableType.PROTECTED}),
        // @@AttributeEnd - DO NOT REMOVE (delete this line only upon refactorings)

      }, base.GetEntity("InputSet").Attributes);
      entity.SetKeys(
        new EntityKey("CementSlurryInterval_p", EntityKeyType.PRIMARY, new[]{entity.GetAttribute("CementSlurryInterval_p")}),
        new IEntityKey[]{
        },
        new IEntityKey[]{
          new EntityKey("", EntityKeyType.FOREIGN, new[]{entity.GetAttribute("OILMIST_ListChoice")}), // @@EntityKeyEnd - DO NOT REMOVE (delete this line only upon refactorings)

        }
      );
      entity.SetRelationships(new IRelationship[]{
      }, base.GetEntity("InputSet").Relationships);
      AddEntity("OILMIST_List", entity);
    }
    #endregion Entity -----------------------------------------------------------
  }
}
