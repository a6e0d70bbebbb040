/*
 * Defines the "Seabed_510_2013" entity as an extension of the model's existing PIPESEG entity and
 * registers it in this meta model. ConstructEntities runs in a fixed order. It builds the entity,
 * declares its attributes, defines its keys over those attributes, links a relationship to the
 * foreign key just defined, and only then adds the finished entity to the model. Each later step
 * reads results of an earlier one, so the steps cannot be reordered. PIPESEG must already be
 * registered here, because GetEntity("PIPESEG") is called for the base entity and again for its
 * attribute and relationship collections.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    using global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
    using System;

    /// <summary>
    /// The meta model.
    /// </summary>
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Construct entities.
        /// </summary>
        private void ConstructEntities()
        {
            // The third argument makes PIPESEG the base of the new entity, and the entity is
            // created with the FINAL modifier and GLOBAL scope; the name given here matches the
            // name used by AddEntity at the end.
            var pipeseg = new Entity(this, "Seabed_510_2013", this.GetEntity("PIPESEG"), false, string.Empty, EntityModifier.FINAL, EntityScope.GLOBAL);
            // Declares 31 optional attributes: 26 DOUBLE, three INTEGER (TAP_NUM, TANK_NUM,
            // VERSION) and two NVARCHAR (STO_MAT, UDMOD_ID). Each option array is read as
            // alternating name/value pairs. Every attribute gets DEFAULT 0 and CHANGEABLE USER,
            // and only TAP_NUM and TANK_NUM add a LIMITS pair of {null, 0}. PIPESEG's attribute
            // collection is passed as the second argument alongside these new definitions.
            pipeseg.SetAttributes(new IAttributeDefinition[]
            {
                new Attribute(
pipeseg, 
"MUD", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"MUD_CORR", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"OIL_WEIGH", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"SDV_T", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"STO_MAT", 
QueryDataTypes.NVARCHAR, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"TAP_NUM", 
QueryDataTypes.INTEGER, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"LIMITS", 
new object[]
{
null, 
0
}, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"TANK_NUM", 
QueryDataTypes.INTEGER, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"LIMITS", 
new object[]
{
null, 
0
}, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"UAPTH_MD_L", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"UDMOD_ID", 
QueryDataTypes.NVARCHAR, 
Optionality.OPTIONAL, 
"<insert default value>", 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"UHTEX_DIST", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"USDOWN_DT", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"USDOWN_FT", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"USDOWN_KI", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"USDOWN_KO", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"USDOWN_SG", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"USIDEK", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"USIDEMD_L", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"USIDETVD_", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"USIGRAD", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"USNJPFR_", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"USPIPAN", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"USSTROKE", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"USTHICK", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"USWATER_", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"USWAX_PE", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"USXSURS_", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"USYARLT", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"USYIELDT", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"USYOUNGM", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"USYSTENS", 
QueryDataTypes.DOUBLE, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
}),
new Attribute(
pipeseg, 
"VERSION", 
QueryDataTypes.INTEGER, 
Optionality.OPTIONAL, 
string.Empty, 
new object[]           
{
"DEFAULT", 
0, 
"CHANGEABLE", 
ChangeableType.USER
})
}, this.GetEntity("PIPESEG").Attributes);
            // Keys must be set after SetAttributes, because GetAttribute resolves "VERSION" from
            // the list above. "PIPESEG.OID" is not declared in that list, so the only other
            // attribute source given to SetAttributes is PIPESEG's collection. The primary key is
            // PIPESEG.OID, the middle key array is passed empty, and the single foreign key,
            // PIPESEG.VERSION_REF, is built over VERSION.
            pipeseg.SetKeys(new EntityKey("PIPESEG.OID", EntityKeyType.PRIMARY, new IAttributeDefinition[]
            {
                pipeseg.GetAttribute("PIPESEG.OID")
            }), new IEntityKey[0], new IEntityKey[] { new EntityKey("PIPESEG.VERSION_REF", EntityKeyType.FOREIGN, new IAttributeDefinition[]
            {
                pipeseg.GetAttribute("VERSION")
            }) });
            
            // Must follow SetKeys, since pipeseg.ForeignKeys[0] is the VERSION_REF key created
            // there; index 0 is valid because exactly one foreign key was supplied. The
            // relationship is a COMPOSITION with cardinality ZERO_OR_MORE on this entity's side
            // and ZERO_OR_ONE on the side named "PIPESEG.OID", under the name
            // "PIPESEG_FK_SEABED_510_2013". PIPESEG's existing relationships are passed with it.
            pipeseg.SetRelationships(new IRelationship[]
            {
                new Relationship((IModel)this, "PIPESEG.VERSION_REF", false, string.Empty, RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, pipeseg, pipeseg.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "PIPESEG_FK_SEABED_510_2013", "PIPESEG.OID", true, false)
            }, this.GetEntity("PIPESEG").Relationships);
            // Registration comes last, so the entity is added to the model only once its
            // attributes, keys and relationship are all in place.
            this.AddEntity("Seabed_510_2013", pipeseg);
        }
    }
}
