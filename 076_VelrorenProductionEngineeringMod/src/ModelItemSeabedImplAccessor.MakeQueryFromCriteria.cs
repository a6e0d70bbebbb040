/*
 * Turns a model-item query criteria object into filter conditions and sort orders over one
 * structure table. MakeQueryFromCriteria checks five fields in turn: Id, InsertUser, InsertDate,
 * UpdateUser and UpdateDate. For each field that is set, it adds a condition when an operator is
 * given, then adds ordering on the matching column. Conditions go into the caller's list,
 * parameter values into parameterBindings, and orderings through the processor's own
 * AddOrderingIfNotNone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class ModelItemSeabedImplAccessor : ImplAccessor<IImplModelItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
#region QueryProcessor

		internal partial class QueryProcessor : AbstractQueryProcessor
		{
			/// <summary>
			/// Both lists are filled in place, so the caller must pass lists that accept additions;
			/// a field left null in the criteria adds neither a condition nor an ordering.
			/// </summary>
			public override Boolean MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory factory = new StructuredQueryFactory();
				// The cast throws InvalidCastException when xcriteria is another criteria type,
				// and a null xcriteria fails with NullReferenceException at the first field access
				// below.
				var criteria = (ModelItemAccessor.QueryCriteria)xcriteria;
				Boolean xret = true;
			    if (criteria.Id != null)
			    {
			        // A field with no operator still takes part in sorting: only the filter step
			        // is skipped, and the ordering step after it runs regardless.
			        if (criteria.Id.Operator != null)
			        {
			            AddIfNonNull(conditions, this.GetId(criteria, parameterBindings));
			        }

			        // Every field resolves the same table name against the same model entity, so
			        // all conditions and orderings here refer to one table.
			        var tableReference = this.GetSimpleTableReference("Tbl_Master_Structure", this.Model.GetEntity("Lynx_D1_Master_JustinJing_Structure"));
			        // The field's Ordering and OrderRank are passed on unchanged; whether a sort
			        // is actually added is decided inside AddOrderingIfNotNone.
			        this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Col_Master_Structure_Id"), tableReference), criteria.Id.Ordering, criteria.Id.OrderRank);
			    }
			    if (criteria.InsertUser != null)
			    {
			        if (criteria.InsertUser.Operator != null)
			        {
			            AddIfNonNull(conditions, this.GetInsertUser(criteria, parameterBindings));
			        }

			        var tableReference = this.GetSimpleTableReference("Tbl_Master_Structure", this.Model.GetEntity("Lynx_D1_Master_JustinJing_Structure"));
			        this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Col_Master_Structure_InsertUser"), tableReference), criteria.InsertUser.Ordering, criteria.InsertUser.OrderRank);
			    }
			    if (criteria.InsertDate != null)
			    {
			        if (criteria.InsertDate.Operator != null)
			        {
			            AddIfNonNull(conditions, this.GetInsertDate(criteria, parameterBindings));
			        }

			        var tableReference = this.GetSimpleTableReference("Tbl_Master_Structure", this.Model.GetEntity("Lynx_D1_Master_JustinJing_Structure"));
			        this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Col_Master_Structure_InsertDate"), tableReference), criteria.InsertDate.Ordering, criteria.InsertDate.OrderRank);
			    }
			    if (criteria.UpdateUser != null)
			    {
			        if (criteria.UpdateUser.Operator != null)
			        {
			            AddIfNonNull(conditions, this.GetUpdateUser(criteria, parameterBindings));
			        }

			        var tableReference = this.GetSimpleTableReference("Tbl_Master_Structure", this.Model.GetEntity("Lynx_D1_Master_JustinJing_Structure"));
			        this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Col_Master_Structure_UpdateUser"), tableReference), criteria.UpdateUser.Ordering, criteria.UpdateUser.OrderRank);
			    }
			    if (criteria.UpdateDate != null)
			    {
			        if (criteria.UpdateDate.Operator != null)
			        {
			            AddIfNonNull(conditions, this.GetUpdateDate(criteria, parameterBindings));
			        }

			        var tableReference = this.GetSimpleTableReference("Tbl_Master_Structure", this.Model.GetEntity("Lynx_D1_Master_JustinJing_Structure"));
			        this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Col_Master_Structure_UpdateDate"), tableReference), criteria.UpdateDate.Ordering, criteria.UpdateDate.OrderRank);
			    }
				// Every path returns true, since nothing in the method sets xret to false.
				return xret;
			}
		}
#endregion
	}
}
