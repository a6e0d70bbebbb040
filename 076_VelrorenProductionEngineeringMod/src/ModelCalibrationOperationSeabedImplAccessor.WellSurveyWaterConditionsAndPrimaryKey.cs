/*
 * Builds query conditions for three double-valued attributes of the
 * Seabed_ModelCalibrationOperation entity (WellSurveyWaterGasRatio, WellSurveyWaterOilRatio and
 * WellSurveyWaterRate), and supplies that entity's primary-key operand, inside the nested
 * QueryProcessor. Each condition method reads its criterion's operator and resolves the entity's
 * table reference. It then returns either a unary null test, or a binary predicate on a positional
 * parameter whose value it appends to the caller's parameterBindings list. Because a parameter's
 * index is the list's count at the moment it is created, every condition built for one query must
 * share the same list, and each value must be appended right after its operand is made.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

using Criteria  = Velroren.Production.Engineering.Model.StandardDomain.ModelCalibrationOperationAccessor.QueryCriteria;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>ModelCalibrationOperationSeabedImplAccessor</b> is the implementation accessor
    /// for IImplModelCalibrationOperation mapped to the Seabed data store.
    /// </summary>
    public partial class ModelCalibrationOperationSeabedImplAccessor : 
      Infrastructure.Toolkit.Common.ImplAccessor<IImplModelCalibrationOperation>
    {
        internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            #region Specific Attribute Conditional Expression Methods

            /// <summary>
            /// Turns the WellSurveyWaterGasRatio criterion into a condition on the
            /// WellSurveyWaterGasRatio column. For a binary operator it also appends exactly one
            /// bound value to parameterBindings; for a null test it appends nothing.
            /// </summary>
            protected IConditional GetWellSurveyWaterGasRatio( Criteria criteria,
                IList<IValueOperand> parameterBindings )
            {
                // Stays null when the operator is BETWEEN or NOT_BETWEEN, because neither branch
                // below handles those operators.
                IConditional result = null;
                // The same table reference serves both branches, so the attribute operand is tied
                // to the Seabed_ModelCalibrationOperation table however the operator is handled.
                ISimpleTableReference tableReference = GetSimpleTableReference(
                    "Seabed_ModelCalibrationOperation",
                    Model.GetEntity( "Seabed_ModelCalibrationOperation" ));
           
                // IS_NULL and IS_NOT_NULL compare the column with no value, so no parameter
                // operand is made and parameterBindings is left as it was.
                if ( ( criteria.WellSurveyWaterGasRatio.Operator == PredicateOperator.IS_NULL ) ||
                    ( criteria.WellSurveyWaterGasRatio.Operator == PredicateOperator.IS_NOT_NULL ))
                  {
                      result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                          AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                              tableReference.QueryEntity.GetAttribute( "WellSurveyWaterGasRatio" ), tableReference ),
                          criteria.WellSurveyWaterGasRatio.Operator );
            
                    return result;
                }
                else if( ( criteria.WellSurveyWaterGasRatio.Operator != PredicateOperator.BETWEEN ) &&
                    ( criteria.WellSurveyWaterGasRatio.Operator != PredicateOperator.NOT_BETWEEN ))
                {
                    // The parameter index is parameterBindings.Count, taken before the value is
                    // added. For example, if two values are already bound, this operand gets index
                    // 2, and the Add below puts its value at index 2.
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                            tableReference.QueryEntity.GetAttribute( "WellSurveyWaterGasRatio" ), tableReference ),
                        criteria.WellSurveyWaterGasRatio.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count,
                                                                                      QueryDataTypes.DOUBLE, "Double" ));
                    
                  // A non-null SetConstraintValues takes precedence over SingletonConstraintValue.
                  // The cast expects the set to be held as a double[], matching the DOUBLE type
                  // given to the parameter operand.
                  if (criteria.WellSurveyWaterGasRatio.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                            (double[])criteria.WellSurveyWaterGasRatio.SetConstraintValues)));
                    }
                    else
                    {
                        // With no set values, the single constraint value is bound instead, so one
                        // value is still added for every binary predicate made above.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                            criteria.WellSurveyWaterGasRatio.SingletonConstraintValue)));
                    }
                    return result;
                }

                // Reached only for BETWEEN or NOT_BETWEEN, and returns null with parameterBindings
                // unchanged.
                return result;
            }

            /// <summary>
            /// Uses the same steps as the gas ratio method, applied to the WellSurveyWaterOilRatio
            /// criterion and column: a null test with no binding, a binary predicate with one
            /// appended double value, or null for BETWEEN and NOT_BETWEEN.
            /// </summary>
            protected IConditional GetWellSurveyWaterOilRatio( Criteria criteria,
                IList<IValueOperand> parameterBindings )
            {
                IConditional result = null;
                ISimpleTableReference tableReference = GetSimpleTableReference(
                    "Seabed_ModelCalibrationOperation",
                    Model.GetEntity( "Seabed_ModelCalibrationOperation" ));
           
                // Null tests need no bound value, so parameter indexes used by later conditions
                // are not shifted.
                if ( ( criteria.WellSurveyWaterOilRatio.Operator == PredicateOperator.IS_NULL ) ||
                    ( criteria.WellSurveyWaterOilRatio.Operator == PredicateOperator.IS_NOT_NULL ))
                  {
                      result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                          AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                              tableReference.QueryEntity.GetAttribute( "WellSurveyWaterOilRatio" ), tableReference ),
                          criteria.WellSurveyWaterOilRatio.Operator );
            
                    return result;
                }
                else if( ( criteria.WellSurveyWaterOilRatio.Operator != PredicateOperator.BETWEEN ) &&
                    ( criteria.WellSurveyWaterOilRatio.Operator != PredicateOperator.NOT_BETWEEN ))
                {
                    // The operand's index must equal the position that the value appended just
                    // below will take in parameterBindings.
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                            tableReference.QueryEntity.GetAttribute( "WellSurveyWaterOilRatio" ), tableReference ),
                        criteria.WellSurveyWaterOilRatio.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count,
                                                                                      QueryDataTypes.DOUBLE, "Double" ));
                    
                  // Set values, when present, are bound as one double[] value rather than as
                  // separate parameters.
                  if (criteria.WellSurveyWaterOilRatio.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                            (double[])criteria.WellSurveyWaterOilRatio.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                            criteria.WellSurveyWaterOilRatio.SingletonConstraintValue)));
                    }
                    return result;
                }

                // Only BETWEEN and NOT_BETWEEN arrive here, and they yield a null condition.
                return result;
            }

            /// <summary>
            /// Builds the WellSurveyWaterRate condition with the same operator handling and
            /// parameter binding as the two ratio methods above.
            /// </summary>
            protected IConditional GetWellSurveyWaterRate( Criteria criteria,
                IList<IValueOperand> parameterBindings )
            {
                IConditional result = null;
                ISimpleTableReference tableReference = GetSimpleTableReference(
                    "Seabed_ModelCalibrationOperation",
                    Model.GetEntity( "Seabed_ModelCalibrationOperation" ));
           
                // IS_NULL and IS_NOT_NULL produce a predicate that carries only the attribute
                // operand and the operator.
                if ( ( criteria.WellSurveyWaterRate.Operator == PredicateOperator.IS_NULL ) ||
                    ( criteria.WellSurveyWaterRate.Operator == PredicateOperator.IS_NOT_NULL ))
                  {
                      result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                          AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                              tableReference.QueryEntity.GetAttribute( "WellSurveyWaterRate" ), tableReference ),
                          criteria.WellSurveyWaterRate.Operator );
            
                    return result;
                }
                else if( ( criteria.WellSurveyWaterRate.Operator != PredicateOperator.BETWEEN ) &&
                    ( criteria.WellSurveyWaterRate.Operator != PredicateOperator.NOT_BETWEEN ))
                {
                    // The index comes from the current binding count, so the order in which
                    // conditions are built decides which bound value each parameter refers to.
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                            tableReference.QueryEntity.GetAttribute( "WellSurveyWaterRate" ), tableReference ),
                        criteria.WellSurveyWaterRate.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count,
                                                                                      QueryDataTypes.DOUBLE, "Double" ));
                    
                  // Exactly one value is added on either path, keeping parameterBindings aligned
                  // with the parameter operands made so far.
                  if (criteria.WellSurveyWaterRate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                            (double[])criteria.WellSurveyWaterRate.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                            criteria.WellSurveyWaterRate.SingletonConstraintValue)));
                    }
                    return result;
                }

                // Returns null for BETWEEN and NOT_BETWEEN without touching parameterBindings.
                return result;
            }
            #endregion

            /// <summary>
            /// Returns a one-element array, since the key is the single ModelCalibrationOp_ID
            /// attribute, resolved against the same Seabed_ModelCalibrationOperation table
            /// reference that the condition methods use.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entity = Model.GetEntity( "Seabed_ModelCalibrationOperation" );

                return new IOperand[]
                    {
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                             entity.GetAttribute( "ModelCalibrationOp_ID" ),
                          GetSimpleTableReference( "Seabed_ModelCalibrationOperation", entity ))
                    };
            }
        }
    }
}
