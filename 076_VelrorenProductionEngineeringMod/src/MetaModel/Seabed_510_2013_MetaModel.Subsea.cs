/*
 * Builds and registers the subsea entity of the seabed meta model. It is created from the entity
 * fetched by GetEntity, has no attributes or relationships of its own, and takes both from that
 * entity. It gets a primary key and three foreign keys, then is added to the model under "subsea".
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
  using JetBrains.Annotations;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

  /// <summary>
  /// The model for seabed soil conditions data
  /// </summary>
  public sealed partial class Seabed_510_2013_MetaModel : ModelBase
  {
      #region Entity definitions

      private void AddSubseaEntity()
      {
        EntityDefinitionBase entity = new Entity(this, @"subsea", this.GetEntity(@"核心"), false, @"Holds the set of subsea data values.", EntityModifier.FINAL, EntityScope.APPLICATION);
        // The own-attribute array is empty, so every attribute comes from the second argument;
        // SetKeys below resolves attribute names through GetAttribute, so this call must come
        // first.
        entity.SetAttributes(new IAttributeDefinition[]
          {
          }, this.GetEntity(@"核心").Attributes);
        // Primary key "system" covers the system attribute; each of the three foreign keys covers
        // one attribute whose name differs from the key's.
        entity.SetKeys(new EntityKey(
              @"system", EntityKeyType.PRIMARY,
              new IAttributeDefinition[] { entity.GetAttribute(@"system") }), new IEntityKey[0], 
          new IEntityKey[] 
          {
              
              new EntityKey(
                    @"PipelineSystemRef",
              EntityKeyType.FOREIGN,
                  new IAttributeDefinition[] { entity.GetAttribute(@"nature_of_fines_content_ref") }),
              new EntityKey(
                @"hydrate_risk_related",
              EntityKeyType.FOREIGN,
                  new IAttributeDefinition[] { entity.GetAttribute(@"nature_of_fines_content_status_code_ref") }), 
              new EntityKey(
              @"uplift_resistance", 
              EntityKeyType.FOREIGN,
                  new IAttributeDefinition[] { entity.GetAttribute(@"nature_of_organic_content_ref") })
          });
        entity.SetRelationships(new IRelationship[]
          {
          }, this.GetEntity(@"核心").Relationships);
        // Registers under the same name the constructor was given.
        this.AddEntity(@"subsea", entity);
      }

      #endregion
  }
}
