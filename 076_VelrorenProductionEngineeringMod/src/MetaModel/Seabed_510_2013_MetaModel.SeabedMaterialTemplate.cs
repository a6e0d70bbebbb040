/*
 * Builds the metadata for an abstract, domain-scoped SeabedMaterialTemplate entity and registers
 * it with the model. InitializeModel creates the entity definition, attaches eight attributes,
 * declares a primary key on idStr, sets empty relationship lists and then adds the entity under
 * its name. The steps run in that order because the key reuses an attribute already attached to
 * the entity.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel;

public sealed partial class Seabed_510_2013_MetaModel : ModelBase
{

    /// <summary>
    /// Each call builds a new definition object and registers it again under the same name.
    /// </summary>
    private void InitializeModel()
    {
        // Define new Entity defs ...
        EntityDefinitionBase seabedMaterialTemplate = new Entity(this, $"SeabedMaterialTemplate", null, false, $"The material descriptions in DEXPI for templates for seabed material that can be applied to seabed profiles. All attributes are inherited by seabed material entities and templates.", EntityModifier.ABSTRACT, EntityScope.Domain);

        // Each option array is read as name/value pairs, such as "Scope" followed by 0. Every
        // attribute here is read-only with scope 0. Only modelRevision, the one integer attribute,
        // also maps "Property" to "Value", and only modelRevision and idStr are mandatory. The
        // second, empty array is passed as is.
        seabedMaterialTemplate.SetAttributes(
        new IAttributeDefinition[]
        {
            new Attribute(seabedMaterialTemplate, $"modelRevision", QueryDataTypes.INTEGER, Optionality.MANDATORY, $"", new object[]
            {
                $"Scope", (object)0,
                $"Property", $"Value",
                $"Changeable", (ChangeableType)ChangeableType.ReadOnly
            }),
            new Attribute(seabedMaterialTemplate, $"idStr", QueryDataTypes.NVARCHAR, Optionality.MANDATORY, $"", new object[]
            {
                $"Scope", (object)0,
                $"Changeable", (ChangeableType)ChangeableType.ReadOnly
            }),
            new Attribute(seabedMaterialTemplate, $"description", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, $"", new object[]
            {
                $"Scope", (object)0,
                $"Changeable", (ChangeableType)ChangeableType.ReadOnly
            }),
            new Attribute(seabedMaterialTemplate, $"descriptionShort", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, $"", new object[]
            {
                $"Scope", (object)0,
                $"Changeable", (ChangeableType)ChangeableType.ReadOnly
            }),
            new Attribute(seabedMaterialTemplate, $"shortcutName", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, $"", new object[]
            {
                $"Scope", (object)0,
                $"Changeable", (ChangeableType)ChangeableType.ReadOnly
            }),
            new Attribute(seabedMaterialTemplate, $"modelStatus", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, $"", new object[]
            {
                $"Scope", (object)0,
                $"Changeable", (ChangeableType)ChangeableType.ReadOnly
            }),
            new Attribute(seabedMaterialTemplate, $"modelStatusSetDate", QueryDataTypes.DATE, Optionality.OPTIONAL, $"", new object[]
            {
                $"Scope", (object)0,
                $"Changeable", (ChangeableType)ChangeableType.ReadOnly
            }),
            new Attribute(seabedMaterialTemplate, $"source", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, $"", new object[]
            {
                $"Scope", (object)0,
                $"Changeable", (ChangeableType)ChangeableType.ReadOnly
            })
        },
        new IAttributeDefinition[] {});
        // The key's single attribute is fetched from the entity by name, so this call must follow
        // SetAttributes. Renaming idStr means changing the attribute, the key name and this lookup
        // string together. Both further key arrays are left empty.
        seabedMaterialTemplate.SetKeys(new EntityKey($"idStr", EntityKeyType.PRIMARY, new IAttributeDefinition[]
        {
            seabedMaterialTemplate.GetAttribute($"idStr")
        }), new IEntityKey[] {},
        new IEntityKey[] {});
        // Both relationship arrays are empty, so this definition links the entity to no other
        // entity.
        seabedMaterialTemplate.SetRelationships(new IRelationship[] {},
        new IRelationship[] {});
        // Registration is the last step, after attributes, key and relationships are set. The name
        // matches the one given to the constructor.
        AddEntity($"SeabedMaterialTemplate", seabedMaterialTemplate);
    }
}
