/*
 * Builds and caches six select queries for a WellHead, each reading a different set of attributes
 * from a different model entity and filtered by one integer itemNumber. Each method keeps its
 * query in its own static field. It rebuilds that query when the field is null or the model passed
 * in is not the one held in r6ps5j1b. The methods share r6ps5j1b and all write to it, so the model
 * check compares against whichever model any of them last built for. Later calls with that same
 * model return the same query object.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.IO.Compression;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class WellHeadSeabedImpl : EquipmentSeabedImpl, IImplWellHead
	{
		#region Queries
		/// <summary>
		/// Returns a query that selects only itemNumber, which in practice tests whether a row with
		/// the given number exists in this entity.
		/// </summary>
		private static ISelectQuery getInfoForImpl(IModel model, IStructuredQueryFactory qf)
		{
			// Rebuilds when nothing is cached yet or the model differs from r6ps5j1b. r6ps5j1b is
			// shared with the five sibling methods, so calling a sibling with another model also
			// makes this test true on the next call here.
			if (cxde846tu0d20curv7r == null || model != r6ps5j1b)
			{
				// The entity is looked up by a fixed id string. A different id is used in each
				// method, so each query reads its own entity.
				var entityRef_ = model.GetEntity("1Mil0EEsVUK6njm1dXA4AA");

				// All later attribute operands and the predicate refer to this one table
				// reference. The query therefore reads from a single table, with no joins.
				var tableRef_0_0 = qf.CreateSimpleTableReference(entityRef_, "WellHead");

				// The selected columns, in this order, give the column order of the query result.
				var attrExpr_0 = qf.CreateAttributeExpression(false, false, new IOperand[] {
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("itemNumber"), tableRef_0_0),
			
				});

				// Filter: itemNumber equals parameter 0, typed INTEGER and named itemNumber. For
				// example, binding 42 restricts the result to rows whose itemNumber is 42.
				cxde846tu0d20curv7r = qf.CreateSelectQuery(attrExpr_0, tableRef_0_0, qf.CreateBinaryPredicate(qf.CreateAttributeOperand(entityRef_.GetAttribute("itemNumber"), tableRef_0_0), PredicateOperator.EQUAL_TO, qf.CreateParameterOperand(0, QueryDataTypes.INTEGER, "itemNumber", 0)), null);
				// The model is recorded only after the query is stored, so a failure while
				// building leaves the previous model in place and the next call tries again.
				r6ps5j1b = model;
			}
			// Either the query just built or the cached one from an earlier call with the same
			// model.
			return cxde846tu0d20curv7r;
		}
		/// <summary>
		/// Returns a query over a second entity that selects record metadata such as age, creation
		/// and edit dates, description, layer, line style and linked files or ids.
		/// </summary>
		private static ISelectQuery getInfoIdForImpl(IModel model, IStructuredQueryFactory qf)
		{
			if (s8a7ybkamhpx5eqtujq == null || model != r6ps5j1b)
			{
				// The entity id differs from the one in getInfoForImpl, while the table label
				// "WellHead" is the same.
				var entityRef_ = model.GetEntity("UIftHcSGqEmQzR4jA8FpVw");

				var tableRef_1_0 = qf.CreateSimpleTableReference(entityRef_, "WellHead");

				// itemNumber comes last in the column list, as it does in every query built here.
				var attrExpr_0 = qf.CreateAttributeExpression(false, false, new IOperand[] {
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("age"), tableRef_1_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("creationDate"), tableRef_1_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("description"), tableRef_1_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("lastEditDate"), tableRef_1_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("layer"), tableRef_1_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("lineStyle"), tableRef_1_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("linkedFiles"), tableRef_1_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("linkIds"), tableRef_1_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("itemNumber"), tableRef_1_0),
				
			
				});

				// Uses the same single-integer itemNumber filter as the other five queries, so a
				// caller binds the same value to each.
				s8a7ybkamhpx5eqtujq = qf.CreateSelectQuery(attrExpr_0, tableRef_1_0, qf.CreateBinaryPredicate(qf.CreateAttributeOperand(entityRef_.GetAttribute("itemNumber"), tableRef_1_0), PredicateOperator.EQUAL_TO, qf.CreateParameterOperand(0, QueryDataTypes.INTEGER, "itemNumber", 0)), null);
				r6ps5j1b = model;
			}
			return s8a7ybkamhpx5eqtujq;
		}
		/// <summary>
		/// Returns a query that selects display and inheritance flags, label offsets and attribute1
		/// through attribute5 from a third entity.
		/// </summary>
		private static ISelectQuery getInfoItemForImpl(IModel model, IStructuredQueryFactory qf)
		{
			if (udifsclflq3w6ohnial == null || model != r6ps5j1b)
			{
				var entityRef_ = model.GetEntity("Qo8gb_MYOkq8t8W7QeaLgw");

				var tableRef_2_0 = qf.CreateSimpleTableReference(entityRef_, "WellHead");

				// The five inherit flags and the two label offsets are read together with the
				// generic attribute slots in one row.
				var attrExpr_0 = qf.CreateAttributeExpression(false, false, new IOperand[] {
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("displayed"), tableRef_2_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("inheritColor"), tableRef_2_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("inheritLineStyle"), tableRef_2_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("inheritLineWidth"), tableRef_2_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("inheritProperties"), tableRef_2_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("inheritSymbol"), tableRef_2_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("labelOffsetX"), tableRef_2_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("labelOffsetY"), tableRef_2_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("attribute1"), tableRef_2_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("attribute2"), tableRef_2_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("attribute3"), tableRef_2_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("attribute4"), tableRef_2_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("attribute5"), tableRef_2_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("itemNumber"), tableRef_2_0),
				
			
				});

				udifsclflq3w6ohnial = qf.CreateSelectQuery(attrExpr_0, tableRef_2_0, qf.CreateBinaryPredicate(qf.CreateAttributeOperand(entityRef_.GetAttribute("itemNumber"), tableRef_2_0), PredicateOperator.EQUAL_TO, qf.CreateParameterOperand(0, QueryDataTypes.INTEGER, "itemNumber", 0)), null);
				r6ps5j1b = model;
			}
			return udifsclflq3w6ohnial;
		}
		/// <summary>
		/// Returns a query that selects name, attribute6 and geometry and styling columns from a
		/// fourth entity.
		/// </summary>
		private static ISelectQuery getInfoNamedItemForImpl(IModel model, IStructuredQueryFactory qf)
		{
			if (o57xpshh2guvi42t9hv == null || model != r6ps5j1b)
			{
				var entityRef_ = model.GetEntity("e0ZR3Y4eJkW4UdfOZbVSTg");

				var tableRef_3_0 = qf.CreateSimpleTableReference(entityRef_, "WellHead");

				// This column list matches getInfoEquipmentForImpl's, plus the attribute6 and name
				// columns.
				var attrExpr_0 = qf.CreateAttributeExpression(false, false, new IOperand[] {
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("attribute6"), tableRef_3_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("displayed"), tableRef_3_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("geomProps"), tableRef_3_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("geomShape"), tableRef_3_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("labelDisplayed"), tableRef_3_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("lineStyle"), tableRef_3_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("lineWidth"), tableRef_3_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("name"), tableRef_3_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("passOffRules"), tableRef_3_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("symbol"), tableRef_3_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("visible"), tableRef_3_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("itemNumber"), tableRef_3_0),
				
			
				});

				o57xpshh2guvi42t9hv = qf.CreateSelectQuery(attrExpr_0, tableRef_3_0, qf.CreateBinaryPredicate(qf.CreateAttributeOperand(entityRef_.GetAttribute("itemNumber"), tableRef_3_0), PredicateOperator.EQUAL_TO, qf.CreateParameterOperand(0, QueryDataTypes.INTEGER, "itemNumber", 0)), null);
				r6ps5j1b = model;
			}
			return o57xpshh2guvi42t9hv;
		}
		/// <summary>
		/// Returns a query that selects geometry, label, line, symbol, visibility and pass-off
		/// columns from a fifth entity.
		/// </summary>
		private static ISelectQuery getInfoEquipmentForImpl(IModel model, IStructuredQueryFactory qf)
		{
			if (bvd96rudxl_0yfmlvrr == null || model != r6ps5j1b)
			{
				var entityRef_ = model.GetEntity("QtslRn4obECNE27yxOWQVQ");

				var tableRef_4_0 = qf.CreateSimpleTableReference(entityRef_, "WellHead");

				// This column list is identical to the one in getInfoSeabedForImpl. Only the
				// entity id makes the two queries differ.
				var attrExpr_0 = qf.CreateAttributeExpression(false, false, new IOperand[] {
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("displayed"), tableRef_4_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("geomProps"), tableRef_4_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("geomShape"), tableRef_4_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("labelDisplayed"), tableRef_4_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("lineStyle"), tableRef_4_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("lineWidth"), tableRef_4_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("passOffRules"), tableRef_4_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("symbol"), tableRef_4_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("visible"), tableRef_4_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("itemNumber"), tableRef_4_0),
				
			
				});

				bvd96rudxl_0yfmlvrr = qf.CreateSelectQuery(attrExpr_0, tableRef_4_0, qf.CreateBinaryPredicate(qf.CreateAttributeOperand(entityRef_.GetAttribute("itemNumber"), tableRef_4_0), PredicateOperator.EQUAL_TO, qf.CreateParameterOperand(0, QueryDataTypes.INTEGER, "itemNumber", 0)), null);
				r6ps5j1b = model;
			}
			return bvd96rudxl_0yfmlvrr;
		}
		/// <summary>
		/// Returns the same column set as getInfoEquipmentForImpl, but read from a sixth entity.
		/// </summary>
		private static ISelectQuery getInfoSeabedForImpl(IModel model, IStructuredQueryFactory qf)
		{
			if (h8jrh5xsoclc21zzsze == null || model != r6ps5j1b)
			{
				var entityRef_ = model.GetEntity("umW9B6XOskKvmpB2mnGgAA");

				var tableRef_5_0 = qf.CreateSimpleTableReference(entityRef_, "WellHead");

				// Each operand is bound to tableRef_5_0, which is local to this method, so the
				// tables of the other methods do not leak in.
				var attrExpr_0 = qf.CreateAttributeExpression(false, false, new IOperand[] {
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("displayed"), tableRef_5_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("geomProps"), tableRef_5_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("geomShape"), tableRef_5_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("labelDisplayed"), tableRef_5_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("lineStyle"), tableRef_5_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("lineWidth"), tableRef_5_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("passOffRules"), tableRef_5_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("symbol"), tableRef_5_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("visible"), tableRef_5_0),
				
					qf.CreateAttributeOperand(entityRef_.GetAttribute("itemNumber"), tableRef_5_0),
				
			
				});

				// Stored in this method's own cache field. Setting r6ps5j1b on the next line then
				// marks the model as current for all six methods.
				h8jrh5xsoclc21zzsze = qf.CreateSelectQuery(attrExpr_0, tableRef_5_0, qf.CreateBinaryPredicate(qf.CreateAttributeOperand(entityRef_.GetAttribute("itemNumber"), tableRef_5_0), PredicateOperator.EQUAL_TO, qf.CreateParameterOperand(0, QueryDataTypes.INTEGER, "itemNumber", 0)), null);
				r6ps5j1b = model;
			}
			// The same instance is returned to every caller until a different model forces a
			// rebuild.
			return h8jrh5xsoclc21zzsze;
		}
		#endregion Queries
	}
}
