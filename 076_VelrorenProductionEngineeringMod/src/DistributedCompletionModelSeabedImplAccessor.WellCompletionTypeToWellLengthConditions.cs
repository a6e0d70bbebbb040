using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System.Collections.Generic;
	using System;
	
	using Velroren.Production.Common.Radix;
	using Velroren.Production.Engineering.Model;
	using Velroren.Production.Engineering.Model.StandardDomain;
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

	/// <summary>
	/// <b>DistributedCompletionModelSeabedImplAccessor</b> is the implementation accessor for IImplDistributedCompletionModel mapped to the Seabed data store.
	/// </summary>
	/// <remarks>
	/// <para>
	/// This class is rarely used directly by client code.
	/// Generally, users of the Packaged Assets can perform all of the expected operations through the interfaces defined in IEntityAccessor and IImplAccessor.
	/// Implementations of <see cref="IImplAccessor{T}" /> are designed to mediate between the publicly expected behaviors and the overrides required to map the Entity operations 
	/// to the underlying data store.
	/// </para>
	/// </remarks>
	[System.ComponentModel.Description("<b>DistributedCompletionModelSeabedImplAccessor</b> is the implementation accessor for IImplDistributedCompletionModel mapped to the Seabed data store.")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public partial class DistributedCompletionModelSeabedImplAccessor : ImplAccessor<IImplDistributedCompletionModel>,IAbstractEntityImplAccessor<IImplCompletionModel>,IAbstractEntityImplAccessor<IImplModelItem>
	{
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Creates a <see cref="IConditional">conditional</see> using the well completion type (and its corresponding operator) and bindings given.
            /// </summary>
            /// <param name="criteria"></param>
            /// <param name="parameterBindings"></param>
            /// <returns></returns>
            protected IConditional GetWellCompletionType(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                var table = GetSimpleTableReference("DistributedCompletionModelAttributesView", Model.GetEntity("DistributedCompletionEntityView"));
                if ((criteria.WellCompletionType.Operator == PredicateOperator.IS_NULL) || (criteria.WellCompletionType.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("WellCompletionType"), table), criteria.WellCompletionType.Operator);
                    return condition;
                }

                if ((criteria.WellCompletionType.Operator != PredicateOperator.BETWEEN) && (criteria.WellCompletionType.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("WellCompletionType"), table),
                        criteria.WellCompletionType.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "WellCompletionType"));

                    if (criteria.WellCompletionType.SetConstraintValues != null)
                    {
                        var wellCompletionType = new string[criteria.WellCompletionType.SetConstraintValues.Count];
                        var valueList = (List<PointCompletionType>)(object)criteria.WellCompletionType.SetConstraintValues;
                        for (var i = 0; i < criteria.WellCompletionType.SetConstraintValues.Count; i++)
                        {
                            wellCompletionType[i] = DistributedCompletionModelSeabedImpl.ConvertToString(valueList[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(wellCompletionType)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(DistributedCompletionModelSeabedImpl.ConvertToString(criteria.WellCompletionType.SingletonConstraintValue))));

                    }
                    return condition;

                }
				return condition;
            }
            
            /// <summary>
            /// Creates a <see cref="IConditional">conditional</see> using the well length (and its corresponding operator) and bindings given.
            /// </summary>
            /// <param name="criteria"></param>
            /// <param name="parameterBindings"></param>
            /// <returns></returns>
            protected IConditional GetWellLength(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                var table = GetSimpleTableReference("DistributedCompletionModelAttributesView", Model.GetEntity("DistributedCompletionEntityView"));
                if ((criteria.WellLength.Operator == PredicateOperator.IS_NULL) || (criteria.WellLength.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("WellLength"), table), criteria.WellLength.Operator);
                    return condition;
                }

                if ((criteria.WellLength.Operator != PredicateOperator.BETWEEN) && (criteria.WellLength.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("WellLength"), table),
                        criteria.WellLength.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "WellLength"));

                    if (criteria.WellLength.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.WellLength.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WellLength.SingletonConstraintValue)));

                    }
                    return condition;

                }
				return condition;
            }

            /// <summary>
            /// Returns a list of <see cref="IOperand">IOperand</see> that represents the Primary Key attributes for the given entity type, i.e. TableKeyColumn, SecondaryKeyColumn, ...
            /// </summary>
            /// <returns></returns>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
				var distributedCompletionEntityViewDefinition = Model.GetEntity("DistributedCompletionEntityView");
				var EntityKeyAttribute = StarfishQueryFactory.CreateAttributeOperand(
					distributedCompletionEntityViewDefinition.GetAttribute("Id"), GetSimpleTableReference("DistributedCompletionModelAttributesView", distributedCompletionEntityViewDefinition));
            	return new IOperand[]
            	{
            		EntityKeyAttribute
            	};
            }
        }
    }
}
