/*
 * Builds the metadata definition of the BaseParameter_1 entity and registers it with the model, as
 * one step of the partial Seabed_510_2013_MetaModel class. The entity is created as a child of the
 * already registered Parameters entity. Its attributes, then its keys, then its relationships are
 * set in that order: keys look up attributes by name, and relationships read the foreign keys back
 * by position. The finished definition is then added to the model under the same name given to its
 * constructor. The method reads Parameters through GetEntity three times, so Parameters has to be
 * added to the model before this method runs.
 */
using System;
using System.Xml.Serialization;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{ 
    /// <summary>
    /// Implements the MetaModel for the Seabed_510_2013_MetaModel model.
    /// This is part of a set of classes that affords serialised access 
    /// to a set of Data.
    /// </summary>
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase 
    { 
        /// <summary>
        /// Defines the BaseParameter_1 entity with its attributes, keys and relationships
        /// and adds it to the model.
        /// </summary>
        private void InitializeBaseParameter1()
        {
            // The entity takes the Parameters definition as its parent, is declared non-abstract,
            // and is marked FINAL with STATIC scope. GetEntity("Parameters") is resolved at this
            // point, which is one of the reasons the order of the model's initialization steps
            // matters.
            EntityDefinitionBase entity = new Entity(this, "BaseParameter_1" /*Name*/, GetEntity("Parameters")/*Entity*/, false/*Abstraction*/, "" /*Alias*/, EntityModifier.FINAL /*EntityModifier*/, EntityScope.STATIC /*Scope*/); 
            // All 32 attributes are OPTIONAL, and each name carries the "BaseParameter_1" prefix.
            // Some attributes give a separate alias, while others pass "". Each trailing Object
            // array is a flat list of alternating key and value entries: every one sets
            // "databaseDefault" to 0 and "changeableType" to CHANGEABLE_VALUES. Only
            // GlobalDFactor, GlobalDPower and StdOverpull also insert a "units" pair, with the
            // value QueryDataTypes.INTEGER. The parent's attribute collection is passed as the
            // second argument, alongside this entity's own list. Renaming any attribute here also
            // requires updating the string lookups in SetKeys below.
            entity.SetAttributes(new IAttributeDefinition[]
            {
             new Attribute(entity, "BaseParameter_1DesignFactorBurstLocal", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "DesignFactorBurstLocal"/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1DesignFactorCollapse", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1DesignFacto_BurstGtThan", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "DesignFacto_BurstGtThan"/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1DesignFactorBurstMainGtThan", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "DesignFactorBurstMainGtThan"/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1DesignFactorDForceLocal", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1DesignFactorDForceMain", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "DesignFactorDForceMain"/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1DesignFactorHCollapseLocalGtThan", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1DesignFactorHCollapseMainGtThan", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1DesignFactorInstGtThan", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1DesignFactorTripInstGtThan", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1DesignFactorTripLocalGtThan", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1GlobalDFactor", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "GlobalDFactor"/*alias*/, new Object[]{"databaseDefault", 0, "units", QueryDataTypes.INTEGER, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1GlobalDPower", QueryDataTypes.INTEGER, Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "units", QueryDataTypes.INTEGER, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1HydrotestMargin", QueryDataTypes.DATE, Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1MinimumDriftInclination", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1MinReqNoLVLEliminate", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1MinReqPenetrLockSuction", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1MinReqRectifModal", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1MinReqRectifSlack", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1Attribute20", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "Attribute20"/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1Attribute21", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1Attribute22", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1_RiserCasing", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1StdOverpull", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "StdOverpull"/*alias*/, new Object[]{"databaseDefault", 0, "units", QueryDataTypes.INTEGER, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1Wellbore_Type", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1Attribute26", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1Attribute27", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1Attribute28", QueryDataTypes.INTEGER, Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1_wpColourE", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "wpColourE"/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1_wpHiLite", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1_wpMarker", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "wpMarker"/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES}),
             new Attribute(entity, "BaseParameter_1_wpMarkerColour", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, ""/*alias*/, new Object[]{"databaseDefault", 0, "changeableType", ChangeableType.CHANGEABLE_VALUES})
            }, GetEntity("Parameters").Attributes);
            // Each key finds its columns through entity.GetAttribute by full attribute name, so
            // this call must follow SetAttributes. The primary key refers to "BaseParameter_1Id",
            // which is not among the attributes listed in this method. The second argument is an
            // empty key array. Of the three foreign keys, the first two span two attributes each
            // (Attribute28 with _wpColourE, and _wpHiLite with _wpMarker), and the third spans
            // only _wpMarkerColour.
            entity.SetKeys(new EntityKey("BaseParameter_1Id", EntityKeyType.PRIMARY, entity.GetAttribute("BaseParameter_1Id")), 
             new IEntityKey[0],
             new IEntityKey[]{
             new EntityKey("BaseParameter_1FK305b111fe43a8e41d7ad98008f2002bb", EntityKeyType.FOREIGN, entity.GetAttribute("BaseParameter_1Attribute28"), entity.GetAttribute("BaseParameter_1_wpColourE")), 
             new EntityKey("BaseParameter_1FK4a13fed4444f261c5cfa64732b96622a", EntityKeyType.FOREIGN, entity.GetAttribute("BaseParameter_1_wpHiLite"), entity.GetAttribute("BaseParameter_1_wpMarker")), 
             new EntityKey("BaseParameter_1FK815b44af441006df7e9ee41368bdeb09", EntityKeyType.FOREIGN, entity.GetAttribute("BaseParameter_1_wpMarkerColour"))
            });
            // Each relationship reuses the name of one foreign key and takes that key from
            // entity.ForeignKeys by index 0, 1 and 2. These indexes match the order of the foreign
            // key array in SetKeys, so the two lists have to stay in the same order; reordering
            // one alone would pair a relationship name with a different key. Every relationship is
            // a COMPOSITION from ZERO_OR_MORE BaseParameter_1 rows to ZERO_OR_ONE Parameters row,
            // joined on "BaseParameter_1Id", with the same trailing flags true and false. This
            // call reads ForeignKeys, so it has to come after SetKeys. The parent's relationships
            // are passed as the second argument.
            entity.SetRelationships(new IRelationship[]{
             new Relationship(this, "BaseParameter_1FK305b111fe43a8e41d7ad98008f2002bb",false,"",RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[0], Cardinality.ZERO_OR_ONE,"Parameters","BaseParameter_1Id", true, false),
             new Relationship(this, "BaseParameter_1FK4a13fed4444f261c5cfa64732b96622a",false,"",RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[1], Cardinality.ZERO_OR_ONE,"Parameters","BaseParameter_1Id", true, false),
             new Relationship(this, "BaseParameter_1FK815b44af441006df7e9ee41368bdeb09",false,"",RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[2], Cardinality.ZERO_OR_ONE,"Parameters","BaseParameter_1Id", true, false)
            }, GetEntity("Parameters").Relationships);
            // Registers the completed definition under "BaseParameter_1", the same string as the
            // constructor's Name argument. The cast to IEntityDefinition matches the parameter
            // type that AddEntity accepts. Any definition that later reads this entity through
            // GetEntity has to be initialized after this call, in the same way that this method
            // depends on Parameters.
            AddEntity("BaseParameter_1", (IEntityDefinition)entity);}}}
