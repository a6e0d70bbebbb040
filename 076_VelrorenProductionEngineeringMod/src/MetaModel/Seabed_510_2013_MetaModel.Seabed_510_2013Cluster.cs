/*
 * Defines the Seabed_510_2013 entity of the meta-model and registers it under that name.
 * InitializeEntities builds the definition step by step: it constructs the Entity, attaches its
 * attributes, builds its keys from those attributes, attaches empty relationship lists, and then
 * passes it to AddEntity. The keys look up attributes by name through GetAttribute, so
 * SetAttributes must run before SetKeys.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Each call creates a new Entity and registers it under the same name. Any handling of a
        /// repeated registration is left to AddEntity.
        /// </summary>
        private void InitializeEntities()
        {
            #region Seabed_510_2013

            // The same name literal is used again as the registration name at AddEntity, so the
            // two should match.
            EntityDefinitionBase Sembed_610_2013 = new Entity(this, @"Seabed_510_2013", null, false,
                                "Seabed_SBP_511_2013", EntityModifier.INSTANTIABLE,
                                EntityScope.SYSTEM);

            // All four attributes are VARCHAR with length 64 and are read-only at entity level, so
            // latitude and longitude are stored as text. Only Water_Depth is optional. These names
            // are the lookup strings used by SetKeys, so renaming an attribute also means changing
            // its GetAttribute call.
            Sembed_610_2013.SetAttributes(
                // attributes
                new IAttributeDefinition[]
                    {
                        new Attribute(Sembed_610_2013, @"Cluster_ID", QueryDataTypes.VARCHAR, Optionality.MANDATORY,
                                      "Identificador del cluster al que pertenece la localización. Se considera 1 cluster por plataforma, quedando 1 localización por plataforma.",
                                      new object[]
                                          {
                                              @"length", 64, @"changeable", ChangeableType.READONLY_ENTITY
                                          }),
                        new Attribute(Sembed_610_2013, @"Latitude", QueryDataTypes.VARCHAR, Optionality.MANDATORY,
                                      "Latitud en la que se encuentra la plataforma. Decimales completos.",
                                      new object[]
                                          {
                                              @"length", 64, @"changeable", ChangeableType.READONLY_ENTITY
                                          }),
                        new Attribute(Sembed_610_2013, @"Longtitude", QueryDataTypes.VARCHAR, Optionality.MANDATORY,
                                      "Longitud en la que se encuentra la plataforma. Decimales completos.",
                                      new object[]
                                          {
                                              @"length", 64, @"changeable", ChangeableType.READONLY_ENTITY
                                          }),
                        new Attribute(Sembed_610_2013, @"Water_Depth", QueryDataTypes.VARCHAR, Optionality.OPTIONAL,
                                      "Distancia medida desde la superficie de la tierra a la superficie del agua.",
                                      new object[]
                                          {
                                              @"length", 64, @"changeable", ChangeableType.READONLY_ENTITY
                                          })
                    },
                new IAttributeDefinition[0]
                );


            // The primary key named Cluster_ID spans Cluster_ID, Latitude and Longtitude. For
            // example, the same Cluster_ID with a different Latitude forms a distinct key value.
            // The other two key arrays are empty.
            Sembed_610_2013.SetKeys(
                new EntityKey(@"Cluster_ID", EntityKeyType.PRIMARY,
                              Sembed_610_2013.GetAttribute(@"Cluster_ID"),
                              Sembed_610_2013.GetAttribute(@"Latitude"),
                              Sembed_610_2013.GetAttribute(@"Longtitude")),
                new IEntityKey[0],
                new IEntityKey[0]);

            // Both relationship arrays are empty, so no relationships are declared for this entity
            // here.
            Sembed_610_2013.SetRelationships(
                new IRelationship[0],
                new IRelationship[0]
                );

            #endregion

            // Registration comes last, so the entity is added only after its attributes, keys and
            // relationships are set.
            AddEntity(@"Seabed_510_2013", Sembed_610_2013);
        }
    }
}
