/*
 * Builds one project-scoped, instantiable entity definition that extends an entity already
 * registered in the model, and then registers the new one. Steps run in a fixed order: attributes,
 * then keys that look those attributes up by name, then a relationship built on the resulting
 * foreign key, then restricting relationships. Every name comes from a dh17u8.mf5ztghr call rather
 * than a literal.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel {
    
    public sealed partial class Seabed_510_2013_MetaModel : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ModelBase {
        private void DefineSeabedEntity() {
            // The parent definition is fetched with GetEntity, so that entity must already be in
            // the model before this method runs.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase seaBedEntity = new Entity(this, JetBrains.Annotations.dh17u8.mf5ztghr("", 29325), base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 34571)), false, "", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.INSTANTIABLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.PROJECT);
            // Adds one optional integer attribute, with 0 and a USER_INPUT changeability among its
            // settings. The parent's attribute list is passed along as the second argument.
            seaBedEntity.SetAttributes(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[] {
                        new Attribute(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)(seaBedEntity)), JetBrains.Annotations.dh17u8.mf5ztghr("", 18108), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[] {
                                JetBrains.Annotations.dh17u8.mf5ztghr("", 29925),
                                0,
                                JetBrains.Annotations.dh17u8.mf5ztghr("", 8199),
                                (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.USER_INPUT)}
)}, base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 34571)).Attributes);
            // Must follow SetAttributes because both keys resolve their attributes with
            // GetAttribute. The primary key uses an attribute looked up under the same name as the
            // key, and the second key group is left empty.
            seaBedEntity.SetKeys(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey)(
                        new EntityKey(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[] {
                                ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)(seaBedEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541))))}))), new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[0], new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[] {
                        new EntityKey(JetBrains.Annotations.dh17u8.mf5ztghr("", 12428), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[] {
                                ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition)(seaBedEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 18108))))})});
            // ForeignKeys[0] is the single foreign key from the previous call, over the new
            // integer attribute. The composition links zero or more of these entities to at most
            // one related entity through it, and the parent's relationships are passed in as well.
            seaBedEntity.SetRelationships(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[] {
                        new Relationship(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel)(this)), JetBrains.Annotations.dh17u8.mf5ztghr("", 12428), false, "", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE, seaBedEntity, seaBedEntity.ForeignKeys[0], Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE, JetBrains.Annotations.dh17u8.mf5ztghr("", 40360), JetBrains.Annotations.dh17u8.mf5ztghr("", 1541), true, false)}, base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 34571)).Relationships);
            // Borrows an existing relationship from another registered entity rather than building
            // a new one.
            seaBedEntity.SetRestrictingRelationships(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[] {
                        base.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 19079)).GetRelationship(JetBrains.Annotations.dh17u8.mf5ztghr("ʑʷʰʴʧʻ", 706))});
            // Registration comes last, so the model only receives the definition once it is
            // complete.
            base.AddEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 29325), seaBedEntity);
        }
    }
}
