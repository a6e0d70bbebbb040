/*
 * Builds query conditions against the "ESP_EQUIP" table reference of the "ESP" entity, one method
 * per field of ESPAccessor.QueryCriteria. Each method turns that field's operator and constraint
 * values into an IConditional. When a condition needs a value, it refers to a parameter by
 * position, and the value is appended to parameterBindings at that same position. The caller must
 * therefore pass one shared list and keep it in step with the conditions it combines. Null tests
 * bind nothing. The cable catalog criterion compares integer "PipesimId" values taken from catalog
 * objects rather than the objects themselves.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	#region ESPSeabedImplAccessor class

	public partial class ESPSeabedImplAccessor : ImplAccessor<IImplESP>
	{
		#region Custom Query Processor class

		internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
		{
			#region GetBaseFrequency

			/// <summary>
			/// Turns criteria.BaseFrequency into a condition on the BaseFrequency attribute.
			/// BETWEEN and NOT_BETWEEN match neither branch, so they return null and add no
			/// binding.
			/// </summary>
			protected IConditional GetBaseFrequency( ESPAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings )
			{
				IConditional output = null;
				ISimpleTableReference simpleTableReference = GetSimpleTableReference( "ESP_EQUIP", this.Model.GetEntity( "ESP" ) );

				// IS_NULL and IS_NOT_NULL become unary predicates with no parameter, so
				// parameterBindings and every later index stay unchanged.
				if ( criteria.BaseFrequency.Operator == PredicateOperator.IS_NULL || criteria.BaseFrequency.Operator == PredicateOperator.IS_NOT_NULL )
				{
					// O/P : STARFISH == null/not null
					output = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( simpleTableReference.QueryEntity.GetAttribute( "BaseFrequency" ), simpleTableReference ), criteria.BaseFrequency.Operator );
				}
				else if ( criteria.BaseFrequency.Operator != PredicateOperator.BETWEEN && criteria.BaseFrequency.Operator != PredicateOperator.NOT_BETWEEN )
				{
					// The index is read before the Add below, so it names the slot the value will
					// occupy. For example, with two bindings already present, the operand gets
					// index 2 and the value becomes element 2.
					System.Int32 parameterIndex = parameterBindings.Count; // Parameter will be added to end of list.
					output = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( simpleTableReference.QueryEntity.GetAttribute( "BaseFrequency" ), simpleTableReference ), criteria.BaseFrequency.Operator,
																		 StarfishQueryFactory.CreateParameterOperand( parameterIndex, QueryDataTypes.DOUBLE, "BaseFrequencyParamName" ) ); // O/P : STARFISH Operator FoundBaseFrequency

					// A value set, as used with IN, is bound as one double array at that single
					// index; otherwise the single constraint value is bound.
					if ( criteria.BaseFrequency.SetConstraintValues != null )
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (System.Double[])criteria.BaseFrequency.SetConstraintValues ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.BaseFrequency.SingletonConstraintValue ) ) );
					}
					// Exactly one binding was added in this branch, matching the one parameter
					// operand created above.
					return output;
				}
				return output;
			}

			#endregion

			#region GetCableCatalogData

			/// <summary>
			/// Builds a condition on the CableCatalogDataBO reference, looking the attribute up on
			/// the entity definition. Each compared value is the integer "PipesimId" read from a
			/// catalog object's root part, so the query compares IDs. Only six operators are
			/// handled; any other returns null.
			/// </summary>
			protected IConditional GetCableCatalogData( ESPAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings )
			{
				IEntityDefinition entity = this.Model.GetEntity( "ESP" );
				ISimpleTableReference simpleTableReference = GetSimpleTableReference( "ESP_EQUIP", entity );
				IModel model = this.Model;

				// Null tests return at once and bind nothing.
				if ( criteria.CableCatalogData.Operator == PredicateOperator.IS_NULL )
				{
					// O/P : STARFISH == null/not null
					return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( (IAttributeDefinition)entity.GetAttribute( "CableCatalogDataBO" ), simpleTableReference ), PredicateOperator.IS_NULL );
				}
				if ( criteria.CableCatalogData.Operator == PredicateOperator.IS_NOT_NULL )
				{
					// O/P : STARFISH == null/not null
					return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( (IAttributeDefinition)entity.GetAttribute( "CableCatalogDataBO" ), simpleTableReference ), PredicateOperator.IS_NOT_NULL );
				}
				// The parameter operand takes parameterBindings.Count as its index, and exactly
				// one value is then added, keeping positions aligned.
				if ( criteria.CableCatalogData.Operator == PredicateOperator.EQUAL_TO )
				{
					// O/P : STARFISH Operator FoundCableCatalogData
					IConditional output = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( (IAttributeDefinition)entity.GetAttribute( "CableCatalogDataBO" ), simpleTableReference ), PredicateOperator.EQUAL_TO,
																					  StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "CableCatalogDataBOParamName", 0 ) );
					// The catalog object is converted with ToImpl and its root part is fetched
					// with EntityCreateOption.NonNull before PipesimId is read; that int becomes
					// the bound value.
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( this.ToImpl<CableCatalogDataSeabedImpl>( criteria.CableCatalogData.SingletonConstraintValue ).GetRootPart( EntityCreateOption.NonNull ).GetInt( "PipesimId" ) ) ) );
					return output;
				}
				if ( criteria.CableCatalogData.Operator == PredicateOperator.NOT_EQUAL_TO )
				{
					// O/P : STARFISH Operator FoundCableCatalogData
					IConditional output = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( (IAttributeDefinition)entity.GetAttribute( "CableCatalogDataBO" ), simpleTableReference ), PredicateOperator.NOT_EQUAL_TO,
																					  StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "CableCatalogDataBOParamName", 0 ) );
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( this.ToImpl<CableCatalogDataSeabedImpl>( criteria.CableCatalogData.SingletonConstraintValue ).GetRootPart( EntityCreateOption.NonNull ).GetInt( "PipesimId" ) ) ) );
					return output;
				}
				// For IN, a set of catalog objects becomes one int array bound at a single slot.
				// For example, three objects become an array of their three PipesimId values.
				if ( criteria.CableCatalogData.Operator == PredicateOperator.IN )
				{
					// O/P : STARFISH Operator FoundCableCatalogData
					IConditional output = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( (IAttributeDefinition)entity.GetAttribute( "CableCatalogDataBO" ), simpleTableReference ), PredicateOperator.IN,
																					  StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "CableCatalogDataBOParamName", 0 ) );
					if ( criteria.CableCatalogData.SetConstraintValues != null )
					{
						// The array is sized to the set count, so an empty set binds an empty
						// array.
						System.Int32[] iDArray = new System.Int32[criteria.CableCatalogData.SetConstraintValues.Count];
						for ( int i = 0; i < criteria.CableCatalogData.SetConstraintValues.Count; i++ )
						{
							// Positions in the array follow the order of SetConstraintValues.
							iDArray[i] = this.ToImpl<CableCatalogDataSeabedImpl>( criteria.CableCatalogData.SetConstraintValues[i] ).GetRootPart( EntityCreateOption.NonNull ).GetInt( "PipesimId" );
						}
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( iDArray ) ) );
					}
					else
					{
						// Without a set, the single constraint value is bound as one int, so IN is
						// still given exactly one binding.
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( this.ToImpl<CableCatalogDataSeabedImpl>( criteria.CableCatalogData.SingletonConstraintValue ).GetRootPart( EntityCreateOption.NonNull ).GetInt( "PipesimId" ) ) ) );
					}
					return output;
				}
				// NOT_IN builds its value the same way as IN, with the negated operator.
				if ( criteria.CableCatalogData.Operator == PredicateOperator.NOT_IN )
				{
					// O/P : STARFISH Operator FoundCableCatalogData
					IConditional output = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( (IAttributeDefinition)entity.GetAttribute( "CableCatalogDataBO" ), simpleTableReference ), PredicateOperator.NOT_IN,
																					  StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "CableCatalogDataBOParamName", 0 ) );
					if ( criteria.CableCatalogData.SetConstraintValues != null )
					{
						System.Int32[] iDArray = new System.Int32[criteria.CableCatalogData.SetConstraintValues.Count];
						for ( int i = 0; i < criteria.CableCatalogData.SetConstraintValues.Count; i++ )
						{
							iDArray[i] = this.ToImpl<CableCatalogDataSeabedImpl>( criteria.CableCatalogData.SetConstraintValues[i] ).GetRootPart( EntityCreateOption.NonNull ).GetInt( "PipesimId" );
						}
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( iDArray ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( this.ToImpl<CableCatalogDataSeabedImpl>( criteria.CableCatalogData.SingletonConstraintValue ).GetRootPart( EntityCreateOption.NonNull ).GetInt( "PipesimId" ) ) ) );
					}
					return output;
				}
				// No binding is added on this path, so parameterBindings is left as the caller
				// passed it.
				return null;
			}

			#endregion

			#region GetCableLengthBelowPump

			/// <summary>
			/// Same steps as GetBaseFrequency, applied to the CableLengthBelowPump attribute with a
			/// double parameter.
			/// </summary>
			protected IConditional GetCableLengthBelowPump( ESPAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings )
			{
				IConditional output = null;
				ISimpleTableReference simpleTableReference = GetSimpleTableReference( "ESP_EQUIP", this.Model.GetEntity( "ESP" ) );

				// Null tests bind nothing and keep later parameter positions unchanged.
				if ( criteria.CableLengthBelowPump.Operator == PredicateOperator.IS_NULL || criteria.CableLengthBelowPump.Operator == PredicateOperator.IS_NOT_NULL )
				{
					// O/P : STARFISH == null/not null
					output = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( simpleTableReference.QueryEntity.GetAttribute( "CableLengthBelowPump" ), simpleTableReference ), criteria.CableLengthBelowPump.Operator );
				}
				else if ( criteria.CableLengthBelowPump.Operator != PredicateOperator.BETWEEN && criteria.CableLengthBelowPump.Operator != PredicateOperator.NOT_BETWEEN )
				{
					// Taken before the Add so the operand index equals the position of the value
					// appended below.
					System.Int32 parameterIndex = parameterBindings.Count; // Parameter will be added to end of list.
					output = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( simpleTableReference.QueryEntity.GetAttribute( "CableLengthBelowPump" ), simpleTableReference ), criteria.CableLengthBelowPump.Operator,
																		 StarfishQueryFactory.CreateParameterOperand( parameterIndex, QueryDataTypes.DOUBLE, "BaseFrequencyParamName" ) ); // O/P : STARFISH Operator FoundCableLengthBelowPump

					// A set is bound as one double array at one slot; otherwise the single value
					// is bound.
					if ( criteria.CableLengthBelowPump.SetConstraintValues != null )
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (System.Double[])criteria.CableLengthBelowPump.SetConstraintValues ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.CableLengthBelowPump.SingletonConstraintValue ) ) );
					}
					return output;
				}
				// Reached by the null-test branch with its predicate, or with null for BETWEEN and
				// NOT_BETWEEN.
				return output;
			}

			#endregion

			#region GetCasingID

			/// <summary>
			/// Same steps as GetBaseFrequency, applied to the CasingID attribute with a double
			/// parameter.
			/// </summary>
			protected IConditional GetCasingID( ESPAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings )
			{
				IConditional output = null;
				ISimpleTableReference simpleTableReference = GetSimpleTableReference( "ESP_EQUIP", this.Model.GetEntity( "ESP" ) );

				// Unary null tests carry no value and add no binding.
				if ( criteria.CasingID.Operator == PredicateOperator.IS_NULL || criteria.CasingID.Operator == PredicateOperator.IS_NOT_NULL )
				{
					// O/P : STARFISH == null/not null
					output = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( simpleTableReference.QueryEntity.GetAttribute( "CasingID" ), simpleTableReference ), criteria.CasingID.Operator );
				}
				else if ( criteria.CasingID.Operator != PredicateOperator.BETWEEN && criteria.CasingID.Operator != PredicateOperator.NOT_BETWEEN )
				{
					// The current count is the index the appended value will receive.
					System.Int32 parameterIndex = parameterBindings.Count; // Parameter will be added to end of list.
					output = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( simpleTableReference.QueryEntity.GetAttribute( "CasingID" ), simpleTableReference ), criteria.CasingID.Operator,
																		 StarfishQueryFactory.CreateParameterOperand( parameterIndex, QueryDataTypes.DOUBLE, "BaseFrequencyParamName" ) ); // O/P : STARFISH Operator FoundCasingID

					// A set becomes one double array binding; without a set, the single value is
					// bound.
					if ( criteria.CasingID.SetConstraintValues != null )
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (System.Double[])criteria.CasingID.SetConstraintValues ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.CasingID.SingletonConstraintValue ) ) );
					}
					return output;
				}
				// Null here means the operator was BETWEEN or NOT_BETWEEN and nothing was bound.
				return output;
			}

			#endregion
		}

		#endregion
	}
	#endregion
}
