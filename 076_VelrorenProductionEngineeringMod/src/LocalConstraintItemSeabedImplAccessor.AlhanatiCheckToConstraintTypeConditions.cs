/*
 * Builds the filter fragments for three properties of a local-constraint-item query against the
 * "IRON_ALHANATI_VAR" entity under table alias "E01". Each Get method reads the operator from its
 * criteria entry and returns a predicate over one or two columns. When the operator needs a value,
 * the method creates a parameter operand indexed by the current parameterBindings.Count and then
 * appends the bound value. The placeholder index and the list position therefore stay in step
 * across calls that share one bindings list. Values are converted before binding: booleans to
 * integers, related items to their CONSTRAINT_ITEM_ID, and constraint-type enums to strings.
 */
using System ;
using System.Collections ;
using System.Collections.Generic ;
using System.Windows.Forms ;

using Velroren.Production.Engineering.Model.Infrastructure ;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting ;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common ;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query ;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <para>
	/// <b>LocalConstraintItemSeabedImplAccessor</b> is the implementation accessor for IImplLocalConstraintItem mapped to the Seabed data store.
	/// </para>
	/// </summary>
	public partial class LocalConstraintItemSeabedImplAccessor : ImplAccessor<IImplLocalConstraintItem>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
 	{
	#region QueryProcessor

#pragma warning disable 612
		/// <summary>
		/// <para>
		/// The query processor for LocalConstraintItemSeabedImplAccessor.
		/// </para>
		/// </summary>
		internal partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Obtains the part of the filter that is relevant for the Alhanati Check property.
			/// </summary>
			protected IConditional GetAlhanatiCheck ( LocalConstraintItemAccessor.QueryCriteria criteria , IList<IValueOperand> parameterBindings ) 
			{
				// Stays null unless one of the branches below assigns a predicate.
				IConditional result = null ;
				// Each Get method asks for alias "E01" on the same entity, so the fragments they
				// return name the same table reference.
				ISimpleTableReference tableReference = base.GetSimpleTableReference( "E01" , base.Model.GetEntity( "IRON_ALHANATI_VAR" ) ) ;
				// Null tests are unary, so no parameter operand is created and parameterBindings
				// is left unchanged.
				if ( criteria.AlhanatiCheck.Operator == PredicateOperator.IS_NULL || criteria.AlhanatiCheck.Operator == PredicateOperator.IS_NOT_NULL )
				{
					result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
						AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( "ALHANATI_VAR" ) , tableReference ) ,
						criteria.AlhanatiCheck.Operator ) ;


				}
				else if ( criteria.AlhanatiCheck.Operator == PredicateOperator.BETWEEN || criteria.AlhanatiCheck.Operator == PredicateOperator.NOT_BETWEEN ) 
				{
				}
				else
				{
					// The parameter index is read from parameterBindings.Count before the Add
					// below. For example, with two bindings already present the placeholder gets
					// index 2 and the value added next lands at index 2. Adding first would shift
					// the index by one.
					result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
						AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( "ALHANATI_VAR" ) , tableReference ) ,
						criteria.AlhanatiCheck.Operator ,
						AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count , QueryDataTypes.INTEGER, "e_alhanati_var" ) ) ;


					// A non-null set is bound as one array value behind the single placeholder,
					// rather than as one parameter per element.
					if ( criteria.AlhanatiCheck.SetConstraintValues != null ) 
					{
						int[] convertedValues = new int[ criteria.AlhanatiCheck.SetConstraintValues.Count ] ;
						// The cast needs the runtime collection to be a List<bool>; any other
						// IList implementation throws InvalidCastException here.
						List<bool> values = (List<bool>)( criteria.AlhanatiCheck.SetConstraintValues ) ;
						for ( int i = 0  ; i < criteria.AlhanatiCheck.SetConstraintValues.Count ; i++ ) 
						{
							// Converts each boolean in turn and keeps the list order; an empty set
							// yields an empty int array.
							convertedValues[ i ] = NamedItemSeabedImpl.ConvertToInt32Internal(values[ i ]) ;

						}

						parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( convertedValues ) ) ) ;

					} 
					else 
					{
						// Without a set, the singleton boolean is converted the same way and bound
						// as a single integer.
						parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.AlhanatiCheck.SingletonConstraintValue)) ) ) ;

					} 
				
					// Returns the binary predicate only after its value has been added, so the
					// caller's bindings already match the placeholder.
					return result;
				}

				// Reached by the null-test branch, which returns its parameterless predicate.
				return result ;
			}

			/// <summary>
			/// Obtains the part of the filter that is relevant for the Boundary Node property.
			/// </summary>
			protected IConditional GetBoundaryNode ( LocalConstraintItemAccessor.QueryCriteria criteria , IList<IValueOperand> parameterBindings ) 
			{

				// Looks up the entity once and reads its attributes from it directly, instead of
				// going through tableReference.QueryEntity as the other two methods do.
				IEntityDefinition entity = base.Model.GetEntity( "IRON_ALHANATI_VAR" ) ;
				ISimpleTableReference tableReference = base.GetSimpleTableReference( "E01" , entity ) ;
				IModel model = base.Model ;

			    // "Is null" counts as true when either BOUND_NODE or CONSTRAINT_ITEM_ID is null,
			    // joined with OR.
			    if ( criteria.BoundaryNode.Operator == PredicateOperator.IS_NULL )
				{
					return AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryConditional(
					AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
						AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( "BOUND_NODE" ) , tableReference ) ,
						PredicateOperator.IS_NULL
						) ,
					LogicalOperator.OR ,
					AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
						AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( "CONSTRAINT_ITEM_ID" ) , tableReference ) ,
						PredicateOperator.IS_NULL
						) ) ;

				}

				else if ( criteria.BoundaryNode.Operator == PredicateOperator.IS_NOT_NULL )
				{
					// "Is not null" is the exact negation of the case above: both columns must be
					// non-null, joined with AND.
					return AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryConditional(
						AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
							AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( "BOUND_NODE" ) , tableReference ) ,
							PredicateOperator.IS_NOT_NULL
							) ,
						LogicalOperator.AND ,
						AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
						AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( "CONSTRAINT_ITEM_ID" ) , tableReference ) ,
						PredicateOperator.IS_NOT_NULL
						) ) ;


				}

			    else if ( criteria.BoundaryNode.Operator == PredicateOperator.EQUAL_TO )
			    {
				    // Equality compares the CONSTRAINT_ITEM_ID column, not BOUND_NODE, with an
				    // integer taken from the given item.
				    IConditional result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
					    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( "CONSTRAINT_ITEM_ID" ) , tableReference ) ,
					    PredicateOperator.EQUAL_TO ,
					    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count , QueryDataTypes.INTEGER, "e_alhanati_var", 0 ) ) ;

					// The given item is converted to NamedItemSeabedImpl and its root part is
					// fetched with RequireParentImpl. That part's CONSTRAINT_ITEM_ID integer is
					// the value bound to the placeholder.
					parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
						AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( ToImpl<NamedItemSeabedImpl>( criteria.BoundaryNode.SingletonConstraintValue ).GetRootPart(EntityCreateOption.RequireParentImpl).GetInt("CONSTRAINT_ITEM_ID") ))) ;

					return result;


				}
				else if ( criteria.BoundaryNode.Operator == PredicateOperator.NOT_EQUAL_TO )
				{
					// Mirrors the equality branch with NOT_EQUAL_TO and resolves the item to its
					// CONSTRAINT_ITEM_ID the same way.
					IConditional result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
						AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( "CONSTRAINT_ITEM_ID" ) , tableReference ) ,
						PredicateOperator.NOT_EQUAL_TO ,
						AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count , QueryDataTypes.INTEGER, "e_alhanati_var", 0 ) ) ;

					parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
						AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( ToImpl<NamedItemSeabedImpl>( criteria.BoundaryNode.SingletonConstraintValue ).GetRootPart(EntityCreateOption.RequireParentImpl).GetInt("CONSTRAINT_ITEM_ID") ))) ;

					return result;



				}

				else if ( criteria.BoundaryNode.Operator == PredicateOperator.IN )
				{
					// Membership also tests CONSTRAINT_ITEM_ID; the placeholder is created before
					// any value is added.
					IConditional result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
						AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( "CONSTRAINT_ITEM_ID" ) , tableReference ) ,
						PredicateOperator.IN ,
						AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count , QueryDataTypes.INTEGER, "e_alhanati_var", 0 ) ) ;

					// With a set, every item is resolved and the ids are bound together as one int
					// array.
					if ( criteria.BoundaryNode.SetConstraintValues != null ) 
					{
						int[] values = new int[ criteria.BoundaryNode.SetConstraintValues.Count ] ;
						for ( int i = 0 ; i < criteria.BoundaryNode.SetConstraintValues.Count ; i++ ) 
						{
							// Uses the same conversion as the equality branch for each element and
							// keeps the set order.
							values[i]=ToImpl<NamedItemSeabedImpl>( criteria.BoundaryNode.SetConstraintValues[i] ).GetRootPart(EntityCreateOption.RequireParentImpl).GetInt("CONSTRAINT_ITEM_ID");

						}
						parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( values ) ) ) ;


					} 
					else 
					{
						// Without a set, only the singleton item's id is bound to the IN
						// placeholder.
						parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
							AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( ToImpl<NamedItemSeabedImpl>( criteria.BoundaryNode.SingletonConstraintValue ).GetRootPart(EntityCreateOption.RequireParentImpl).GetInt("CONSTRAINT_ITEM_ID") ))) ;


					}

					return result;


				}
				else if ( criteria.BoundaryNode.Operator == PredicateOperator.NOT_IN )
				{
					// Same construction as IN with NOT_IN, so a set becomes one array binding and
					// a missing set falls back to the singleton.
					IConditional result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
						AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( "CONSTRAINT_ITEM_ID" ) , tableReference ) ,
						PredicateOperator.NOT_IN ,
						AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count , QueryDataTypes.INTEGER, "e_alhanati_var", 0 ) ) ;

					// Set handling matches the IN branch element for element.
					if ( criteria.BoundaryNode.SetConstraintValues != null ) 
					{
						int[] values = new int[ criteria.BoundaryNode.SetConstraintValues.Count ] ;
						for ( int i = 0 ; i < criteria.BoundaryNode.SetConstraintValues.Count ; i++ ) 
						{
							values[i]=ToImpl<NamedItemSeabedImpl>( criteria.BoundaryNode.SetConstraintValues[i] ).GetRootPart(EntityCreateOption.RequireParentImpl).GetInt("CONSTRAINT_ITEM_ID");

						}
						parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( values ) ) ) ;


					} 
					else 
					{
						// Singleton fallback for NOT_IN, as for IN.
						parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
							AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( ToImpl<NamedItemSeabedImpl>( criteria.BoundaryNode.SingletonConstraintValue ).GetRootPart(EntityCreateOption.RequireParentImpl).GetInt("CONSTRAINT_ITEM_ID") ))) ;


					}

					return result;


				}

								// Any operator not matched above yields null and adds nothing to
								// parameterBindings.
								return null;
			}



			/// <see cref="ImplAccessor{T}.GetConcreteSubtypeNames"/>
			protected override string[] GetConcreteSubtypeNames ( )
			{
				// Returns the shared array field itself, so every caller receives the same array
				// instance.
				return ms_ConcreteSubtypeNames ;
			}
		
			
			/// <summary>
			/// Obtains the part of the filter that is relevant for the Constraint Type property.
			/// </summary>
			protected IConditional GetConstraintType ( LocalConstraintItemAccessor.QueryCriteria criteria , IList<IValueOperand> parameterBindings ) 
			{
				// Follows the same structure as the Alhanati check but targets
				// CONSTRAINT_TYPE_CODE with NVARCHAR parameters.
				IConditional result = null ;
				ISimpleTableReference tableReference = base.GetSimpleTableReference( "E01" , base.Model.GetEntity( "IRON_ALHANATI_VAR" ) ) ;
				// Null tests on the code column bind no parameter.
				if ( criteria.ConstraintType.Operator == PredicateOperator.IS_NULL || criteria.ConstraintType.Operator == PredicateOperator.IS_NOT_NULL )
				{
					result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
						AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( "CONSTRAINT_TYPE_CODE" ) , tableReference ) ,
						criteria.ConstraintType.Operator ) ;


				}
				else if ( criteria.ConstraintType.Operator == PredicateOperator.BETWEEN || criteria.ConstraintType.Operator == PredicateOperator.NOT_BETWEEN ) 
				{
				}
				else
				{
					// The index comes from parameterBindings.Count before the Add below, which
					// keeps the NVARCHAR placeholder aligned with its string value.
					result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
						AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( "CONSTRAINT_TYPE_CODE" ) , tableReference ) ,
						criteria.ConstraintType.Operator ,
						AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count , QueryDataTypes.NVARCHAR, "e_constraint_type_code" ) ) ;


					// A set of constraint types is bound as one string array.
					if ( criteria.ConstraintType.SetConstraintValues != null ) 
					{
						string[] convertedValues = new string[ criteria.ConstraintType.SetConstraintValues.Count ] ;
						// The cast needs the runtime collection to be a
						// List<OptimizerConstraintTypes>; any other IList implementation throws
						// InvalidCastException.
						List<OptimizerConstraintTypes> values = (List<OptimizerConstraintTypes>)( criteria.ConstraintType.SetConstraintValues ) ;
						for ( int i = 0  ; i < criteria.ConstraintType.SetConstraintValues.Count ; i++ ) 
						{
							// Each enum value is turned into its stored code string by
							// LocalConstraintItemSeabedImpl.ConvertToString, in list order.
							convertedValues[ i ] = LocalConstraintItemSeabedImpl.ConvertToString(values[ i ]) ;

						}

						parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( convertedValues ) ) ) ;

					} 
					else 
					{
						// Without a set, the single enum value is converted and bound as one
						// string.
						parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(LocalConstraintItemSeabedImpl.ConvertToString(criteria.ConstraintType.SingletonConstraintValue)) ) ) ;

					} 
				
					// Returns after binding so the caller's parameter list already holds the
					// value.
					return result;
				}

				// Reached by the null-test branch, which returns its parameterless predicate.
				return result ;

			}

		}
#pragma warning restore 612
	#endregion // QueryProcessor
	}
}
