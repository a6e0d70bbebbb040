/*
 * Registers entity definitions for Hierarchy, HierarchyTypeData, RegionTypeData and
 * PhysicalPropertyTypeData in the model's metadata. Each method first fetches a parent entity that
 * is already registered ("Entity" or "EntityLocale"), so those parents must be added before these
 * methods run. It then builds the new entity on that parent and sets its own attributes ahead of
 * the parent's. It declares keys by looking columns up by name, adds relationships alongside the
 * parent's, and registers the result. That order matters inside each method, because keys read
 * attributes and relationships read keys.
 */
#pragma warning disable CA2001

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Hierarchy derives from "Entity" and is FINAL. Its only local attribute is Version, so
        /// its other key columns are looked up in the set that SetAttributes built, which includes
        /// the attributes taken from Entity.
        /// </summary>
        private void DefineHierarchyEntity()
        {
            EntityDefinitionBase tDef = new Entity(this, "Hierarchy", base.GetEntity("Entity"), false, "", EntityModifier.FINAL,
                 (EntityScope)0x01);
            // Options are name/value pairs. Version ranges from 0 to 2147483647, the largest
            // 32-bit int, so any non-negative INTEGER fits. ChangeableType.NEVER is stored under
            // AI_Readonly.
            tDef.SetAttributes(new IAttributeDefinition[] {
                new Attribute(tDef, "Version", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "AI_MinValue", 0, "AI_MaxValue", "2147483647", "AI_Readonly", ChangeableType.NEVER}),
            }, base.GetEntity("Entity").Attributes);
            // SetKeys takes the primary key, then an empty middle key array, then the foreign
            // keys. It must come after SetAttributes because every key column is resolved by name
            // on tDef.
            tDef.SetKeys(new EntityKey("PK", EntityKeyType.PRIMARY, new IAttributeDefinition[] {
                    tDef.GetAttribute("PK")}),
                 new IEntityKey[0] { },
                 new IEntityKey[] {
                    new EntityKey("LinkToEquipmentInstance", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                    tDef.GetAttribute("LinkToEquipmentInstance")}),
                    new EntityKey("FK_HierarchyTypeData", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                    tDef.GetAttribute("FK_HierarchyTypeData")}),
                    new EntityKey("FK_RegionTypeData", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                    tDef.GetAttribute("FK_RegionTypeData")})});
            // Hierarchy adds no relationships of its own, so only the parent's relationships,
            // passed as the second argument, go in.
            tDef.SetRelationships(new IRelationship[0] { }, base.GetEntity("Entity").Relationships);
            // Registering under the same name as the constructor argument lets later GetEntity
            // calls find this definition.
            base.AddEntity("Hierarchy", tDef);
        }

        /// <summary>
        /// HierarchyTypeData is the only entity here marked INSTANTIABLE. The others are FINAL.
        /// </summary>
        private void DefineHierarchyTypeDataEntity()
        {
            EntityDefinitionBase tDef = new Entity(this, "HierarchyTypeData", base.GetEntity("EntityLocale"), false,
                 @"The following grade values are stored in the standard Engineering model and international English language.", EntityModifier.INSTANTIABLE,
                 (EntityScope)0x01);
            // Key is the only MANDATORY attribute in these methods and the only one marked
            // ChangeableType.ALWAYS. Its description string and option values are kept exactly as
            // given.
            tDef.SetAttributes(new IAttributeDefinition[] {
                new Attribute(tDef, "Key", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "Ԫג, ۷, ӝ, ：, ޞȊ, Ȟ, ޞʦ, Ҿ, ك ԕԊԎԨԅԟԤԎԐԓԔԨԙԎԕԨԓԝԒԝԝԎԓԚԨԎԓԨԓԡԤԔԘԨԥԘԔԘ ޞʂȊ, Ȟ, Ň, ޞȊ, Ȟ, ቿ Ԝ", new object[] { "AI_MinValue", 0, "AI_MaxValue", "Hierarchy", "AI_Readonly", ChangeableType.ALWAYS}),
            }, base.GetEntity("EntityLocale").Attributes);
            // The primary key is composite, so a row is identified by PK, LocalePropertySetKey and
            // Key together. The same PK value can therefore repeat under different locale sets or
            // keys. FK_Hierarchy reuses LocalePropertySetKey, so that column sits in both the
            // primary key and a foreign key.
            tDef.SetKeys(new EntityKey("PK", EntityKeyType.PRIMARY, new IAttributeDefinition[] {
                    tDef.GetAttribute("PK"),
                    tDef.GetAttribute("LocalePropertySetKey"),
                    tDef.GetAttribute("Key")}),
                 new IEntityKey[0] { },
                 new IEntityKey[] {
                    new EntityKey("RefProperty", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                    tDef.GetAttribute("PK"),
                    tDef.GetAttribute("Key")}),
                    new EntityKey("FK_Hierarchy", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                    tDef.GetAttribute("FK_HierarchyPK"),
                    tDef.GetAttribute("LocalePropertySetKey")})});
            tDef.SetRelationships(new IRelationship[0] { }, base.GetEntity("EntityLocale").Relationships);
            base.AddEntity("HierarchyTypeData", tDef);
        }

        /// <summary>
        /// RegionTypeData follows the same steps as Hierarchy but derives from EntityLocale. Its
        /// Version has a minimum and no maximum.
        /// </summary>
        private void DefineRegionTypeDataEntity()
        {
            EntityDefinitionBase tDef = new Entity(this, "RegionTypeData", base.GetEntity("EntityLocale"), false, "", EntityModifier.FINAL,
                 (EntityScope)0x01);
            tDef.SetAttributes(new IAttributeDefinition[] {
                new Attribute(tDef, "Version", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "AI_MinValue", 0, "AI_Readonly", ChangeableType.NEVER}),
            }, base.GetEntity("EntityLocale").Attributes);
            tDef.SetKeys(new EntityKey("PK", EntityKeyType.PRIMARY, new IAttributeDefinition[] {
                    tDef.GetAttribute("PK")}),
                 new IEntityKey[0] { },
                 new IEntityKey[] {
                    new EntityKey("RefChildren", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                    tDef.GetAttribute("Version")}),
                    new EntityKey("FK_Bassin_Hierarchy", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                    tDef.GetAttribute("FK_BassinHierarchyPK")})});
            // tDef.ForeignKeys[0] lines up with the first entry of the foreign-key array given to
            // SetKeys, which is RefChildren. Reordering that array changes which key this
            // composition binds. The composition is zero-or-more on this side and zero-or-one
            // toward "Component" by its "PK".
            tDef.SetRelationships(new IRelationship[] {
                new Relationship((IModel)this, "RefChildren", false, "", RelationshipType.COMPOSITION,
                     Cardinality.ZERO_OR_MORE, tDef, tDef.ForeignKeys[0],
                     Cardinality.ZERO_OR_ONE,
                     "Component", "PK",
                     false,
                     true)}, base.GetEntity("EntityLocale").Relationships);
            base.AddEntity("RegionTypeData", tDef);
        }

        /// <summary>
        /// This entity declares nine optional, NEVER-changeable attributes. Version is the only one
        /// with a maximum. Attributes is the only TINYINT_ARRAY. Version and FK_RegionTypeData are
        /// INTEGER, and the rest are NVARCHAR.
        /// </summary>
        private void DefinePhysicalPropertyTypeDataEntity()
        {
            EntityDefinitionBase tDef = new Entity(this, "PhysicalPropertyTypeData", base.GetEntity("EntityLocale"), false, "", EntityModifier.FINAL,
                 (EntityScope)0x01);
            tDef.SetAttributes(new IAttributeDefinition[] {
                new Attribute(tDef, "URI", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] { "AI_MinValue", 0, "AI_Readonly", ChangeableType.NEVER}),
                new Attribute(tDef, "Status", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] { "AI_MinValue", 0, "AI_Readonly", ChangeableType.NEVER}),
                new Attribute(tDef, "Timestamp", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] { "AI_MinValue", 0, "AI_Readonly", ChangeableType.NEVER}),
                new Attribute(tDef, "Attributes", QueryDataTypes.TINYINT_ARRAY, Optionality.OPTIONAL, "", new object[] { "AI_MinValue", 0, "AI_Readonly", ChangeableType.NEVER}),
                new Attribute(tDef, "Version", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "AI_MinValue", 0, "AI_MaxValue", "2147483647", "AI_Readonly", ChangeableType.NEVER}),
                new Attribute(tDef, "Type", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] { "AI_MinValue", 0, "AI_Readonly", ChangeableType.NEVER}),
                new Attribute(tDef, "Source", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] { "AI_MinValue", 0, "AI_Readonly", ChangeableType.NEVER}),
                new Attribute(tDef, "Creator", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] { "AI_MinValue", 0, "AI_Readonly", ChangeableType.NEVER}),
                new Attribute(tDef, "FK_RegionTypeData", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] { "AI_MinValue", 0, "AI_Readonly", ChangeableType.NEVER}),
            }, base.GetEntity("EntityLocale").Attributes);
            // FK_RegionTypeData is declared among this method's own attributes, so its key column
            // resolves locally.
            tDef.SetKeys(new EntityKey("PK", EntityKeyType.PRIMARY, new IAttributeDefinition[] {
                    tDef.GetAttribute("PK")}),
                 new IEntityKey[0] { },
                 new IEntityKey[] {
                    new EntityKey("FK_RegionTypeData", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                    tDef.GetAttribute("FK_RegionTypeData")})});
            // Here the single foreign key is FK_RegionTypeData, so ForeignKeys[0] is that key. The
            // two trailing flags are the reverse of RegionTypeData's relationship (true, false
            // here against false, true there).
            tDef.SetRelationships(new IRelationship[] {
                new Relationship((IModel)this, "FK_RegionTypeData", false, "", RelationshipType.COMPOSITION,
                     Cardinality.ZERO_OR_MORE, tDef, tDef.ForeignKeys[0],
                     Cardinality.ZERO_OR_ONE,
                     "Component", "PK",
                     true,
                     false)}, base.GetEntity("EntityLocale").Relationships);
            // Registration comes last, after attributes, keys and relationships are set, so any
            // later lookup sees the complete definition.
            base.AddEntity("PhysicalPropertyTypeData", tDef);
        }
    }
}
