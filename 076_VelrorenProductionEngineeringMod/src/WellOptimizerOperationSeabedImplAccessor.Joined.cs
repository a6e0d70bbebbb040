// Written for the build: what the query processor's parts call and no part declares: its one
// concrete subtype name, and the raw attribute getters that MakeQueryFromCriteria (part 11) calls,
// in the form of the other double getters: a null test, or a comparison with the one value or the
// set of values bound as a parameter.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    public partial class WellOptimizerOperationSeabedImplAccessor
    {
        internal partial class QueryProcessor
        {
            private static readonly string[] ms_ConcreteSubtypeNames = { IImplWellOptimizerOperationAccessor.ms_rootPart };

            protected IConditional GetToleranceConstraint(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                return GetDoubleCondition(criteria.ToleranceConstraint, AttributeTypes.toleranceConstraint, parameterBindings);
            }

            protected IConditional GetStableFlowMargin(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                return GetDoubleCondition(criteria.StableFlowMargin, AttributeTypes.stableFlowMargin, parameterBindings);
            }

            protected IConditional GetSolverTolerance(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                return GetDoubleCondition(criteria.SolverTolerance, AttributeTypes.solverTolerance, parameterBindings);
            }

            protected IConditional GetSearchMinGasRate(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                return GetDoubleCondition(criteria.SearchMinGasRate, AttributeTypes.searchMinGasRate, parameterBindings);
            }

            protected IConditional GetSearchMinPower(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                return GetDoubleCondition(criteria.SearchMinPower, AttributeTypes.searchMinPower, parameterBindings);
            }

            protected IConditional GetSearchPowerMarginGradient(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                return GetDoubleCondition(criteria.SearchPowerMarginGradient, AttributeTypes.searchPowerMarginGradient, parameterBindings);
            }

            private IConditional GetDoubleCondition(QueryConstraint<double> constraint, string attributeName, IList<IValueOperand> parameterBindings)
            {
                ISimpleTableReference table = GetSimpleTableReference(Tables.operation, Model.GetEntity(EntityTypes.wellOptimizerOperation));
                IAttributeOperand attribute = StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(attributeName), table);
                if (constraint.Operator == PredicateOperator.IS_NULL || constraint.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(attribute, constraint.Operator);
                }
                if (constraint.Operator == PredicateOperator.BETWEEN || constraint.Operator == PredicateOperator.NOT_BETWEEN)
                {
                    return null;
                }
                IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(attribute, constraint.Operator,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, attributeName));
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(constraint.SetConstraintValues != null
                    ? StarfishQueryFactory.CreateDataValue(constraint.SetConstraintValues.ToArray())
                    : StarfishQueryFactory.CreateDataValue(constraint.SingletonConstraintValue)));
                return predicate;
            }
        }
    }
}
