/*
 * Builds two entity definitions for the Seabed_510_2013 meta model and registers each under its
 * name. Both methods follow the same sequence: create an entity based on the already registered
 * "RoleEntityMapping", set its own attributes merged with the base's attributes, declare a primary
 * key, take the base's relationships and add the entity to the model. The base entity must be
 * registered before either method runs, since each step looks it up by name.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using QueryDataTypes = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
  /// <summary>The meta model for the domain 'Seabed_510_2013'.</summary>
  public sealed partial class Seabed_510_2013_MetaModel : ModelBase
  {
    private void InitDesignBasisAnnulusSpacerAdditionalDataEntity()
    {
      // The entity is instantiable and derives from "RoleEntityMapping"; unlike the coating
      // entity, it passes a second name argument instead of null.
      EntityDefinitionBase entityDefinition1 = (EntityDefinitionBase) new Entity((IModel) this, "__design_basis_annulus_spacer_additional_data", (IEntityDefinition) this.GetEntity("RoleEntityMapping"), false, "design_basis_annulus_spacer_additional", EntityModifier.INSTANTIABLE, EntityScope.DEFAULT);
      // Only two attributes are declared here, both optional VARCHAR depths; every other attribute
      // comes from the base list passed as the second argument.
      entityDefinition1.SetAttributes(new IAttributeDefinition[2]
      {
        (IAttributeDefinition) new Attribute((IEntityDefinition) entityDefinition1, "end_depth", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "", new object[4]
        {
          (object) "stringValueMaxLength",
          (object) 0,
          (object) JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
          (object) (ChangeableType) 2
        }),
        (IAttributeDefinition) new Attribute((IEntityDefinition) entityDefinition1, "start_depth", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "", new object[4]
        {
          (object) "stringValueMaxLength",
          (object) 0,
          (object) JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
          (object) (ChangeableType) 2
        })
      }, this.GetEntity("RoleEntityMapping").Attributes);
      // DasId, DasInstanceId and Id are not declared in this method, so this lookup depends on the
      // base attributes merged in the previous step, and keys must be set after the attributes.
      entityDefinition1.SetKeys((IEntityKey) new EntityKey("DasId", EntityKeyType.PRIMARY, new IAttributeDefinition[3]
      {
        entityDefinition1.GetAttribute("DasId"),
        entityDefinition1.GetAttribute("DasInstanceId"),
        entityDefinition1.GetAttribute("Id")
      }), new IEntityKey[0], new IEntityKey[0]);
      // The entity adds no relationships of its own and keeps only the base's.
      entityDefinition1.SetRelationships(new IRelationship[0], this.GetEntity("RoleEntityMapping").Relationships);
      this.AddEntity("__design_basis_annulus_spacer_additional_data", (IEntityDefinition) entityDefinition1);
    }

    private void InitSmoothieDesignBasisAnnulusCoatingEntity()
    {
      EntityDefinitionBase entityDefinition = (EntityDefinitionBase) new Entity((IModel) this, "smoothie_design_basis_annulus_coating", (IEntityDefinition) this.GetEntity("RoleEntityMapping"), false, (string) null, EntityModifier.INSTANTIABLE, EntityScope.DEFAULT);
      // The entity's own attribute array is empty, so every attribute, including the key columns
      // below, comes from the base entity.
      entityDefinition.SetAttributes(new IAttributeDefinition[0], this.GetEntity("RoleEntityMapping").Attributes);
      entityDefinition.SetKeys((IEntityKey) new EntityKey("DasId", EntityKeyType.PRIMARY, new IAttributeDefinition[3]
      {
        entityDefinition.GetAttribute("DasId"),
        entityDefinition.GetAttribute("DasInstanceId"),
        entityDefinition.GetAttribute("Id")
      }), new IEntityKey[0], new IEntityKey[0]);
      entityDefinition.SetRelationships(new IRelationship[0], this.GetEntity("RoleEntityMapping").Relationships);
      // The entity is registered under the same name that was passed to its constructor.
      this.AddEntity("smoothie_design_basis_annulus_coating", (IEntityDefinition) entityDefinition);
    }
  }
}
