/*
 * Builds query conditions over the local-constraint entity for two of its attributes, a sibling
 * well id and a well-may-shut-in flag, and supplies the primary-key operand. Each condition
 * builder reads the operator from the criteria and produces either a null-test predicate or a
 * binary predicate against a positional parameter. For a binary predicate it appends the matching
 * value to the shared parameterBindings list, so conditions and bound values stay aligned by
 * position. Every table reference here uses the alias "C" on the local-constraint entity.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.Diagnostics.CodeAnalysis;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region LocalConstraintItemSeabedImplAccessor

    public partial class LocalConstraintItemSeabedImplAccessor :
        ImplAccessor<IImplLocalConstraintItem>
    {
		#region QueryProcessor

		internal partial class QueryProcessor : 
            NamedItemSeabedImplAccessor.QueryProcessor
		{			
			/// <summary>
			/// Returns null when the operator is BETWEEN or NOT_BETWEEN, since neither branch
			/// handles them, so callers must cope with a null conditional.
			/// </summary>
			protected IConditional GetSiblingWellId( LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings ) {

				IConditional conditional = null;
				ISimpleTableReference hostReference = GetSimpleTableReference( "C", Model.GetEntity(EntityNames.LOCAL_CONSTRAINT) );

				// Null tests compare against no value, so this branch adds nothing to
				// parameterBindings.
				if ( criteria.SiblingWellId.Operator == PredicateOperator.IS_NULL ||
					 criteria.SiblingWellId.Operator == PredicateOperator.IS_NOT_NULL ) {
					conditional = StarfishQueryFactory.CreatePredicate( 
						StarfishQueryFactory.CreateAttributeOperand( hostReference.QueryEntity.GetAttribute( AttributeNames.SIBLING_WELL_ID ), hostReference ), 
						criteria.SiblingWellId.Operator 
						);
				}
                else if (criteria.SiblingWellId.Operator != PredicateOperator.BETWEEN &&
                        criteria.SiblingWellId.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is parameterBindings.Count read before the value is
                    // appended below. For example, with two bindings already present the operand
                    // points at index 2, and the value added next becomes element 2. Appending
                    // first would misalign the index.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate( 
						StarfishQueryFactory.CreateAttributeOperand( hostReference.QueryEntity.GetAttribute( AttributeNames.SIBLING_WELL_ID ), hostReference ), 
						criteria.SiblingWellId.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ParameterNames.P1)
						);
					if ( criteria.SiblingWellId.SetConstraintValues != null ) {						
						// A set of values is bound as one int array; the cast throws
						// InvalidCastException if the set is not an int[].
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (int[])criteria.SiblingWellId.SetConstraintValues ) ) );
					}
					else {
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.SiblingWellId.SingletonConstraintValue ) ) );
					}					           
                }
				return conditional;
			}

			protected IConditional GetWellMayShutIn( LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings ) {

				IConditional conditional = null;
				ISimpleTableReference hostReference = GetSimpleTableReference( "C", Model.GetEntity(EntityNames.LOCAL_CONSTRAINT) );

				// Same operator handling as the sibling well id, with the boolean flag bound
				// through an INTEGER parameter.
				if ( criteria.WellMayShutIn.Operator == PredicateOperator.IS_NULL ||
					 criteria.WellMayShutIn.Operator == PredicateOperator.IS_NOT_NULL ) {
					conditional = StarfishQueryFactory.CreatePredicate( 
						StarfishQueryFactory.CreateAttributeOperand( hostReference.QueryEntity.GetAttribute( AttributeNames.WELL_MAY_SHUT_IN ), hostReference ), 
						criteria.WellMayShutIn.Operator 
						);
				}
                else if (criteria.WellMayShutIn.Operator != PredicateOperator.BETWEEN &&
                        criteria.WellMayShutIn.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // As above, the index comes from the binding count before the append that
                    // follows.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate( 
						StarfishQueryFactory.CreateAttributeOperand( hostReference.QueryEntity.GetAttribute( AttributeNames.WELL_MAY_SHUT_IN ), hostReference ), 
						criteria.WellMayShutIn.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ParameterNames.P1)
						);
					if ( criteria.WellMayShutIn.SetConstraintValues != null ) {
                        // Each boolean in the set is converted to an int so the array matches the
                        // INTEGER parameter type.
                        int[] convertedSetConstraintValues = new int[criteria.WellMayShutIn.SetConstraintValues.Count];
                        // This cast throws InvalidCastException unless the set is a List<Boolean>.
                        List<Boolean> setConstraintValues = (List<Boolean>)criteria.WellMayShutIn.SetConstraintValues;
                        for (int i=0;i<criteria.WellMayShutIn.SetConstraintValues.Count;i++)
                        {
                            convertedSetConstraintValues[i] = NamedItemSeabedImpl.ConvertToInt32Internal(setConstraintValues[i]);
                        }
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( convertedSetConstraintValues ) ) );
					}
					else {
						// A single boolean is converted the same way before binding.
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( NamedItemSeabedImpl.ConvertToInt32Internal( criteria.WellMayShutIn.SingletonConstraintValue ) ) ) );
					}					           
                }
				return conditional;
			}			
			
			/// <summary>
			/// Returns one operand, the UID attribute of the local-constraint entity under alias
			/// "C", as the key that identifies each row.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes() {
	            IEntityDefinition host = Model.GetEntity(EntityNames.LOCAL_CONSTRAINT);
                return new IOperand[] { 
	                StarfishQueryFactory.CreateAttributeOperand( 
                        host.GetAttribute( AttributeNames.UID ),
                        GetSimpleTableReference("C", host)
                        ) 
	                };
	        }
		}
		#endregion
    }
    #endregion
}
