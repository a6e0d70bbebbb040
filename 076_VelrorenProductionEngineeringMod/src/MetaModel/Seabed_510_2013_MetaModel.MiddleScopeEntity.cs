/*
 * Builds one entity definition on the Seabed_510_2013_MetaModel and registers it with the model.
 * Every name comes from StringDecoder.Decode called with an encoded literal and a number, so a
 * name is identified by both arguments, not by the literal alone. The entity is built on a base
 * entity fetched through GetEntity. The method then sets the entity's attributes, then its primary
 * and foreign keys, then two relationships that pick foreign keys by position, and last adds the
 * entity to the model. Each step uses what the step before it set up, so the order has to stay as
 * written.
 */
using JetBrains.Annotations;
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Takes no parameters and returns nothing. Its whole effect is the new entity's setters
        /// plus the base-class calls GetEntity and AddEntity. It needs the base entity to be
        /// reachable through GetEntity before it runs, because that entity's Attributes and
        /// Relationships are read directly. Running it a second time builds a fresh definition and
        /// calls AddEntity again with the same name arguments; what that does is up to AddEntity.
        /// </summary>
        private void CreateEntity48465()
        {
            // The constructor takes the owning model (this), the decoded name, the base entity, a
            // false flag, an empty string, EntityModifier.FINAL and EntityScope.Middle. The name
            // uses the number 48465 and the base lookup uses 34294. Although the literal is the
            // same, these are separate names and must not be merged. The base lookup is repeated
            // with the same two arguments for SetAttributes and SetRelationships. Changing the
            // base entity therefore means editing all three calls together, or the entity would
            // extend one base and take attributes or relationships from another.
            var entityDefinition = new Entity(this, StringDecoder.Decode("ƛƜƞƟƫƣƸƨƚƞƵƭƪƜƸƭƪƪƨƩƫȞˌ˪̰", 48465), base.GetEntity(StringDecoder.Decode("ƛƜƞƟƫƣƸƨƚƞƵƭƪƜƸƭƪƪƨƩƫȞˌ˪̰", 34294)), false, string.Empty, EntityModifier.FINAL, EntityScope.Middle);
            // Declares 37 attributes, every one OPTIONAL: 16 DOUBLE, 12 NVARCHAR, 6 INTEGER, 2
            // DATE and 1 VARCHAR. Each option array starts with the same decoded string and 0 and
            // ends with a ChangeableType. Only the VARCHAR attribute uses INSTANCELEVEL; all the
            // others use SYSTEMLEVEL. Four INTEGER attributes (the 2nd, 3rd, 23rd and 24th) add
            // two extra decoded strings before the last one, so their arrays have six elements
            // instead of four. The last two INTEGER attributes do not. The base entity's
            // Attributes go in as the second argument, so the base has to resolve here as well.
            entityDefinition.SetAttributes(new IAttributeDefinition[] { 
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ˁˠˣˤ˰˩˱˕˷˪ˣˬ˩ˠ˕˩˪˱ˊ˵˱ˬ˪˫", 645),
                                QueryDataTypes.NVARCHAR,
                                Optionality.OPTIONAL,
                                StringDecoder.Decode("ʉɮɴɱɩɿɬɰıɽɶʈɬɶɻɽɺɬɽɮɳɼʄ쳟", 43730),
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ĸ", 18378),
                                QueryDataTypes.INTEGER,
                                Optionality.OPTIONAL,
                                StringDecoder.Decode("", 56449),
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 2165),
                                    StringDecoder.Decode("Ŧƣƿƿƻƭ", 43434),
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ľ", 56481),
                                QueryDataTypes.INTEGER,
                                Optionality.OPTIONAL,
                                StringDecoder.Decode("", 45905),
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 2165),
                                    StringDecoder.Decode("Ŧƣƿƿƻƭ", 43434),
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("Ŀ", 36078),
                                QueryDataTypes.NVARCHAR,
                                Optionality.OPTIONAL,
                                StringDecoder.Decode("", 38561),
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ǽ", 3852),
                                QueryDataTypes.NVARCHAR,
                                Optionality.OPTIONAL,
                                StringDecoder.Decode("", 45817),
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ǵ", 8812),
                                QueryDataTypes.NVARCHAR,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ƈ", 18226),
                                QueryDataTypes.DATE,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ƷƓŲŲƧƴƭż", 57347),
                                QueryDataTypes.DOUBLE,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("Ƴ", 28790),
                                QueryDataTypes.NVARCHAR,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ŲŻŴ", 43539),
                                QueryDataTypes.DOUBLE,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ůũź", 44588),
                                QueryDataTypes.NVARCHAR,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("Ŀź", 36006),
                                QueryDataTypes.NVARCHAR,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ŸŠŬƴƤƷ", 41548),
                                QueryDataTypes.DOUBLE,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ƜƜƪƪƴƜ", 17722),
                                QueryDataTypes.DOUBLE,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ũŻƲƦƴ", 46717),
                                QueryDataTypes.DOUBLE,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("Ʈŭ", 38253),
                                QueryDataTypes.DOUBLE,
                                Optionality.OPTIONAL,
                                StringDecoder.Decode("ʇȴǸǶɀ", 7479),
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ǳƷ", 2196),
                                QueryDataTypes.DOUBLE,
                                Optionality.OPTIONAL,
                                StringDecoder.Decode("ȆȵǻɁǰȷ", 42141),
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ƣšƻƾş", 7883),
                                QueryDataTypes.DOUBLE,
                                Optionality.OPTIONAL,
                                StringDecoder.Decode("ȆȵǻɁǰȷ", 13184),
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ƘƘƐƞƶŧ", 43655),
                                QueryDataTypes.DOUBLE,
                                Optionality.OPTIONAL,
                                StringDecoder.Decode("ȆȵǻɁǰȷ", 42844),
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("žŰŭŻŬ", 37596),
                                QueryDataTypes.DOUBLE,
                                Optionality.OPTIONAL,
                                StringDecoder.Decode("ţƪƮƼƚýžţ", 32884),
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ĿżŲ", 2802),
                                QueryDataTypes.VARCHAR,
                                Optionality.OPTIONAL,
                                StringDecoder.Decode("ÿŬŰşƬžŻůž", 35940),
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.INSTANCELEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("Ŧţƶɸŵ", 22863),
                                QueryDataTypes.DOUBLE,
                                Optionality.OPTIONAL,
                                StringDecoder.Decode("", 15669),
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("LDIPI", 21689),
                                QueryDataTypes.INTEGER,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 2165),
                                    StringDecoder.Decode("Ŧƣƿƿƻƭ", 43434),
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ŨŰƸƼ", 42922),
                                QueryDataTypes.INTEGER,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 2165),
                                    StringDecoder.Decode("Ŧƣƿƿƻƭ", 43434),
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ǬƚǷƴơžŹʣȼǺȺŭźų", 58290),
                                QueryDataTypes.NVARCHAR,
                                Optionality.OPTIONAL,
                                StringDecoder.Decode("", 37741),
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ƫƺƫƧƹǸŭŶŲʤǽǹȼǾūŨŶ", 61886),
                                QueryDataTypes.NVARCHAR,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ƟƺûŰƹ", 1211),
                                QueryDataTypes.DATE,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ŲŨƱǶ", 51254),
                                QueryDataTypes.DOUBLE,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ȽȿſƵžſƼµƺƼƼžɮ", 59053),
                                QueryDataTypes.NVARCHAR,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ƟżƷƻƿŰƹżƯƺƻ", 44928),
                                QueryDataTypes.DOUBLE,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ŨƹŮŭƺŻÜŶ", 21439),
                                QueryDataTypes.NVARCHAR,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ƏğŷƻŰƷÌŲŤě¦Ū", 4094),
                                QueryDataTypes.NVARCHAR,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ţƷŭűŲşŨ", 35421),
                                QueryDataTypes.DOUBLE,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ÿŨŽŸ", 56413),
                                QueryDataTypes.DOUBLE,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("Ǿŭƴŷź", 50210),
                                QueryDataTypes.DOUBLE,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ǼŭƱƶŹ", 15456),
                                QueryDataTypes.INTEGER,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                }),
                            
                            new Attribute(
                                entityDefinition,
                                StringDecoder.Decode("ƄŬśöż", 6137),
                                QueryDataTypes.INTEGER,
                                Optionality.OPTIONAL,
                                string.Empty,
                                new object[] {
                                    StringDecoder.Decode("Ś", 29925),
                                    0,
                                    StringDecoder.Decode("", 8199),
                                    ChangeableType.SYSTEMLEVEL
                                })
            }, base.GetEntity(StringDecoder.Decode("ƛƜƞƟƫƣƸƨƚƞƵƭƪƜƸƭƪƪƨƩƫȞˌ˪̰", 34294)).Attributes);
            // Keys are built from entityDefinition.GetAttribute lookups, so this call depends on
            // SetAttributes having already run. The primary key and its single attribute are both
            // named with the same literal and the same number, 1541. The second argument is an
            // empty IEntityKey array. Nine foreign keys follow, each over exactly one attribute.
            // Their order in this array matters to SetRelationships below. If ForeignKeys keeps
            // this order, then index 6 is the seventh entry (number 61475) and index 7 is the
            // eighth (number 33679). Inserting, removing or reordering a key ahead of them would
            // quietly repoint both relationships.
            entityDefinition.SetKeys(new EntityKey(StringDecoder.Decode(";؃؆أ؈؟ؓ؆؞؅ؗؐ", 1541), EntityKeyType.PRIMARY, new IAttributeDefinition[] { entityDefinition.GetAttribute(StringDecoder.Decode(";؃؆أ؈؟ؓ؆؞؅ؗؐ", 1541)) }), new IEntityKey[0], new EntityKey[] { 
                            new EntityKey(StringDecoder.Decode("ı¬ğ«¬ŀ", 36026), EntityKeyType.FOREIGN, new IAttributeDefinition[] { entityDefinition.GetAttribute(StringDecoder.Decode("«±ŧ¬°±ň½", 17357)) }),
                            new EntityKey(StringDecoder.Decode("ƯƭŢƮƭŵģƲƮ", 48681), EntityKeyType.FOREIGN, new IAttributeDefinition[] { entityDefinition.GetAttribute(StringDecoder.Decode("šƫƲŧŰ", 21054)) }),
                            new EntityKey(StringDecoder.Decode("¨ğšŧŬŷ", 16982), EntityKeyType.FOREIGN, new IAttributeDefinition[] { entityDefinition.GetAttribute(StringDecoder.Decode("ȴȓțȑȒȊȻȑȈȔșȮȘȓȎȔȉȔȋȔȉȄȢȴș", 637)) }),
                            new EntityKey(StringDecoder.Decode("ĸ¢ŧŲ£", 55125), EntityKeyType.FOREIGN, new IAttributeDefinition[] { entityDefinition.GetAttribute(StringDecoder.Decode("Ũ¨¤żǽŰ", 64344)) }),
                            new EntityKey(StringDecoder.Decode("¸ż²ž°ź³", 20464), EntityKeyType.FOREIGN, new IAttributeDefinition[] { entityDefinition.GetAttribute(StringDecoder.Decode("ǷǼǹǿŶŶǿ", 31204)) }),
                            new EntityKey(StringDecoder.Decode("Ƨŭ£Ź¯ţǽźǾ", 42962), EntityKeyType.FOREIGN, new IAttributeDefinition[] { entityDefinition.GetAttribute(StringDecoder.Decode("ŰŰƯŠƽśž¬", 36009)) }),
                            new EntityKey(StringDecoder.Decode("֤֝֙֏֧֡֠", 61475), EntityKeyType.FOREIGN, new IAttributeDefinition[] { entityDefinition.GetAttribute(StringDecoder.Decode("֛֠֞֞գ֛", 15456)) }),
                            new EntityKey(StringDecoder.Decode("Ƨŭ£Ź¯ţǽŬŸ", 33679), EntityKeyType.FOREIGN, new IAttributeDefinition[] { entityDefinition.GetAttribute(StringDecoder.Decode("ĸ¢ŧŲ£", 6137)) }),
                            new EntityKey(StringDecoder.Decode("ŸŸŪţŹŻŵƭš·Ɛ", 1696), EntityKeyType.FOREIGN, new IAttributeDefinition[] { entityDefinition.GetAttribute(StringDecoder.Decode("ČĨĦġįħąĵ", 24745)) }) });
            // Adds two COMPOSITION relationships, each ZERO_OR_MORE on one side and ZERO_OR_ONE on
            // the other. Both pass entityDefinition itself as the entity argument, along with the
            // same two decoded strings and the same false and true flags. They differ only in
            // their decoded names and in the foreign key they take, ForeignKeys[6] or
            // ForeignKeys[7]. These are positional picks, so they have to be kept in step with the
            // array given to SetKeys. The base entity's Relationships go in last, using the same
            // lookup as the constructor.
            entityDefinition.SetRelationships(new IRelationship[] { new Relationship(this, StringDecoder.Decode("¸ż²ž°ź³", 61475), false, string.Empty, RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entityDefinition, entityDefinition.ForeignKeys[6], Cardinality.ZERO_OR_ONE, StringDecoder.Decode("ǈǟǖǁǬǨǽǝǻǨǧǺǯǬǻǆǹǽǠǦǧǺ", 393), StringDecoder.Decode("žŨŢŰŨƺ", 1541), false, true), new Relationship(this, StringDecoder.Decode("ŸŸŪţŹŻŵƭš·Ɛ", 33679), false, string.Empty, RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entityDefinition, entityDefinition.ForeignKeys[7], Cardinality.ZERO_OR_ONE, StringDecoder.Decode("ǈǟǖǁǬǨǽǝǻǨǧǺǯǬǻǆǹǽǠǦǧǺ", 393), StringDecoder.Decode("žŨŢŰŨƺ", 1541), false, true) }, base.GetEntity(StringDecoder.Decode("ƛƜƞƟƫƣƸƨƚƞƵƭƪƜƸƭƪƪƨƩƫȞˌ˪̰", 34294)).Relationships);
            // Registration runs only after attributes, keys and relationships are all set, so
            // anything that later finds this entity in the model gets the complete definition. The
            // name here repeats the constructor's exact literal and number, 48465. Changing one
            // without the other would register the entity under a name different from its own.
            base.AddEntity(StringDecoder.Decode("ƛƜƞƟƫƣƸƨƚƞƵƭƪƜƸƭƪƪƨƩƫȞˌ˪̰", 48465), entityDefinition);
        }
    }
}
