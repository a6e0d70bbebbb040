/*
 * Builds and caches one select query for each of seven network item entities. Each query reads a
 * fixed list of attributes from its entity and keeps only rows whose AnalysisID equals an integer
 * parameter named "NetworkSeabedID", which the caller supplies when the query runs. Each method
 * keeps its query in its own static field. All seven share the static field cif9kb1n, which holds
 * the model that was passed in most recently when any of them built a query. A cached query is
 * returned only while its own field is set and the model passed in is that same shared model.
 */
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class NetworkSeabedImpl : ModelItemSeabedImpl, IImplNetwork
    {
        #region Query caches
         /// <summary>
         /// Returns the Junction query. It is built on the first call and on any call where the
         /// model differs from cif9kb1n. For example, a call with model A builds the query and
         /// stores A. A second call with A returns the same instance without touching queryFactory.
         /// A later call with model B rebuilds the query and stores B.
         /// </summary>
         private static ISelectQuery GetJunctionQuery(IModel model, IStructuredQueryFactory queryFactory)
 {
     // The model is compared by reference, so two distinct model objects never share a cached
     // query. Because cif9kb1n is shared, a rebuild in any sibling method can change whether this
     // check hits.
     if (fg0d0kp33m_ky4k9sq6 != null && model == cif9kb1n)
         return fg0d0kp33m_ky4k9sq6;
     
     // Every attribute below is looked up by name on this entity, so the strings must match the
     // entity's attribute names exactly.
     IEntityDefinition entity = model.GetEntity("Velroren.Prts.Engineering.Model.Item.Network.Junction");
     // The alias string passed here ties each attribute operand below to this table reference.
     // Each method creates its own table reference, so aliases are never shared across queries.
     ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "md");
     // The selected columns are AbstractNodeID, AnalysisID, Name and the parent link
     // Parent$NetworkSeabedID. Line, Channel and JointHeader use this same list, and the other
     // three methods extend it.
     IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("AbstractNodeID"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("AnalysisID"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("Name"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("Parent$NetworkSeabedID"), table));
     // The WHERE clause is AnalysisID = parameter "NetworkSeabedID". No order specification is
     // passed, so the query sets no row order. Callers must bind that integer parameter before
     // running the query.
     ISelectQuery query = queryFactory.CreateSelectQuery(expression, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("AnalysisID"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "NetworkSeabedID", 0)), (IOrderSpecification[])null);
     // The query is cached only after it has been fully built. If a factory or lookup call throws,
     // the field and cif9kb1n keep their earlier values.
     fg0d0kp33m_ky4k9sq6 = query;
     // Updating the shared model here can make cache checks in the other six methods fail, and
     // they rebuild on their next call.
     cif9kb1n = model;
     return fg0d0kp33m_ky4k9sq6;
 }

/// <summary>
/// Same build-and-cache steps as the Junction query, applied to the Line entity. It uses its own
/// cache field and the shared model field.
/// </summary>
private static ISelectQuery GetLineQuery(IModel model, IStructuredQueryFactory queryFactory)
 {
     if (mgbey1dboi7xenl4whm != null && model == cif9kb1n)
         return mgbey1dboi7xenl4whm;
     
     IEntityDefinition entity = model.GetEntity("Velroren.Prts.Engineering.Model.Item.Network.Line");
     ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "ljop");
     IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("AbstractNodeID"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("AnalysisID"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("Name"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("Parent$NetworkSeabedID"), table));
     ISelectQuery query = queryFactory.CreateSelectQuery(expression, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("AnalysisID"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "NetworkSeabedID", 0)), (IOrderSpecification[])null);
     mgbey1dboi7xenl4whm = query;
     cif9kb1n = model;
     return mgbey1dboi7xenl4whm;
 }

/// <summary>
/// Same steps for the Channel entity. The column list and AnalysisID filter match the Junction
/// query.
/// </summary>
private static ISelectQuery GetChannelQuery(IModel model, IStructuredQueryFactory queryFactory)
 {
     if (gmxmv51pjvxt7todfzq != null && model == cif9kb1n)
         return gmxmv51pjvxt7todfzq;
     
     IEntityDefinition entity = model.GetEntity("Velroren.Prts.Engineering.Model.Item.Network.Channel");
     ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "méčnԕnOğPՒÐ");
     IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("AbstractNodeID"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("AnalysisID"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("Name"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("Parent$NetworkSeabedID"), table));
     ISelectQuery query = queryFactory.CreateSelectQuery(expression, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("AnalysisID"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "NetworkSeabedID", 0)), (IOrderSpecification[])null);
     gmxmv51pjvxt7todfzq = query;
     cif9kb1n = model;
     return gmxmv51pjvxt7todfzq;
 }

