/*
 * Builds and caches seven parameterised select queries. Each query reads a fixed set of attributes
 * from one model entity and keeps only the rows where one attribute equals an integer parameter.
 * Every builder takes the same steps: it resolves the entity from the model, creates a table
 * reference for it, wraps the chosen attributes as operands of an attribute expression, and then
 * asks the structured query factory for a select query with an equality predicate and no ordering.
 * Each builder keeps its own result in a static field. A single static field, dh4sp856, holds the
 * model that any builder most recently used. A builder reuses its stored query only when that
 * query exists and the passed model matches dh4sp856; otherwise it rebuilds and overwrites both
 * its query field and dh4sp856.
 */
using JetBrains.Annotations;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class WellStringSeabedImpl
        :
        NamedItemSeabedImpl
        ,
        IImplWellString
    {
        #region Queries

        /// <summary>
        /// Returns a select query of nine attributes from one entity, filtered on a tenth attribute
        /// equal to integer parameter 0, and builds it only when the cache check below fails.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery BuildSelectQuery1(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
        {
            // Both conditions must hold to reuse the stored query. For example, two calls in a row
            // with the same model A: the first finds the field null, builds the query and records
            // A, and the second finds the field set and model equal to A, so it returns the same
            // instance without calling the factory.
            if (n75mdarvdezewt_xzpu != null && model == dh4sp856)
                return n75mdarvdezewt_xzpu;
            // The entity is looked up on the passed model by the name that dh17u8.mf5ztghr returns
            // for this literal and number. The attributes fetched below all come from this entity
            // definition.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("«¬®x°«¯{°ª\u0081³°©£¬®ª«ª±³²±«¬", 51476));
            // This one table reference is passed to every attribute operand and to the predicate
            // operand, so the projection and the filter all refer to the same table.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 31170));
            // The operand array holds nine attribute operands, and its order is the order in which
            // they are handed to the attribute expression. Adding, removing or moving an entry
            // changes the shape of the query that every caller of this builder receives. The two
            // leading false arguments are passed through unchanged.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] { queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("¹ª´µ¢²ª¤³", 62979)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("·¨²¬£§ª£¬´¡³¹¦¨¤­", 31584)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("¶§³§¥ª¯¬¡³µ¢ª¶¤³®¯¨£", 27685)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("§¦³«´¤·¨®ª¯¬¡³µ¢ª¶¤³®¯¨£", 42854)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("¶¤·¨²ª¯¬¡³µ¢ª¶¤³®¯¨£", 35141)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("¸°ª¨²¤¦¡¢¬¤®¦ª·ª´¨¯®¯±°", 37516)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("¼ª¦´¤«´«¡·§ª´±°", 44729)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("¿¤±´±ª§¬³", 3726)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("¾¡³±®·", 1541)), table) });
            // The condition compares one attribute with EQUAL_TO against a parameter operand at
            // index 0 of type INTEGER, so the finished query expects exactly one integer value.
            // The null order specification requests no ordering. The casts only present the
            // arguments as the interface types that CreateSelectQuery and CreateBinaryPredicate
            // take. The query is stored in the static field before it is returned.
            n75mdarvdezewt_xzpu = queryFactory.CreateSelectQuery(attributes, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ITableReference)table, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional)queryFactory.CreateBinaryPredicate((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("¯­­®¯¦¬²­¶­·²©¬®¯¬³", 3726)), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("®«¨­®¤ª¬°ª±²®¡ª²ª³ª®µª²ª³", 40227), 0)), (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOrderSpecification[])null);
            // The model is recorded only after the query has been stored. If the factory throws
            // partway through, neither field changes and the earlier cached query and model stay
            // as they were.
            dh4sp856 = model;
            return n75mdarvdezewt_xzpu;
        }
        /// <summary>
        /// Returns a select query of four attributes from a second entity, filtered on a further
        /// attribute equal to integer parameter 0. The caching and construction steps are the same
        /// as in BuildSelectQuery1.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery BuildSelectQuery2(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
        {
            // dh4sp856 is written by all seven builders, not just this one. This comparison is
            // therefore against the model passed to whichever builder ran most recently, and
            // m3x8zhdtri9votbrxkb itself records nothing about the model it was built from.
            if (m3x8zhdtri9votbrxkb != null && model == dh4sp856)
                return m3x8zhdtri9votbrxkb;
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("¿ª©³±»¤ªª±¬®®©«¨ª¯«©±¢®«­©ª­³ª¬³±ª¤¢", 65224));
            // Unlike the first builder, this one gives CreateSimpleTableReference a non-empty
            // literal as the second argument.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, JetBrains.Annotations.dh17u8.mf5ztghr("ȮȹȰȼȟȀțȽȊȟȀȝțɞ", 623));
            // The operand list contains four attribute operands, all bound to the table reference
            // created above.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] { queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("¡¯±§¤±·§¬®ª·§¤*·¡­¨©§ª °¥­", 42854)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("¿ª±¦ª¡¬°ª·¨¸§¤*·¡­¨©§ª °¥­", 35141)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("¨¸ª§­¤¿¤®¦³·¬¨ ¢·¤­", 3726)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("«ª¥ª§­«­", 1541)), table) });
            // The predicate has the same form as in BuildSelectQuery1: one attribute EQUAL_TO an
            // integer parameter operand at index 0, with a name taken from dh17u8.mf5ztghr and a
            // trailing 0.
            m3x8zhdtri9votbrxkb = queryFactory.CreateSelectQuery(attributes, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ITableReference)table, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional)queryFactory.CreateBinaryPredicate((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("Ī¿ļ¾Ł¼¿ýŬÿšÿĮ", 3726)), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("ĸķļĶļħŰ°ŧĹļħŰ°ŧŨĽŰłĶĹ", 40227), 0)), (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOrderSpecification[])null);
            // After this assignment, another builder called with the same model can satisfy its
            // own cache check, provided its query field is already non-null.
            dh4sp856 = model;
            return m3x8zhdtri9votbrxkb;
        }
        /// <summary>
        /// Returns a select query of four attributes from a third entity, filtered on one attribute
        /// equal to integer parameter 0. It has its own cache field, wtl40kj_wfuao1sj7xa, and
        /// shares the model record with the other builders.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery BuildSelectQuery3(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
        {
            // On a first call the field is null, so the query is built whatever the model; after
            // that, the result depends on the model matching dh4sp856.
            if (wtl40kj_wfuao1sj7xa != null && model == dh4sp856)
                return wtl40kj_wfuao1sj7xa;
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("ł¨§°®¾Ļ¤¨§°®¾ļ¡¯³", 59063));
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, JetBrains.Annotations.dh17u8.mf5ztghr("łªª±§¦¯«", 44769));
            // As in every builder here, the projected attributes and the filter attribute are each
            // resolved once through entity.GetAttribute and then wrapped as operands of the same
            // table.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] { queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("¯«±§»°¬ª¨¯", 42854)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("¯ª´¨¼¯«¡¯", 35141)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("®¯¡«¯©´½¨¿·£¬¯¦³·", 3726)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("­¤¶¤³¦¯«", 1541)), table) });
            // The query stored here replaces any earlier value of wtl40kj_wfuao1sj7xa, so a query
            // built for an earlier model is no longer reachable through this field.
            wtl40kj_wfuao1sj7xa = queryFactory.CreateSelectQuery(attributes, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ITableReference)table, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional)queryFactory.CreateBinaryPredicate((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("ļ±ĸļĨŷĮ°ŤĨŷĮ°šłĵĤĨŷįĹĨŵį", 3726)), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("šľľŲĹĵĢģ±ĮĪĿ±Įĸ±ĥ²ĮĪĿįĿŲĴĮĪĿ", 40227), 0)), (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOrderSpecification[])null);
            dh4sp856 = model;
            return wtl40kj_wfuao1sj7xa;
        }
        /// <summary>
        /// Returns a select query of four attributes from a fourth entity, filtered on one
        /// attribute equal to integer parameter 0. The cache check and construction sequence match
        /// the other builders.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery BuildSelectQuery4(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
        {
            // Example: if this builder ran with model A, then BuildSelectQuery3 ran with model B,
            // and this builder is called again with A, the comparison with dh4sp856 fails and the
            // query is rebuilt for A.
            if (s8fc3lza_2thj7tyyg_ != null && model == dh4sp856)
                return s8fc3lza_2thj7tyyg_;
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("ē¤§®¬Ŗ ¤§®¬Ŗ °¢¶¢±", 52243));
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, JetBrains.Annotations.dh17u8.mf5ztghr("đ¢¤«°«¡š¦¢¤«°«¡š¤¨¡£¨", 39258));
            // The four operands are listed in the same order that their attributes are requested
            // from the entity.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] { queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("ģ·µ«°²¤¨*·¡­¨©§ª °¥­", 42854)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("Ēł, ,ĉ), ĉ, '->-ĉ3->*ĉ5+!", 35141)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("Ĉ1 .ĉ33/ċ0", 3726)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("Ċ++ĉĈ", 1541)), table) });
            // There is a single parameter, at index 0, so one integer value supplies the whole
            // filter. The null cast to IOrderSpecification[] leaves the result without a requested
            // order.
            s8fc3lza_2thj7tyyg_ = queryFactory.CreateSelectQuery(attributes, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ITableReference)table, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional)queryFactory.CreateBinaryPredicate((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("1 +,1'(óė/'(", 3726)), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("42/,5!:+ċė!°:/42#* ", 40227), 0)), (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOrderSpecification[])null);
            // The shared model record is updated last, matching the step order in the other
            // builders.
            dh4sp856 = model;
            return s8fc3lza_2thj7tyyg_;
        }
        /// <summary>
        /// Returns a select query of four attributes from a fifth entity, filtered on one attribute
        /// equal to integer parameter 0, and caches the result in zh88mz7qq45eyu67pb3.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery BuildSelectQuery5(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
        {
            // The check costs a null test and one comparison. Only when it fails are the entity,
            // the attributes and the factory touched again.
            if (zh88mz7qq45eyu67pb3 != null && model == dh4sp856)
                return zh88mz7qq45eyu67pb3;
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("Ě=Ā2*=Į2* >ļ&/*## ģ=7(?(/(*", 9204));
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, JetBrains.Annotations.dh17u8.mf5ztghr("ļ%#50*=/#ȯ)3.:2ć", 25029));
            // Each attribute lookup goes through entity.GetAttribute with its own literal, and the
            // result is wrapped immediately, so the array holds operands rather than attribute
            // definitions.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] { queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("É5#Ç0 åģ+ -#.Ė", 42854)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("ģĒðÖā +Ŗ,-#.Ė", 35141)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("Ļ+.+#,Ĉ6 +!.)#", 3726)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("!*7#*0/ . +ﬀ0", 1541)), table) });
            // The equality predicate is the only condition, so the query selects every row of the
            // entity whose filter attribute equals the supplied integer.
            zh88mz7qq45eyu67pb3 = queryFactory.CreateSelectQuery(attributes, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ITableReference)table, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional)queryFactory.CreateBinaryPredicate((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr(")Êɞ ʠʡʡʡʡʡʡʡʠʡʰ¸", 3726)), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("̻˥˺˷ˤˊ˔ų̗˅ˊ˔ų̬ˇʨ˅̟˖ˊ˺ˋ˦˼ʤ", 40227), 0)), (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOrderSpecification[])null);
            dh4sp856 = model;
            return zh88mz7qq45eyu67pb3;
        }
        /// <summary>
        /// Returns a select query of four attributes from a sixth entity, filtered on one attribute
        /// equal to integer parameter 0. It uses the same caching rule as the other builders.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery BuildSelectQuery6(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
        {
            // A model change seen by any builder invalidates this cache too, because the
            // comparison uses the shared dh4sp856 rather than a model stored alongside
            // lvl5p0oiuxs13c5jgyz.
            if (lvl5p0oiuxs13c5jgyz != null && model == dh4sp856)
                return lvl5p0oiuxs13c5jgyz;
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("ģŬÐîďÙÖðą¯àÒðîŗàÖďÔ", 57262));
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, JetBrains.Annotations.dh17u8.mf5ztghr("įŬàÒðîŗàÖ", 7165));
            // The projection again has four attribute operands on the single table reference
            // created just above.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] { queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("ŧŐÜîÐßÒðîŗ°ÛÑì ×ÔÙÝè", 42854)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("ŧÜïÛÕðĉî×ÒðîŗÖÑí¢ÛÑì ×ÔÙÝè", 35141)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("¦Õ¥íČÛÑìÑÕ§ÐÒ¨ÑïÔç·ÒÑñÜå¼ïŦíÔ·ÛÕݦ×·ÖÒðîÖú", 3726)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("ĊĒĄĒÏäξåýŨ", 1541)), table) });
            // The parameter operand keeps index 0 and type INTEGER, like every other builder. Only
            // its name literal and the filtered attribute differ from the queries above.
            lvl5p0oiuxs13c5jgyz = queryFactory.CreateSelectQuery(attributes, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ITableReference)table, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional)queryFactory.CreateBinaryPredicate((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("ŧÜïÛÕð", 3726)), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("æÙÝÖÙøð¨áÛòàØÒ×ÔÙÝèòùæ¯¾ÑðÑ××ÐÒó×ÑáÔ", 40227), 0)), (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOrderSpecification[])null);
            dh4sp856 = model;
            return lvl5p0oiuxs13c5jgyz;
        }
        /// <summary>
        /// Returns a select query of seven attributes from a seventh entity, filtered on one
        /// attribute equal to integer parameter 0. It is built with the same sequence as the other
        /// six.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery BuildSelectQuery7(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
        {
            // The same two-part check as above: the stored query must exist and the model must
            // match the shared record before the cached instance is returned.
            if (isw6rhhirhh_vz0_yzh != null && model == dh4sp856)
                return isw6rhhirhh_vz0_yzh;
            // Apart from the different literal and number, the entity lookup works exactly as in
            // the other builders.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("«Ü¬«¯ ±Úı¬«¯ ±ı",
                62549));
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, JetBrains.Annotations.dh17u8.mf5ztghr("«Ü°®¯¬©¬®¯",
                43408));
            // The attribute expression receives seven operands, each created from the entity's
            // attribute and the same table reference.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false,
                new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {
                queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("ªĩ±Ļ\u00ad²²ĮĮĨ³Ym´«ı¬´",
                62979)
                ),
                    table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("ªŨ²´¬ħ­®ĔkďoĖJľnǔǗƔĦFč",
                31584)
                ),
                    table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("µě§¦«­¤¨ĔkďĖOÎņɒǔǕ²ھ",
                27685)
                ),
                    table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("ª§¦³«´¤·¨®ª¯¬¡³µ¢ª¶¤³®¯¨£",
                42854)
                ),
                    table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("¶¤·¨²ª¯¬¡³µ¢ª¶¤³®¯¨£", 35141)
                ), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("«³ ´ąŠ ´ąŠ´»³¯«¬±´ª­ ±ĩ­ ¬",
                3726))
                , table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("ªŮ°«¯°¡´½¬³Ũ²ħłı´ô«´¬ıŧšŨź",
                1541)), table) });
            // The select query combines the seven-attribute expression, the single table, the
            // equality predicate on parameter 0 and no ordering. It is stored in
            // isw6rhhirhh_vz0_yzh before the model is recorded.
            isw6rhhirhh_vz0_yzh = queryFactory.CreateSelectQuery(attributes, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ITableReference)table,
                (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional)
                queryFactory.CreateBinaryPredicate(
                    (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)
                    queryFactory.CreateAttributeOperand(
                        entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("ëͪīϬĮϬĮЬīϬĮͭͤͨŝљͭͤͨőљʡʦʤ", 3726)), table),
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO,
                    (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)
                    queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
                        JetBrains.Annotations.dh17u8.mf5ztghr("ʥŬžťȗǔǯĨʶȔǔǯĨʶƕŬžťȗǔǯ", 40227), 0)), (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOrderSpecification[])null);
            // Recording the model here makes a following call to this builder with the same model
            // return the stored query, unless another builder changes dh4sp856 in between.
            dh4sp856 = model;
            return isw6rhhirhh_vz0_yzh;
        }
        #endregion
    }
}
