using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class ModelCalibrationOperationSeabedImplAccessor
    {
        /// <summary>
        /// The accessors of the concrete model calibration operations whose rows have the root part
        /// type name, as the single branch operation accessor maps its subtypes.
        /// </summary>
        private IList<IAbstractEntityImplAccessor<IImplModelCalibrationOperation>> GetEntityImplAccessorsFor(string typeName)
        {
            switch (typeName)
            {
                case @"DataComparisonOperation":
                    return new[] { (IAbstractEntityImplAccessor<IImplModelCalibrationOperation>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplDataComparisonOperation)) };
                case @"DataMatchingOperation":
                    return new[] { (IAbstractEntityImplAccessor<IImplModelCalibrationOperation>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplDataMatchingOperation)) };
                default:
                    return new IAbstractEntityImplAccessor<IImplModelCalibrationOperation>[0];
            }
        }

        internal partial class QueryProcessor
        {
            public QueryProcessor(IModel metaModel) : base(metaModel)
            {
            }

            protected IConditional GetDefaultProfilePlotOption(ModelCalibrationOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var constraint = criteria.DefaultProfilePlotOption;
                return GetIntCondition(constraint.Operator, "DefaultProfilePlotOption", constraint.SetConstraintValues?.Select(x => (int)x).ToArray(), (int)constraint.SingletonConstraintValue, parameterBindings);
            }

            protected IConditional GetEnableOverrideTransferOptions(ModelCalibrationOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var constraint = criteria.EnableOverrideTransferOptions;
                return GetIntCondition(constraint.Operator, Starfish.StandardDomain.Common.ModelCalibrationOperation.ENABLE_OVERRIDE_TRANSFER_OPTIONS_ATTRIBUTE, constraint.SetConstraintValues?.Select(x => x ? 1 : 0).ToArray(), constraint.SingletonConstraintValue ? 1 : 0, parameterBindings);
            }

            protected IConditional GetEnableOverrideSurveyData(ModelCalibrationOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var constraint = criteria.EnableOverrideSurveyData;
                return GetIntCondition(constraint.Operator, Starfish.StandardDomain.Common.ModelCalibrationOperation.ENABLE_OVERRIDE_SURVEY_DATA_ATTRIBUTE, constraint.SetConstraintValues?.Select(x => x ? 1 : 0).ToArray(), constraint.SingletonConstraintValue ? 1 : 0, parameterBindings);
            }

            /// <summary>The measured points are related rows, not a column of the operation; as for the well level ones, no condition is made.</summary>
            protected IConditional GetFlowlineMeasuredData(ModelCalibrationOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                return null;
            }

            /// <summary>The condition on an integer-stored column of the operation's table (booleans as 0/1, enums by value); BETWEEN and NOT_BETWEEN give none, as in the other getters.</summary>
            private IConditional GetIntCondition(PredicateOperator predicateOperator, string attributeName, int[] setValues, int singletonValue, IList<IValueOperand> parameterBindings)
            {
                ISimpleTableReference tableReference = GetSimpleTableReference(Starfish.StandardDomain.Common.ModelCalibrationOperation.REFERENCE, Model.GetEntity(Starfish.StandardDomain.Common.ModelCalibrationOperation.UNIQUE_ID));
                var attribute = StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(attributeName), tableReference);
                if (predicateOperator == PredicateOperator.IS_NULL || predicateOperator == PredicateOperator.IS_NOT_NULL)
                    return StarfishQueryFactory.CreatePredicate(attribute, predicateOperator);
                if (predicateOperator == PredicateOperator.BETWEEN || predicateOperator == PredicateOperator.NOT_BETWEEN)
                    return null;
                var predicate = StarfishQueryFactory.CreateBinaryPredicate(attribute, predicateOperator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, attributeName));
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(setValues != null ? StarfishQueryFactory.CreateDataValue(setValues) : StarfishQueryFactory.CreateDataValue(singletonValue)));
                return predicate;
            }
        }
    }
}