/// <summary>
/// Same steps for the JointHeader entity, with the same columns and filter as the Junction query.
/// </summary>
private static ISelectQuery GetJointHeaderQuery(IModel model, IStructuredQueryFactory queryFactory)
 {
     if (g55vnf6qad2f5punxcr != null && model == cif9kb1n)
         return g55vnf6qad2f5punxcr;
     
     IEntityDefinition entity = model.GetEntity("Velroren.Prts.Engineering.Model.Item.Network.JointHeader");
     ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "juăüŎŏğ");
     IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("AbstractNodeID"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("AnalysisID"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("Name"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("Parent$NetworkSeabedID"), table));
     ISelectQuery query = queryFactory.CreateSelectQuery(expression, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("AnalysisID"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "NetworkSeabedID", 0)), (IOrderSpecification[])null);
     g55vnf6qad2f5punxcr = query;
     cif9kb1n = model;
     return g55vnf6qad2f5punxcr;
 }

/// <summary>
/// Same caching steps for the ItemDownEvent entity. Its column list is longer than the Junction
/// list.
/// </summary>
private static ISelectQuery GetItemDownEventQuery(IModel model, IStructuredQueryFactory queryFactory)
 {
     if (r7qve1tt3w6v64nbng4 != null && model == cif9kb1n)
         return r7qve1tt3w6v64nbng4;
     
     IEntityDefinition entity = model.GetEntity("Velroren.Prts.Engineering.Model.Item.Network.ItemDownEvent");
     ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "itdvept");
     // SequenceNumber, Time and Reason are added in front of the shared five-column set, so the
     // columns in each result row are in this order.
     IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("SequenceNumber"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("Time"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("Reason"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("AbstractNodeID"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("AnalysisID"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("Name"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("Parent$NetworkSeabedID"), table));
     ISelectQuery query = queryFactory.CreateSelectQuery(expression, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("AnalysisID"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "NetworkSeabedID", 0)), (IOrderSpecification[])null);
     r7qve1tt3w6v64nbng4 = query;
     cif9kb1n = model;
     return r7qve1tt3w6v64nbng4;
 }

/// <summary>
/// Same caching steps for the Example entity.
/// </summary>
private static ISelectQuery GetExampleQuery(IModel model, IStructuredQueryFactory queryFactory)
 {
     if (f20bmb2u7tyxys0t05o != null && model == cif9kb1n)
         return f20bmb2u7tyxys0t05o;
     
     IEntityDefinition entity = model.GetEntity("Velroren.Prts.Engineering.Model.Item.Network.Example");
     ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "ę˜");
     // Date is inserted between AnalysisID and Name, so Name and the parent link move one position
     // later than in the Junction query.
     IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("AbstractNodeID"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("AnalysisID"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("Date"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("Name"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("Parent$NetworkSeabedID"), table));
     ISelectQuery query = queryFactory.CreateSelectQuery(expression, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("AnalysisID"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "NetworkSeabedID", 0)), (IOrderSpecification[])null);
     f20bmb2u7tyxys0t05o = query;
     cif9kb1n = model;
     return f20bmb2u7tyxys0t05o;
 }

/// <summary>
/// Same caching steps for the Sample entity, which has the widest column list of the seven.
/// </summary>
private static ISelectQuery GetSampleQuery(IModel model, IStructuredQueryFactory queryFactory)
 {
     if (s2dkptg70uv80vt744c != null && model == cif9kb1n)
         return s2dkptg70uv80vt744c;
     
     IEntityDefinition entity = model.GetEntity("Velroren.Prts.Engineering.Model.Item.Network.Sample");
     ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "samf veši");
     // Selects ten attributes, with the six Sample-specific names placed between AnalysisID and
     // Name. Each name must exist on the Sample entity as spelled.
     IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("AbstractNodeID"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("AnalysisID"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("Durëtion"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("Emulsypše"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("FìncŁh Periód"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("GÔRCRatio"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("Time"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("UnknownAttribute"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("Name"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("Parent$NetworkSeabedID"), table));
     ISelectQuery query = queryFactory.CreateSelectQuery(expression, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("AnalysisID"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "NetworkSeabedID", 0)), (IOrderSpecification[])null);
     s2dkptg70uv80vt744c = query;
     cif9kb1n = model;
     // After a build, both this field and cif9kb1n refer to the current query and model, so the
     // next call with the same model returns from the early check.
     return s2dkptg70uv80vt744c;
 }
        #endregion
    }
}
