using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class GLDesignOperationSeabedImplAccessor
    {
        internal partial class QueryProcessor
        {
            protected IConditional GetMaxInjectonTVD(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var constraint = criteria.MaxInjectonTVD;
                return GetKeyCondition(constraint.Operator, a.aLVD_, QueryDataTypes.DOUBLE, constraint.SetConstraintValues != null ? StarfishQueryFactory.CreateDataValue(constraint.SetConstraintValues.ToArray()) : StarfishQueryFactory.CreateDataValue(constraint.SingletonConstraintValue), parameterBindings);
            }

            protected IConditional GetMinValveInjectionDP(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var constraint = criteria.MinValveInjectionDP;
                return GetKeyCondition(constraint.Operator, a.aVDP_, QueryDataTypes.DOUBLE, constraint.SetConstraintValues != null ? StarfishQueryFactory.CreateDataValue(constraint.SetConstraintValues.ToArray()) : StarfishQueryFactory.CreateDataValue(constraint.SingletonConstraintValue), parameterBindings);
            }

            protected IConditional GetMinUnloadingLiqRate(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var constraint = criteria.MinUnloadingLiqRate;
                return GetKeyCondition(constraint.Operator, a.aMINLQ_, QueryDataTypes.DOUBLE, constraint.SetConstraintValues != null ? StarfishQueryFactory.CreateDataValue(constraint.SetConstraintValues.ToArray()) : StarfishQueryFactory.CreateDataValue(constraint.SingletonConstraintValue), parameterBindings);
            }

            protected IConditional GetMinSurfaceClosePD(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var constraint = criteria.MinSurfaceClosePD;
                return GetKeyCondition(constraint.Operator, a.aHTP78_, QueryDataTypes.DOUBLE, constraint.SetConstraintValues != null ? StarfishQueryFactory.CreateDataValue(constraint.SetConstraintValues.ToArray()) : StarfishQueryFactory.CreateDataValue(constraint.SingletonConstraintValue), parameterBindings);
            }

            protected IConditional GetManufacturer(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var constraint = criteria.Manufacturer;
                return GetKeyCondition(constraint.Operator, a.aMNFCOD_, QueryDataTypes.NVARCHAR, constraint.SetConstraintValues != null ? StarfishQueryFactory.CreateDataValue(constraint.SetConstraintValues.ToArray()) : StarfishQueryFactory.CreateDataValue(constraint.SingletonConstraintValue), parameterBindings);
            }

            protected IConditional GetMinPortDiamaeter(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var constraint = criteria.MinPortDiamaeter;
                return GetKeyCondition(constraint.Operator, a.aMINPTD_, QueryDataTypes.DOUBLE, constraint.SetConstraintValues != null ? StarfishQueryFactory.CreateDataValue(constraint.SetConstraintValues.ToArray()) : StarfishQueryFactory.CreateDataValue(constraint.SingletonConstraintValue), parameterBindings);
            }

            /// <summary>The condition on an attribute of the operation's key table, the table its orderings read; BETWEEN and NOT_BETWEEN give none, as in the other getters.</summary>
            private IConditional GetKeyCondition(PredicateOperator predicateOperator, string attributeName, QueryDataTypes dataType, IDataValue value, IList<IValueOperand> parameterBindings)
            {
                ISimpleTableReference tableReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                var attribute = StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(attributeName), tableReference);
                if (predicateOperator == PredicateOperator.IS_NULL || predicateOperator == PredicateOperator.IS_NOT_NULL)
                    return StarfishQueryFactory.CreatePredicate(attribute, predicateOperator);
                if (predicateOperator == PredicateOperator.BETWEEN || predicateOperator == PredicateOperator.NOT_BETWEEN)
                    return null;
                var predicate = StarfishQueryFactory.CreateBinaryPredicate(attribute, predicateOperator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, dataType, attributeName));
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(value));
                return predicate;
            }
        }
    }
}
