/*
 * Translates geographic survey query criteria into Starfish query conditions, parameter bindings
 * and orderings over the "Survey" entity. The nested QueryProcessor handles Latitude, Longitude
 * and IsVertex itself, then hands the same criteria and lists to its
 * DeviationSurveySeabedImplAccessor base for the rest. Each Get method builds one predicate
 * against the "root" table alias. For value comparisons it also appends the matching value to
 * parameterBindings, where a value's position is its parameter index. Boolean IsVertex values are
 * converted to integers before they are bound.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// <b>GeographicSurveySeabedImplAccessor</b> is the implementation accessor for 
    /// IImplGeographicSurvey mapped to the Seabed data store.
    /// </summary>
    public partial class GeographicSurveySeabedImplAccessor : ImplAccessor<IImplGeographicSurvey>, IAbstractEntityImplAccessor<IImplGeographicSurvey>
    {
		/// <summary>
		/// Reuses the deviation survey query processing and overrides the root entity, the subtype
		/// names and the primary key for surveys.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : DeviationSurveySeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Passes the meta model to the base, which exposes it as Model.
			/// </summary>
			public QueryProcessor(IModel metaModel) : base( metaModel )
			{
			}

		    protected override string RootEntityTypeName 
		    {
		    	get { return "Survey"; }
		    }

            /// <summary>
            /// Returns the shared static array itself, not a copy.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }			
			/// <summary>
			/// Builds the IsVertex predicate. IS_NULL and IS_NOT_NULL need no value, so they yield
			/// a unary predicate and bind nothing. BETWEEN and NOT_BETWEEN fall through both
			/// branches and produce null. Any other operator yields a binary predicate against an
			/// INTEGER parameter.
			/// </summary>
			protected IConditional GetIsVertex( GeographicSurveyAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings ) 
			{
				IConditional conditional = null;
	     		ISimpleTableReference rightTableRef = 
		            GetSimpleTableReference( "root",  Model.GetEntity( "Survey" ) );
				
				if ( criteria.IsVertex.Operator == PredicateOperator.IS_NULL || 
				     criteria.IsVertex.Operator == PredicateOperator.IS_NOT_NULL )
				{
					conditional = StarfishQueryFactory.CreatePredicate( 
			            StarfishQueryFactory.CreateAttributeOperand(
				    			( rightTableRef.QueryEntity ).GetAttribute( "IsVertex" ), rightTableRef ), 
						criteria.IsVertex.Operator );
					
					return conditional;
				}
				
				if ( criteria.IsVertex.Operator != PredicateOperator.BETWEEN &&
					 criteria.IsVertex.Operator != PredicateOperator.NOT_BETWEEN )
				{
					// The parameter index is read from parameterBindings.Count before the value is
					// added, so it points at the slot filled just below. For example, with two
					// bindings already present, the operand uses index 2 and the new value lands
					// at position 2.
					conditional = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand( 
								( rightTableRef.QueryEntity ).GetAttribute( "IsVertex" ), rightTableRef ), 
							criteria.IsVertex.Operator,
							StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, 
				                QueryDataTypes.INTEGER, "p" ) );

					if ( criteria.IsVertex.SetConstraintValues != null )
					{
						// A set of values must be a List<bool>, or the cast throws. Each bool is
						// converted to an int so the bound array matches the INTEGER parameter
						// type.
						int[] transformedValue = new int[criteria.IsVertex.SetConstraintValues.Count];
						List<bool> plainValue = (List<bool>) criteria.IsVertex.SetConstraintValues;

						for ( int valuesCount = 0; valuesCount < criteria.IsVertex.SetConstraintValues.Count; valuesCount++ )
						{
							transformedValue[valuesCount] = 
			           				GeographicSurveySeabedImpl.ConvertToInt32Internal( plainValue[valuesCount] );
						}
					
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( 
							StarfishQueryFactory.CreateDataValue( transformedValue ) ) );
					}
					else
					{
						// A single value is converted the same way and bound on its own.
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(
				        	StarfishQueryFactory.CreateDataValue(
								GeographicSurveySeabedImpl.ConvertToInt32Internal( criteria.IsVertex.SingletonConstraintValue )))); 
					}

					return conditional;
				}
				
		        return conditional; // Null since the criteria didn't call for any condition
			}

			/// <summary>
			/// Works like GetIsVertex but for Latitude, with a DOUBLE parameter and no value
			/// conversion. A set of values must be a double[], or the cast throws.
			/// </summary>
			protected IConditional GetLatitude( GeographicSurveyAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings ) 
			{
				IConditional conditional = null;
	     		ISimpleTableReference rightTableRef = 
		            GetSimpleTableReference( "root",  Model.GetEntity( "Survey" ) );
				
				if ( criteria.Latitude.Operator == PredicateOperator.IS_NULL || 
				     criteria.Latitude.Operator == PredicateOperator.IS_NOT_NULL )
				{
					conditional = StarfishQueryFactory.CreatePredicate( 
			            StarfishQueryFactory.CreateAttributeOperand(
				    			( rightTableRef.QueryEntity ).GetAttribute( "Latitude" ), rightTableRef ), 
						criteria.Latitude.Operator );
					
					return conditional;
				}
				
				if ( criteria.Latitude.Operator != PredicateOperator.BETWEEN &&
					 criteria.Latitude.Operator != PredicateOperator.NOT_BETWEEN )
				{
					conditional = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand( 
								( rightTableRef.QueryEntity ).GetAttribute( "Latitude" ), rightTableRef ), 
							criteria.Latitude.Operator,
							StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, 
				                QueryDataTypes.DOUBLE, "p" ) );

					if ( criteria.Latitude.SetConstraintValues != null )
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(
			 				StarfishQueryFactory.CreateDataValue( (double[]) criteria.Latitude.SetConstraintValues ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(
			     			StarfishQueryFactory.CreateDataValue( criteria.Latitude.SingletonConstraintValue ) ) );
					}

					return conditional;
				}
				
		        return conditional; // Null since the criteria didn't call for any condition
			}

			/// <summary>
			/// Mirrors GetLatitude for the Longitude attribute.
			/// </summary>
			protected IConditional GetLongitude( GeographicSurveyAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings ) 
			{
				IConditional conditional = null;
	     		ISimpleTableReference rightTableRef = 
		            GetSimpleTableReference( "root",  Model.GetEntity( "Survey" ) );
				
				if ( criteria.Longitude.Operator == PredicateOperator.IS_NULL || 
				     criteria.Longitude.Operator == PredicateOperator.IS_NOT_NULL )
				{
					conditional = StarfishQueryFactory.CreatePredicate( 
			            StarfishQueryFactory.CreateAttributeOperand(
				    			( rightTableRef.QueryEntity ).GetAttribute( "Longitude" ), rightTableRef ), 
						criteria.Longitude.Operator );
					
					return conditional;
				}
				
				if ( criteria.Longitude.Operator != PredicateOperator.BETWEEN &&
					 criteria.Longitude.Operator != PredicateOperator.NOT_BETWEEN )
				{
					conditional = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand( 
								( rightTableRef.QueryEntity ).GetAttribute( "Longitude" ), rightTableRef ), 
							criteria.Longitude.Operator,
							StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, 
				                QueryDataTypes.DOUBLE, "p" ) );

					if ( criteria.Longitude.SetConstraintValues != null )
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(
			 				StarfishQueryFactory.CreateDataValue( (double[]) criteria.Longitude.SetConstraintValues ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(
			     			StarfishQueryFactory.CreateDataValue( criteria.Longitude.SingletonConstraintValue ) ) );
					}

					return conditional;
				}
				
		       return conditional; // Null since the criteria didn't call for any condition
			}

			/// <summary>
			/// The key is the single PointNo attribute of the root Survey table.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition rootEntity = Model.GetEntity( "Survey" );

				return new IOperand[] {
					        StarfishQueryFactory.CreateAttributeOperand(
					            rootEntity.GetAttribute( "PointNo" ),
					            GetSimpleTableReference( "root", rootEntity ) ) };
			}		
			/// <summary>
			/// Handles Latitude, Longitude and IsVertex whenever each is present. A condition is
			/// added only if an operator is set, and AddIfNonNull drops the null that BETWEEN
			/// produces. The ordering is added whenever the criterion exists, even without an
			/// operator. These blocks run in this order and before the base call, so their
			/// parameter bindings come first in parameterBindings.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				// Cast to the type of query criteria object generated by the accessor

				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory StarfishModelTools_2_8_1_QueryFactory =
						new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();

				// Throws InvalidCastException if called with any other criteria type.
				GeographicSurveyAccessor.QueryCriteria criteria = (GeographicSurveyAccessor.QueryCriteria) xcriteria;

				bool retVal = true;

				if ( criteria.Latitude != null )
				{
					if ( criteria.Latitude.Operator != null )
					{
						AddIfNonNull( conditions, GetLatitude(
							criteria, parameterBindings ) );						
					}

					ISimpleTableReference rightTableRef = 
						GetSimpleTableReference( "root",  Model.GetEntity( "Survey" ) );
						
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand(
					   (rightTableRef.QueryEntity).GetAttribute( 
				   				"Latitude" ), rightTableRef ),
					     	criteria.Latitude.Ordering, 
						    criteria.Latitude.OrderRank );
				}

				if ( criteria.Longitude != null )
				{
					if ( criteria.Longitude.Operator != null )
					{
						AddIfNonNull( conditions, GetLongitude(
							criteria, parameterBindings ) );						
					}

					ISimpleTableReference rightTableRef = 
						GetSimpleTableReference( "root",  Model.GetEntity( "Survey" ) );
						
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand(
					   (rightTableRef.QueryEntity).GetAttribute( 
				   				"Longitude" ), rightTableRef ),
					     	criteria.Longitude.Ordering, 
						    criteria.Longitude.OrderRank );
				}

				if ( criteria.IsVertex != null )
				{
					if ( criteria.IsVertex.Operator != null )
					{
						AddIfNonNull( conditions, GetIsVertex(
							criteria, parameterBindings ) );						
					}

					ISimpleTableReference rightTableRef = 
						GetSimpleTableReference( "root",  Model.GetEntity( "Survey" ) );
						
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand(
					   (rightTableRef.QueryEntity).GetAttribute( 
				   				"IsVertex" ), rightTableRef ),
					     	criteria.IsVertex.Ordering, 
						    criteria.IsVertex.OrderRank );
				}

				// The method's result is whatever the base call returns.
				retVal = base.MakeQueryFromCriteria( xcriteria, conditions, parameterBindings );
				
				return retVal;
			}

			/// <summary>
			/// The two concrete survey subtypes, which are the same type names the accessor map and
			/// IsCompatibleRootPart accept.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[] { "SimpleGeographicSurvey", "DetailedGeographicSurvey" };
		}
    }
}
