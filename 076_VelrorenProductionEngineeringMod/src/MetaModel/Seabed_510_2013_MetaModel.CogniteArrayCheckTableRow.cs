/*
 * Builds the metadata description of a table-row entity and registers it in the model. One method
 * creates the entity, sets its attribute definitions next to the attributes of the entity returned
 * by GetEntity for the same name, then sets keys and relationships, and finally adds it to the
 * model. Keys are read back through GetAttribute on the new entity, so they are set only after the
 * attributes.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
  using System;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

  public sealed partial class Seabed_510_2013_MetaModel : ModelBase
  {
    /// <summary>
    /// Calls GetEntity with the same name three times: once as a constructor argument, and twice as
    /// the source of the attributes and relationships passed alongside the new ones.
    /// </summary>
    private void DefineCogniteArrayCheckTableRowEntity()
    {
      // The entity is created FINAL with INSTANCE scope; the identifier string here is repeated in
      // AddEntity, so both must stay equal.
      var entity_ = new Entity(this, "9aae7248-32f1-4c80-9c1b-6549d090a2d8", GetEntity("cognitearraychecktablerow"), false, "", EntityModifier.FINAL, EntityScope.INSTANCE);
      // Every attribute is OPTIONAL with default value 0; DOUBLE attributes take the shorter
      // argument list, while INTEGER ones add an enumeration argument set to an empty string. Some
      // attributes use their own identifier as their display name.
      entity_.SetAttributes(
        new IAttributeDefinition[]{
        new Attribute(entity_, "000b9067-25bf-47c2-8f57-f647a7df8bcf", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "BGH 40 KiPs ASz [bounce/m]", "defaultvalue", 0, "changeable", ChangeableType.UNNKOWN),
        new Attribute(entity_, "000cf605-dc18-4ade-8bf4-4c8ddc98e477", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "Kapazität [VA/m]", "defaultvalue", 0, "changeable", ChangeableType.UNNKOWN),
        new Attribute(entity_, "001daff0-085c-482c-88e3-707b2dc0c95e", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "Masse an X5-Kabel [Kg/km]", "defaultvalue", 0, "changeable", ChangeableType.UNNKOWN),
        new Attribute(entity_, "0020549e-865f-40b6-8a12-4b1677f22e96", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "Anzahl Drähte in Schlagrichtung", "defaultvalue", 0, "enumeration", "", "changeable", ChangeableType.UNNKOWN),
        new Attribute(entity_, "00b829f4-bbe1-4719-9bee-e48bd5641e53", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "00b829f4-bbe1-4719-9bee-e48bd5641e53", "defaultvalue", 0, "changeable", ChangeableType.UNNKOWN),
        new Attribute(entity_, "00c30dcb-7950-43b7-9859-1335393d3ac6", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "R/X Verhältnis Tm4kHz - OVH [Ohms/Ohms]", "defaultvalue", 0, "changeable", ChangeableType.UNNKOWN),
        new Attribute(entity_, "00c7f6cf-c8b4-4d83-a6c7-fa995fe43cac", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "KT4 AC Motorschutzkabel [mm²]", "defaultvalue", 0, "changeable", ChangeableType.UNNKOWN),
        new Attribute(entity_, "00d80f8b-4d10-4850-a910-a01f5ab67bbd", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "BGH 40 KiPs BSz [bounce/m]", "defaultvalue", 0, "changeable", ChangeableType.UNNKOWN),
        new Attribute(entity_, "00eef276-d3e3-4cd7-ae5a-261352d9452d", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "00eef276-d3e3-4cd7-ae5a-261352d9452d", "defaultvalue", 0, "changeable", ChangeableType.UNNKOWN),
        new Attribute(entity_, "00f2a709-28c0-4b10-bbf3-f42cf587aff9", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "Aussendurchm. Motorschutzkabel [mm]", "defaultvalue", 0, "changeable", ChangeableType.UNNKOWN),
        new Attribute(entity_, "00f2f4c6-7ef4-4551-a48d-7d8be730b1b1", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "Load Code", "defaultvalue", 0, "enumeration", "", "changeable", ChangeableType.UNNKOWN),
        new Attribute(entity_, "00fc03a8-56a6-483d-a5c5-cc15fec3a3bf", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "Anzahl Wicklungslagen", "defaultvalue", 0, "enumeration", "", "changeable", ChangeableType.UNNKOWN),
        new Attribute(entity_, "ATTRIBUTE_13_ID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "ATTRIBUTE_13_NAME", "defaultvalue", 0, "enumeration", "", "changeable", ChangeableType.UNNKOWN)
        },
        GetEntity("cognitearraychecktablerow").Attributes
      );
      // The primary key has one attribute, the middle argument is an empty key array, and the
      // single foreign key spans two attributes.
      entity_.SetKeys(
        new EntityKey("PK_0", EntityKeyType.PRIMARY,
          entity_.GetAttribute("PK_0")
        ),
        new EntityKey[0],
        new EntityKey[]{
          new EntityKey("FK_0", EntityKeyType.FOREIGN,
            entity_.GetAttribute("af9491bf-165c-4d0f-8b5d-9ab60a1d6fb2"),
            entity_.GetAttribute("0d43d0da-289d-4747-8359-38badeb2f877")
          )}
      );
      // No relationships of its own are declared; only those of the entity returned by GetEntity
      // are passed.
      entity_.SetRelationships(
        new IRelationship[0], GetEntity("cognitearraychecktablerow").Relationships
      );
      // Registers the finished entity under the identifier it was constructed with.
      AddEntity("9aae7248-32f1-4c80-9c1b-6549d090a2d8", entity_);
    }
  }

}
