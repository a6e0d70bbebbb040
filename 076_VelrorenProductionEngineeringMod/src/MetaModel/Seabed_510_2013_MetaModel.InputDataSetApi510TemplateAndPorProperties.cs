/*
 * Registers three entity definitions (InputDataSet, API510Template and PorProperties) on this
 * metamodel, one private method each. Every method follows the same order: it constructs an Entity
 * bound to this model with a parent definition fetched through GetEntity, sets its own attributes
 * together with the parent's, declares keys by looking up those attributes by name, and passes on
 * the parent's relationships. Only then does it register the finished entity with AddEntity. The
 * only link between the three is by name: PorProperties marks its DATASETID attribute with
 * API510TEMPLATE as its foreign entity.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

    public sealed partial class Seabed_510_2013_MetaModel : ModelBase {

        /// <summary>
        /// Initialize the InputDataSet entity definition.
        /// </summary>
        private void AddInputDataSetEntity() {
            #region InputDataSet / CDM Entity Definition
            // InputDataSet is an instantiable, externally scoped entity whose parent is the global
            // DATASET definition, so this method relies on GetEntity already resolving that
            // definition.
            var inputDataSet = new Seabed_510_2013_MetaModel.Entity(this
                , Seabed_510_2013_EntityInterfaceNames.INPUTDATASET
                , GetEntity(Global_Level_0_MetaModel.Global_Level_0_EntityInterfaceNames.DATASET)
                , false
                , ""
                , EntityModifier.INSTANTIABLE
                , EntityScope.EXTERNAL);
            // The own-attribute array is empty, so every attribute InputDataSet has comes from the
            // DATASET parent, including the DATASETID column that the key below looks up.
            inputDataSet.SetAttributes(new IAttributeDefinition[0], GetEntity(Global_Level_0_MetaModel.Global_Level_0_EntityInterfaceNames.DATASET).Attributes);
            // The primary key is the single DATASETID column, found by name through GetAttribute,
            // which is why keys are set only after the attributes. The two empty arrays add no
            // other keys.
            inputDataSet.SetKeys(new EntityKey(Seabed_510_2013_EntityPropNames.DATASETID, EntityKeyType.PRIMARY, new IAttributeDefinition[] {
                      inputDataSet.GetAttribute(Seabed_510_2013_EntityPropNames.DATASETID)
                    }
                )
          , new IEntityKey[0]
          , new IEntityKey[0]);
            // InputDataSet declares no relationships of its own and only carries over those of the
            // DATASET parent.
            inputDataSet.SetRelationships(new IRelationship[0], GetEntity(Global_Level_0_MetaModel.Global_Level_0_EntityInterfaceNames.DATASET).Relationships);
            // Registration comes last, so the entity is added only once its attributes, keys and
            // relationships are all set.
            this.AddEntity(Seabed_510_2013_EntityInterfaceNames.INPUTDATASET, inputDataSet);
            #endregion InputDataSet / CDM Entity Definition
        }

        /// <summary>
        /// Initialize the API510Template entity definition.
        /// </summary>
        private void AddApi510TemplateEntity() {
            #region API510Template / CDM Entity Definition
            // API510Template derives from the global OBJECT definition and is marked FINAL, unlike
            // the two INSTANTIABLE entities in this file.
            var apI510Template = new Seabed_510_2013_MetaModel.Entity(this
                , Seabed_510_2013_EntityInterfaceNames.API510TEMPLATE
                , GetEntity(Global_Level_0_MetaModel.Global_Level_0_EntityInterfaceNames.OBJECT)
                , false
                , ""
                , EntityModifier.FINAL
                , EntityScope.EXTERNAL);
            // Declares twelve own attributes, all optional and settable. Ten are DOUBLE and the
            // design temperature and temperature rating summaries are NVARCHAR. Each options array
            // is read as name/value pairs, here BlockSize 0 and ChangeableType Settable. OBJECT's
            // attributes are passed after them.
            apI510Template.SetAttributes(new IAttributeDefinition[] {
                  new Attribute(apI510Template, Seabed_510_2013_EntityPropNames.MTPSUMMARYDESIGNPRESSURE, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "BlockSize", 0, "ChangeableType", ChangeableType.Settable })
                , new Attribute(apI510Template, Seabed_510_2013_EntityPropNames.MTPSUMMARYDESIGNTEMPERATURE, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] { "BlockSize", 0, "ChangeableType", ChangeableType.Settable })
                , new Attribute(apI510Template, Seabed_510_2013_EntityPropNames.MTPSUMMARYTEMPERATURERATING, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] { "BlockSize", 0, "ChangeableType", ChangeableType.Settable })
                , new Attribute(apI510Template, Seabed_510_2013_EntityPropNames.MDPMAXALLOWABLEWORKINGPRESSURE, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "BlockSize", 0, "ChangeableType", ChangeableType.Settable })
                , new Attribute(apI510Template, Seabed_510_2013_EntityPropNames.MDPMAXDESIGNTEMPERATURE, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "BlockSize", 0, "ChangeableType", ChangeableType.Settable })
                , new Attribute(apI510Template, Seabed_510_2013_EntityPropNames.MDPMINDESIGNTEMPERATURE, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "BlockSize", 0, "ChangeableType", ChangeableType.Settable })
                , new Attribute(apI510Template, Seabed_510_2013_EntityPropNames.PSPRESSRELURISE, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "BlockSize", 0, "ChangeableType", ChangeableType.Settable })
                , new Attribute(apI510Template, Seabed_510_2013_EntityPropNames.PSPRESSRELAXCOEFF, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "BlockSize", 0, "ChangeableType", ChangeableType.Settable })
                , new Attribute(apI510Template, Seabed_510_2013_EntityPropNames.PSRELIEFSIZING, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "BlockSize", 0, "ChangeableType", ChangeableType.Settable })
                , new Attribute(apI510Template, Seabed_510_2013_EntityPropNames.PSRELIEFVALVESAFETYFACTOR, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "BlockSize", 0, "ChangeableType", ChangeableType.Settable })
                , new Attribute(apI510Template, Seabed_510_2013_EntityPropNames.PSBUCKLINGTIMAR, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "BlockSize", 0, "ChangeableType", ChangeableType.Settable })
                , new Attribute(apI510Template, Seabed_510_2013_EntityPropNames.CMCORROSIONALLOWANCE, QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[] { "BlockSize", 0, "ChangeableType", ChangeableType.Settable })
                }
                , GetEntity(Global_Level_0_MetaModel.Global_Level_0_EntityInterfaceNames.OBJECT).Attributes
          );
            // The primary key is DATASETID, followed by eight single-column foreign keys. Each key
            // is named after an id while its column is the matching _Ref attribute; for example,
            // the MTPID key is over MTPID_Ref. The DATASETID foreign key takes its column name
            // from GlobalEngineeringModelValueProvider. None of these key columns is among the
            // twelve attributes declared above, so GetAttribute has to find them among the rest of
            // the combined attribute list.
            apI510Template.SetKeys(new EntityKey(Seabed_510_2013_EntityPropNames.DATASETID, EntityKeyType.PRIMARY, new IAttributeDefinition[] {
                      apI510Template.GetAttribute(Seabed_510_2013_EntityPropNames.DATASETID)
                    }
                )
          , new IEntityKey[0]
                , new EntityKey[] {
                      new EntityKey(Seabed_510_2013_EntityPropNames.DATASETID, EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                                  apI510Template.GetAttribute(GlobalEngineeringModelValueProvider.DATASETPROPERTIES.DATASETID)
                                }
                            )
                , new EntityKey(Seabed_510_2013_EntityPropNames.MTPID, EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                                  apI510Template.GetAttribute(Seabed_510_2013_EntityPropNames.MTPID_Ref)
                                }
                            )
                , new EntityKey(Seabed_510_2013_EntityPropNames.MDPID, EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                                  apI510Template.GetAttribute(Seabed_510_2013_EntityPropNames.MDPID_Ref)
                                }
                            )
                , new EntityKey(Seabed_510_2013_EntityPropNames.PORPID, EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                                  apI510Template.GetAttribute(Seabed_510_2013_EntityPropNames.PORPID_Ref)
                                }
                            )
                , new EntityKey(Seabed_510_2013_EntityPropNames.PSPRESSID, EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                                  apI510Template.GetAttribute(Seabed_510_2013_EntityPropNames.PSPRESSID_Ref)
                                }
                            )
                , new EntityKey(Seabed_510_2013_EntityPropNames.PSTEMPERATUREID, EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                                  apI510Template.GetAttribute(Seabed_510_2013_EntityPropNames.PSTEMPERATUREID_Ref)
                                }
                            )
                , new EntityKey(Seabed_510_2013_EntityPropNames.PSBUCKLEID, EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                                  apI510Template.GetAttribute(Seabed_510_2013_EntityPropNames.PSBUCKLEID_Ref)
                                }
                            )
                , new EntityKey(Seabed_510_2013_EntityPropNames.CMCORROSIONID, EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                                  apI510Template.GetAttribute(Seabed_510_2013_EntityPropNames.CMCORROSIONID_Ref)
                                }
                            )
              }
          );
            // No own relationships are added; only the OBJECT parent's relationships are carried
            // over.
            apI510Template.SetRelationships(new IRelationship[0], GetEntity(Global_Level_0_MetaModel.Global_Level_0_EntityInterfaceNames.OBJECT).Relationships);
            // The entity is stored under API510TEMPLATE, the same name that PorProperties uses as
            // its foreign entity.
            this.AddEntity(Seabed_510_2013_EntityInterfaceNames.API510TEMPLATE, apI510Template);
            #endregion API510Template / CDM Entity Definition
        }

        /// <summary>
        /// Initialize the PorProperties entity definition.
        /// </summary>
        private void AddPorPropertiesEntity() {
            #region PorProperties / CDM Entity Definition
            // PorProperties is another instantiable, externally scoped child of the global OBJECT
            // definition.
            var porProperties = new Seabed_510_2013_MetaModel.Entity(this
                , Seabed_510_2013_EntityInterfaceNames.PORPROPERTIES
                , GetEntity(Global_Level_0_MetaModel.Global_Level_0_EntityInterfaceNames.OBJECT)
                , false
                , ""
                , EntityModifier.INSTANTIABLE
                , EntityScope.EXTERNAL);
            // The single own attribute is a mandatory, read-only VARCHAR DATASETID. Its
            // ForeignEntity option names API510TEMPLATE, whose primary key is also DATASETID,
            // which ties each PorProperties row to a template's data set.
            porProperties.SetAttributes(new IAttributeDefinition[] {
                  new Attribute(porProperties, Seabed_510_2013_EntityPropNames.DATASETID, QueryDataTypes.VARCHAR, Optionality.MANDATORY, "", new object[] { "BlockSize", 0
                        , "ForeignEntity", Seabed_510_2013_EntityInterfaceNames.API510TEMPLATE
                        , "ChangeableType", ChangeableType.ReadOnly })
                }
                , GetEntity(Global_Level_0_MetaModel.Global_Level_0_EntityInterfaceNames.OBJECT).Attributes
            );
            // The primary key is composite over DATASETID, PORPID and LIBRARYVERSION. For example,
            // data set "A" with POR id 7 can appear once under each library version, while a
            // second row with the same three values would clash. The key name and first column use
            // the Seabed_510_2013_EntityPropNames class from the Expression namespace, written out
            // in full.
            porProperties.SetKeys(new EntityKey(Velroren.Production.Engineering.Model.StandardDomain.Expression.Seabed_510_2013_EntityPropNames.DATASETID, EntityKeyType.PRIMARY, new IAttributeDefinition[] {
                      porProperties.GetAttribute(Velroren.Production.Engineering.Model.StandardDomain.Expression.Seabed_510_2013_EntityPropNames.DATASETID)
                    , porProperties.GetAttribute(Seabed_510_2013_EntityPropNames.PORPID)
                    , porProperties.GetAttribute(GlobalEngineeringModelValueProvider.DATASETPROPERTIES.LIBRARYVERSION)
                    }
                )
          , new IEntityKey[0]
                , new EntityKey[] {
                      new EntityKey(Seabed_510_2013_EntityPropNames.DATASETID, EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                                  porProperties.GetAttribute(Seabed_510_2013_EntityPropNames.DATASETID)
                                , porProperties.GetAttribute(Seabed_510_2013_EntityPropNames.PORPID_Ref)
                                }
                            )
              }
          );
            // As with the other two entities, the relationships are only those inherited from
            // OBJECT.
            porProperties.SetRelationships(new IRelationship[0], GetEntity(Global_Level_0_MetaModel.Global_Level_0_EntityInterfaceNames.OBJECT).Relationships);
            // The entity is registered under PORPROPERTIES after its keys are set, matching the
            // order of the other two methods.
            this.AddEntity(Seabed_510_2013_EntityInterfaceNames.PORPROPERTIES, porProperties);
            #endregion PorProperties / CDM Entity Definition
        }
    }
}
