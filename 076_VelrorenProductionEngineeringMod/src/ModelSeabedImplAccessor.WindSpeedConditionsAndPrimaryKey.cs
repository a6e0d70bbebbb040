/*
 * Builds query conditions for two model item filter fields, volume shift correlation and wind
 * speed, and supplies the primary key operand, all inside the nested QueryProcessor. Each
 * condition method reads one field's operator and values from the criteria and appends to a
 * parameter binding list shared by the caller. IS_NULL and IS_NOT_NULL produce a unary predicate
 * and add no binding. BETWEEN and NOT_BETWEEN return null. Other operators produce a binary
 * predicate whose parameter index is the list's count before the value is appended, so each
 * predicate's index matches the position of its bound value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region Class ModelSeabedImplAccessor

    /// <summary>
    /// <para><b>ModelSeabedImplAccessor</b> is the implementation accessor for IImplModel mapped to the Seabed data store.</para>
    /// </summary>
    public partial class ModelSeabedImplAccessor : ImplAccessor<IImplModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region class QueryProcessor
        internal new partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the volume shift correlation condition against the model item entity under
            /// the model table alias. Values are bound as NVARCHAR strings.
            /// </summary>
            protected IConditional GetVolumeShiftCorrelation(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference tableRef = this.GetSimpleTableReference( DomainConstants.QueryBuilderModelTableAlias,
                                                     this.Model.GetEntity( DomainConstants.QueryEntityModelItem ));
                // Null checks compare the column alone, so the method returns before any value is
                // added to parameterBindings.
                if ( criteria.VolumeShiftCorrelation.Operator == PredicateOperator.IS_NULL ||
                     criteria.VolumeShiftCorrelation.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    result = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand(
                                   tableRef.QueryEntity.GetAttribute( DomainConstants.QueryAttributeVolShiftCorr ), tableRef ),
                                   criteria.VolumeShiftCorrelation.Operator );
                    return result;
                }

                if ( criteria.VolumeShiftCorrelation.Operator == PredicateOperator.BETWEEN ||
                     criteria.VolumeShiftCorrelation.Operator == PredicateOperator.NOT_BETWEEN )
                {
                  return result;
                }

                // The parameter index is read from parameterBindings.Count before the Add below.
                // For example, with two bindings already present this parameter gets index 2, and
                // the value appended next lands at position 2.
                result = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(
                                 tableRef.QueryEntity.GetAttribute( DomainConstants.QueryAttributeVolShiftCorr ), tableRef ),
                                 criteria.VolumeShiftCorrelation.Operator, StarfishQueryFactory.CreateParameterOperand(
                                 parameterBindings.Count, QueryDataTypes.NVARCHAR, DomainConstants.QueryParameterVolShiftCorr ));
                // A non-null set of values takes priority over the singleton value. Exactly one
                // binding is appended in either branch.
                if ( criteria.VolumeShiftCorrelation.SetConstraintValues != null )
                {
                    string[] values = new string[criteria.VolumeShiftCorrelation.SetConstraintValues.Count];
                    // The set values are cast to List<VolShiftPropMethod> and converted one by one
                    // with ModelSeabedImpl.ConvertToString. The loop keeps their order, so
                    // values[i] matches valueList[i].
                    List<VolShiftPropMethod> valueList = (List<VolShiftPropMethod>)criteria.VolumeShiftCorrelation.SetConstraintValues;
                    for ( int i = 0; i < criteria.VolumeShiftCorrelation.SetConstraintValues.Count; i++ )
                    {
                      values[i] = ModelSeabedImpl.ConvertToString(valueList[i]);
                    }

                    parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( values )));
                }
                else
                {
                    // The single value goes through the same string conversion as set values, so
                    // it matches the NVARCHAR parameter type.
                    parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( 
                      ModelSeabedImpl.ConvertToString(criteria.VolumeShiftCorrelation.SingletonConstraintValue))));
                }
                return result;
            }

            /// <summary>
            /// Follows the same steps as the volume shift correlation condition, but for the wind
            /// speed attribute. Values are bound as DOUBLE and passed through without string
            /// conversion.
            /// </summary>
            protected IConditional GetWindSpeed(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference tableRef = this.GetSimpleTableReference( DomainConstants.QueryBuilderModelTableAlias,
                                                     this.Model.GetEntity( DomainConstants.QueryEntityModelItem ));
                if ( criteria.WindSpeed.Operator == PredicateOperator.IS_NULL ||
                     criteria.WindSpeed.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    result = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand(
                                   tableRef.QueryEntity.GetAttribute( DomainConstants.QueryAttributeWindSpeed ), tableRef ),
                                   criteria.WindSpeed.Operator );
                    return result;
                }

                if ( criteria.WindSpeed.Operator == PredicateOperator.BETWEEN ||
                     criteria.WindSpeed.Operator == PredicateOperator.NOT_BETWEEN )
                {
                  return result;
                }

                // The parameter index is again the binding count before the Add below, keeping it
                // aligned with the value appended next.
                result = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(
                                 tableRef.QueryEntity.GetAttribute( DomainConstants.QueryAttributeWindSpeed ), tableRef ),
                                 criteria.WindSpeed.Operator, StarfishQueryFactory.CreateParameterOperand(
                                 parameterBindings.Count, QueryDataTypes.DOUBLE, DomainConstants.QueryParameterWindSpeed ));
                if ( criteria.WindSpeed.SetConstraintValues != null )
                {
                    // Set values are cast directly to double[] and bound as one array value.
                    parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( 
                      (double[])criteria.WindSpeed.SetConstraintValues)));
                }
                else
                {
                    parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( 
                      criteria.WindSpeed.SingletonConstraintValue)));
                }
                return result;
            }

            /// <summary>
            /// Returns a one-element array holding the model item Id attribute operand. It uses the
            /// same table alias as the condition methods, so the key refers to the same table
            /// reference as the predicates.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entity = this.Model.GetEntity( DomainConstants.QueryEntityModelItem );
                return new IOperand[] {StarfishQueryFactory.CreateAttributeOperand(
                                        entity.GetAttribute( DomainConstants.QueryAttributeId ),
                                        this.GetSimpleTableReference( DomainConstants.QueryBuilderModelTableAlias, entity ))};
            }
        }
        #endregion
    }
    #endregion
}
