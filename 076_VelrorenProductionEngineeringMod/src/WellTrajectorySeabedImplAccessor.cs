/*
 * Maps well trajectory domain objects onto a Seabed data store. The accessor creates and deletes
 * trajectory implementation objects, translates facade property names into stored attribute names,
 * and primes the measurements relationship. Its nested query processor turns trajectory query
 * criteria into predicates, parameter bindings and orderings. Instances come only from the static
 * Create factory, and the constructor hooks the removal event so that removing an implementation
 * first asks the matching facade accessor for consent. The query builders share one pattern: each
 * predicate refers to a parameter slot numbered by the current count of parameter bindings, and
 * the value for that slot is appended straight afterwards, so slot numbers and list positions stay
 * aligned.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;

	[Description( "<b>WellTrajectorySeabedImplAccessor</b> is the implementation accessor for IImplWellTrajectory mapped to the Seabed data store." )]
    [ExcludeFromCodeCoverage]
	public partial class WellTrajectorySeabedImplAccessor : ImplAccessor<IImplWellTrajectory>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// Private constructor for factory creation.
		/// </summary>
		private WellTrajectorySeabedImplAccessor( OdtDataSource dataSource,
            IDomainObjectHost host,
            IDomainObjectAssociationService<AbstractDOGObject> associationService )
			: base( dataSource, host, associationService )
		{
            // Subscribing here ties every instance to the facade consent check in OnImplRemoving.
            // Without it, removal would go ahead without giving the facade accessor's
            // OnFacadeDeleting a chance to cancel it.
            ImplRemoving += this.OnImplRemoving;
		}

		/// <summary>
		/// Reports the well trajectory entity name, held in the static s_designEntityType, as the
		/// model type this accessor serves.
		/// </summary>
		protected override StringDataModelType DataModelType { get { return s_designEntityType; } }

        /// <summary>
        /// Exposes the inherited OnImplRemoving(imp) check to other types in the assembly and
        /// returns its result unchanged. The private event handler of the same name takes different
        /// parameters and is not called from here.
        /// </summary>
        internal bool OnImplRemoving_FirstCase( IImplWellTrajectory imp )
        {
            return base.OnImplRemoving( imp );
        }

		/// <summary>
		/// The constructor is private, so this factory is the only way to get an instance, and the
		/// constructor's event subscription is always in place. The three arguments go straight to
		/// the base accessor.
		/// </summary>
		internal static WellTrajectorySeabedImplAccessor Create( OdtDataSource dataSource,
            IDomainObjectHost host,
            IDomainObjectAssociationService<AbstractDOGObject> associationService )
		{
			return new WellTrajectorySeabedImplAccessor( dataSource, host, associationService );
		}

		#region IAbstractEntityImplAccessor<IImplModelItem> Members

		/// <summary>
		/// Explicit interface member, so callers working with the model-item abstraction can fetch
		/// a trajectory by durable id. It forwards to the typed GetImpl, and the result widens to
		/// IImplModelItem.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl( DurableId id )
		{
			return GetImpl( id );
		}

		#endregion IAbstractEntityImplAccessor<IImplModelItem> Members

		/// <summary>
		/// Maps a facade property name to stored attribute names. Each property handled here lives
		/// on the root record, so partName is null and a single attribute name is returned with
		/// true. Most attributes share the property's name, but LastModified and LastModifiedBy map
		/// to SealRevisionDate and SealRevisionUserId. Measurements and any unrecognised name fall
		/// through to the base implementation.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty( string propertyName, out string partName, out IList<string> attributeNames )
		{
			switch( propertyName )
			{
				case PropertyNames.Is2D:
					partName = null;
					attributeNames = new string[]
					{
						"Is2D"
					};

					return true;

				case PropertyNames.DeviationRelativeDepth:
					partName = null;
					attributeNames = new string[]
					{
						"DeviationRelativeDepth"
					};

					return true;

				case PropertyNames.TrajectoryDependantParameter:
					partName = null;
					attributeNames = new string[]
					{
						"TrajectoryDependantParameter"
					};

					return true;

				case PropertyNames.SurveyType:
					partName = null;
					attributeNames = new string[]
					{
						"SurveyType"
					};

					return true;

				case PropertyNames.CalculateUsingTangentialMethod:
					partName = null;
					attributeNames = new string[]
					{
						"CalculateUsingTangentialMethod"
					};

					return true;

				case PropertyNames.Id:
					partName = null;
					attributeNames = new string[]
					{
						"Id"
					};

					return true;

				case PropertyNames.InternalId:
					partName = null;
					attributeNames = new string[]
					{
						"InternalId"
					};

					return true;

				// The stored attribute name differs from the property name here; the same holds
				// for LastModifiedBy below.
				case PropertyNames.LastModified:
					partName = null;
					attributeNames = new string[]
					{
						"SealRevisionDate"
					};

					return true;

				case PropertyNames.LastModifiedBy:
					partName = null;
					attributeNames = new string[]
					{
						"SealRevisionUserId"
					};

					return true;

				// Measurements is deliberately left unmapped here. It is resolved as a
				// relationship through PrimeRelationship, so its lookup is left to the base class.
				case PropertyNames.Measurements:
				default:
					break;
			}

			return base.GetPartAndAttributeForProperty( propertyName, out partName, out attributeNames );
		}

		/// <summary>
		/// Returns an empty array whatever the part name is, null or empty included, so trajectory
		/// queries gain no part-specific conditions or parameters from this method.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters( string partName,
            IModel metaModel,
            IStructuredQueryFactory queryFactory,
            ImplAccessor<IImplWellTrajectory>.GetSimpleTableReference getSimpleTableReference,
            IDictionary<string, ISimpleTableReference> tableReferences,
            IList<IValueOperand> parameterBindings,
            IList<IConditional> conditions,
            IList<IJoinedTableReference> joins,
            IList<string> otherAttributes )
		{
			IEntityDefinition designEntity = metaModel.GetEntity( XmlModels.EdmNames.WellTrajectoryEntityName );

			// get the main table reference
			ISimpleTableReference t0 = getSimpleTableReference( TableAlias0, designEntity );

			if( string.IsNullOrEmpty( partName ) )
			{
				return new string[] { };
			}

			return new string[] { };
		}

		/// <summary>
		/// Explicit interface member that forwards to the typed HasImpl with the same durable id.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl( DurableId id )
		{
			return HasImpl( id );
		}

		/// <summary>
		/// Event handler hooked in the constructor. It resolves the facade object and its facade
		/// accessor for the implementation being removed. When a facade exists and its accessor's
		/// OnFacadeDeleting returns false, the event is cancelled, which vetoes the removal. When
		/// ToFacade yields null, the event is left untouched.
		/// </summary>
		private void OnImplRemoving( object sender, ImplDeletingEventArgs<IImplWellTrajectory> e )
		{
			WellTrajectory dobj = this.Host.Admin.ToFacade<WellTrajectory>( e.Impl );

			var fa = ( Accessor<WellTrajectory, IImplWellTrajectory> )this.Host.Admin.GetFacadeAccessor( e.Impl );

			if( dobj != null && !fa.OnFacadeDeleting( dobj ) )
			{
				e.SetCancelled( );
			}
		}

		#region ImplAccessor<T> Members

		/// <summary>
		/// Builds a new implementation from initial value pairs. It passes in the shared cache,
		/// this accessor as owner, and the data source.
		/// </summary>
		protected override IImplWellTrajectory MakeNewImpl( object[] initValuePairs )
		{
			return new WellTrajectorySeabedImpl( this.Cache, this, this.DataSource, initValuePairs );
		}

		/// <summary>
		/// Wraps an already loaded root data object. The cast to DataObject throws if rootPart is
		/// some other IDictionaryObjectEx type. The new implementation is registered in ImplCache
		/// before it is returned.
		/// </summary>
		protected override IImplWellTrajectory MakeNewImpl( IDictionaryObjectEx rootPart )
		{
            IImplWellTrajectory imp =  new WellTrajectorySeabedImpl( this.Cache, this, this.DataSource, (DataObject)rootPart );

            this.ImplCache.Register( imp );

            WellTrajectory dobj = this.Host.Admin.ToFacade<WellTrajectory>( imp );

            return imp;
		}

		/// <summary>
		/// Explicit interface member that forwards to the typed overload, so cache registration
		/// also happens for callers using the model-item abstraction.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl( IDictionaryObjectEx rootPart )
		{
			return MakeNewImpl( rootPart );
		}

		/// <summary>
		/// Each call returns a fresh nested QueryProcessor bound to the given meta-model, so no
		/// query state carries over between calls.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor( IModel metaModel )
		{
			return new QueryProcessor( metaModel );
		}

		/// <summary>
		/// The checks short-circuit in order. An implementation that is not IsGood is refused at
		/// once. Next, the Seabed implementation deletes its own data. Only if that succeeds does
		/// the base accessor finish the deletion. The cast throws if impl is not a
		/// WellTrajectorySeabedImpl.
		/// </summary>
		public override bool DeleteImpl( IImplWellTrajectory impl )
		{
			return impl.IsGood && ( ( WellTrajectorySeabedImpl )impl ).Delete( ) && base.DeleteImpl( impl );
		}

		/// <summary>
		/// Only the Measurements relationship is handled here. Measurement records are found
		/// through their WellTrajectory column, which points back at each trajectory. The first
		/// lambda reads the owning trajectory of a measurement, and the second passes results to
		/// that owner's UpdateMeasurementsCache. Every other relationship name goes to the base
		/// class.
		/// </summary>
		public override ICollection<IDomainObjectImpl> PrimeRelationship( IEnumerable<IImplWellTrajectory> objects, string relationshipName, string[] propertyNames )
		{
			if( relationshipName == PropertyNames.Measurements )
			{
				return PrimeSimpleInverseRelationship<IImplTrajectoryMeasurement>( objects,
					XmlModels.EdmNames.TrajectoryMeasurementEntityName,
					TrajectoryMeasurementSeabedImpl.ColumnNames.WellTrajectory,
					propertyNames,
					x => x.WellTrajectory,
					( x, y ) => ( ( WellTrajectorySeabedImpl )x ).UpdateMeasurementsCache( y ) );
			}

			return base.PrimeRelationship( objects, relationshipName, propertyNames );
		}

		#endregion ImplAccessor<T> Members

		/// <summary>
		/// Shared by all instances. It is built once from the well trajectory entity name and
		/// returned by DataModelType.
		/// </summary>
		private static StringDataModelType s_designEntityType = new StringDataModelType( XmlModels.EdmNames.WellTrajectoryEntityName );

		#region Query Processor

		[ExcludeFromCodeCoverage]
		internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="QueryProcessor"/> class.
			/// </summary>
			/// <param name="metaModel">Meta-model.</param>
			public QueryProcessor( IModel metaModel )
				: base( metaModel )
			{ }

			/// <summary>
			/// Names the root entity the inherited query logic works against. It matches the single
			/// entry in ms_ConcreteSubtypeNames.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get { return XmlModels.EdmNames.WellTrajectoryEntityName; }
			}

			/// <summary>
			/// Builds the condition for the tangential-method flag. IS_NULL and IS_NOT_NULL need no
			/// value, so a unary predicate is returned and nothing is added to parameterBindings.
			/// For the other, non-range operators, a binary predicate is built against the flag's
			/// INTEGER column, and the bound value comes from ConvertToInt32Internal applied to the
			/// boolean criterion.
			/// </summary>
			protected IConditional GetCalculateUsingTangentialMethod( WellTrajectoryAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
			{
				IConditional predicate = null;

				ISimpleTableReference t0 = GetSimpleTableReference( TableAlias0, Model.GetEntity( XmlModels.EdmNames.WellTrajectoryEntityName ) );

				if( criteria.CalculateUsingTangentialMethod.Operator == PredicateOperator.IS_NULL ||
					criteria.CalculateUsingTangentialMethod.Operator == PredicateOperator.IS_NOT_NULL )
				{
					predicate = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( t0.QueryEntity.GetAttribute( WellTrajectorySeabedImpl.ColumnNames.CalculateUsingTangentialMethod ), t0 ), criteria.CalculateUsingTangentialMethod.Operator );

					return predicate;
				}

				if( criteria.CalculateUsingTangentialMethod.Operator != PredicateOperator.BETWEEN &&
					criteria.CalculateUsingTangentialMethod.Operator != PredicateOperator.NOT_BETWEEN )
				{
					// The parameter index is read before the value is appended. Example: with two
					// bindings already present, the operand gets index 2, and the value added
					// below becomes element 2 of the list.
					predicate = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( t0.QueryEntity.GetAttribute( WellTrajectorySeabedImpl.ColumnNames.CalculateUsingTangentialMethod ), t0 ), criteria.CalculateUsingTangentialMethod.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "" ) );

					// A set of values, when present, is used instead of the singleton value. The
					// whole set is converted into one int array and bound as a single value in the
					// one parameter slot.
					if( criteria.CalculateUsingTangentialMethod.SetConstraintValues != null )
					{
						int[] intArray = new int[criteria.CalculateUsingTangentialMethod.SetConstraintValues.Count];
						// The cast requires the criterion's set to be an actual List<bool>; any
						// other collection type throws InvalidCastException here.
						var theList = ( List<bool> )criteria.CalculateUsingTangentialMethod.SetConstraintValues;

						for( int i = 0; i < criteria.CalculateUsingTangentialMethod.SetConstraintValues.Count; ++i )
						{
							intArray[i] = WellTrajectorySeabedImpl.ConvertToInt32Internal( theList[i] );
						}

						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( intArray ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( WellTrajectorySeabedImpl.ConvertToInt32Internal( criteria.CalculateUsingTangentialMethod.SingletonConstraintValue ) ) ) );
					}

					return predicate;
				}

				return predicate;
			}

			/// <summary>
			/// Returns the static array whose only entry is the well trajectory entity name.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Follows the same pattern as GetCalculateUsingTangentialMethod, with two differences.
			/// The property is stored in the DeviationReferenceDepthType column, whose name differs
			/// from the property's. That column is text, so the parameter is NVARCHAR and
			/// ReferenceDepthOption values pass through ConvertToString.
			/// </summary>
			protected IConditional GetDeviationRelativeDepth( WellTrajectoryAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
			{
				IConditional predicate = null;

				ISimpleTableReference t0 = GetSimpleTableReference( TableAlias0, Model.GetEntity( XmlModels.EdmNames.WellTrajectoryEntityName ) );

				if( criteria.DeviationRelativeDepth.Operator == PredicateOperator.IS_NULL ||
					criteria.DeviationRelativeDepth.Operator == PredicateOperator.IS_NOT_NULL )
				{
					predicate = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( t0.QueryEntity.GetAttribute( WellTrajectorySeabedImpl.ColumnNames.DeviationReferenceDepthType ), t0 ), criteria.DeviationRelativeDepth.Operator );

					return predicate;
				}

				if( criteria.DeviationRelativeDepth.Operator != PredicateOperator.BETWEEN &&
					criteria.DeviationRelativeDepth.Operator != PredicateOperator.NOT_BETWEEN )
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( t0.QueryEntity.GetAttribute( WellTrajectorySeabedImpl.ColumnNames.DeviationReferenceDepthType ), t0 ), criteria.DeviationRelativeDepth.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, WellTrajectorySeabedImpl.ColumnNames.DeviationReferenceDepthType ) );

					if( criteria.DeviationRelativeDepth.SetConstraintValues != null )
					{
						string[] strArray = new string[criteria.DeviationRelativeDepth.SetConstraintValues.Count];
						// The set must be a List<ReferenceDepthOption>, or the cast throws. Each
						// option is converted to its stored string one by one, in list order.
						var theList = ( List<ReferenceDepthOption> )criteria.DeviationRelativeDepth.SetConstraintValues;

						for( int i = 0; i < criteria.DeviationRelativeDepth.SetConstraintValues.Count; ++i )
						{
							strArray[i] = WellTrajectorySeabedImpl.ConvertToString( theList[i] );
						}

						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( strArray ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( WellTrajectorySeabedImpl.ConvertToString( criteria.DeviationRelativeDepth.SingletonConstraintValue ) ) ) );
					}

					return predicate;
				}

				return predicate;
			}

			/// <summary>
			/// Same pattern again for the Is2D flag. It is stored as INTEGER, so the boolean
			/// criterion values are converted with ConvertToInt32Internal, whether there is a
			/// single value or a set.
			/// </summary>
			protected IConditional GetIs2D( WellTrajectoryAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
			{
				IConditional predicate = null;

				ISimpleTableReference t0 = GetSimpleTableReference( TableAlias0, Model.GetEntity( XmlModels.EdmNames.WellTrajectoryEntityName ) );

				if( criteria.Is2D.Operator == PredicateOperator.IS_NULL ||
					criteria.Is2D.Operator == PredicateOperator.IS_NOT_NULL )
				{
					predicate = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( t0.QueryEntity.GetAttribute( WellTrajectorySeabedImpl.ColumnNames.Is2D ), t0 ), criteria.Is2D.Operator );

					return predicate;
				}

				if( criteria.Is2D.Operator != PredicateOperator.BETWEEN &&
					criteria.Is2D.Operator != PredicateOperator.NOT_BETWEEN )
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( t0.QueryEntity.GetAttribute( WellTrajectorySeabedImpl.ColumnNames.Is2D ), t0 ), criteria.Is2D.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "" ) );

					if( criteria.Is2D.SetConstraintValues != null )
					{
						int[] intArray = new int[criteria.Is2D.SetConstraintValues.Count];
						var theList = ( List<bool> )criteria.Is2D.SetConstraintValues;

						for( int i = 0; i < criteria.Is2D.SetConstraintValues.Count; ++i )
						{
							intArray[i] = WellTrajectorySeabedImpl.ConvertToInt32Internal( theList[i] );
						}

						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( intArray ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( WellTrajectorySeabedImpl.ConvertToInt32Internal( criteria.Is2D.SingletonConstraintValue ) ) ) );
					}

					return predicate;
				}

				return predicate;
			}

			/// <summary>
			/// Returns null, so the AddIfNonNull call in MakeQueryFromCriteria adds no condition
			/// and no parameter binding for measurement criteria.
			/// </summary>
			protected IConditional GetMeasurements( WellTrajectoryAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
			{
				var metaEntity = this.Model.GetEntity( XmlModels.EdmNames.WellTrajectoryEntityName );
				ISimpleTableReference t0 = GetSimpleTableReference( TableAlias0, metaEntity );
				var metaModel = this.Model;

				return null;
			}

			/// <summary>
			/// Same pattern for the survey type. DeviationSurveyType values are converted to
			/// strings and compared against the NVARCHAR SurveyType column. A set must arrive as a
			/// List&lt;DeviationSurveyType&gt;.
			/// </summary>
			protected IConditional GetSurveyType( WellTrajectoryAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
			{
				IConditional predicate = null;

				ISimpleTableReference t0 = GetSimpleTableReference( TableAlias0, Model.GetEntity( XmlModels.EdmNames.WellTrajectoryEntityName ) );

				if( criteria.SurveyType.Operator == PredicateOperator.IS_NULL ||
					criteria.SurveyType.Operator == PredicateOperator.IS_NOT_NULL )
				{
					predicate = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( t0.QueryEntity.GetAttribute( WellTrajectorySeabedImpl.ColumnNames.SurveyType ), t0 ), criteria.SurveyType.Operator );

					return predicate;
				}

				if( criteria.SurveyType.Operator != PredicateOperator.BETWEEN &&
					criteria.SurveyType.Operator != PredicateOperator.NOT_BETWEEN )
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( t0.QueryEntity.GetAttribute( WellTrajectorySeabedImpl.ColumnNames.SurveyType ), t0 ), criteria.SurveyType.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, WellTrajectorySeabedImpl.ColumnNames.SurveyType ) );

					if( criteria.SurveyType.SetConstraintValues != null )
					{
						string[] strArray = new string[criteria.SurveyType.SetConstraintValues.Count];
						var theList = ( List<DeviationSurveyType> )criteria.SurveyType.SetConstraintValues;

						for( int i = 0; i < criteria.SurveyType.SetConstraintValues.Count; ++i )
						{
							strArray[i] = WellTrajectorySeabedImpl.ConvertToString( theList[i] );
						}

						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( strArray ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( WellTrajectorySeabedImpl.ConvertToString( criteria.SurveyType.SingletonConstraintValue ) ) ) );
					}

					return predicate;
				}

				return predicate;
			}

			/// <summary>
			/// Same pattern. TrajectoryDependantParameter values are stored in the TrajectoryType
			/// column, whose name differs from the property's, and are bound as NVARCHAR strings
			/// produced by ConvertToString.
			/// </summary>
			protected IConditional GetTrajectoryDependantParameter( WellTrajectoryAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
			{
				IConditional predicate = null;

				ISimpleTableReference t0 = GetSimpleTableReference( TableAlias0, Model.GetEntity( XmlModels.EdmNames.WellTrajectoryEntityName ) );

				if( criteria.TrajectoryDependantParameter.Operator == PredicateOperator.IS_NULL ||
					criteria.TrajectoryDependantParameter.Operator == PredicateOperator.IS_NOT_NULL )
				{
					predicate = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( t0.QueryEntity.GetAttribute( WellTrajectorySeabedImpl.ColumnNames.TrajectoryType ), t0 ), criteria.TrajectoryDependantParameter.Operator );

					return predicate;
				}

				if( criteria.TrajectoryDependantParameter.Operator != PredicateOperator.BETWEEN &&
					criteria.TrajectoryDependantParameter.Operator != PredicateOperator.NOT_BETWEEN )
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( t0.QueryEntity.GetAttribute( WellTrajectorySeabedImpl.ColumnNames.TrajectoryType ), t0 ), criteria.TrajectoryDependantParameter.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, WellTrajectorySeabedImpl.ColumnNames.TrajectoryType ) );

					if( criteria.TrajectoryDependantParameter.SetConstraintValues != null )
					{
						string[] strArray = new string[criteria.TrajectoryDependantParameter.SetConstraintValues.Count];
						var theList = ( List<TrajectoryDependantParameter> )criteria.TrajectoryDependantParameter.SetConstraintValues;

						for( int i = 0; i < criteria.TrajectoryDependantParameter.SetConstraintValues.Count; ++i )
						{
							strArray[i] = WellTrajectorySeabedImpl.ConvertToString( theList[i] );
						}

						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( strArray ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( WellTrajectorySeabedImpl.ConvertToString( criteria.TrajectoryDependantParameter.SingletonConstraintValue ) ) ) );
					}

					return predicate;
				}

				return predicate;
			}

			/// <summary>
			/// The primary key is the single InternalId attribute, read through the main table
			/// alias.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition entity = Model.GetEntity( XmlModels.EdmNames.WellTrajectoryEntityName );

				return
					new IOperand[]
					{
						StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute( WellTrajectorySeabedImpl.ColumnNames.InternalId ), GetSimpleTableReference( TableAlias0, entity ))
					};
			}

			/// <summary>
			/// Translates trajectory criteria into conditions and orderings. The cast throws if the
			/// criteria belong to another entity. Each property is handled only when its criterion
			/// object is non-null, and a predicate is built only when an operator is set. The fixed
			/// order of the property blocks therefore fixes the order in which parameter bindings
			/// are appended. The base processor's result becomes the return value.
			/// </summary>
			public override bool MakeQueryFromCriteria( AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings )
			{
				IStructuredQueryFactory starfishQueryFactory = new StructuredQueryFactory( );

				WellTrajectoryAccessor.QueryCriteria criteria = ( WellTrajectoryAccessor.QueryCriteria )xcriteria;
				bool ret = true;

				IEntityDefinition metaEntity;
				ISimpleTableReference tableRef;

				if( criteria.Is2D != null )
				{
					if( criteria.Is2D.Operator != null )
					{
						AddIfNonNull( conditions, GetIs2D( criteria, parameterBindings ) );
					}

					// The ordering is applied whenever the Is2D criterion exists, with or without
					// an operator. It uses the Is2D column on the main alias together with the
					// criterion's ordering and rank.
					ISimpleTableReference t1 = GetSimpleTableReference( TableAlias0, Model.GetEntity( XmlModels.EdmNames.WellTrajectoryEntityName ) );

					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( t1.QueryEntity.GetAttribute( WellTrajectorySeabedImpl.ColumnNames.Is2D ), t1 ), criteria.Is2D.Ordering, criteria.Is2D.OrderRank );
				}

				if( criteria.DeviationRelativeDepth != null )
				{
					if( criteria.DeviationRelativeDepth.Operator != null )
					{
						AddIfNonNull( conditions, GetDeviationRelativeDepth( criteria, parameterBindings ) );
					}

					if( criteria.DeviationRelativeDepth.Ordering != Ordering.None )
					{
						throw new NotImplementedException( );
					}
				}

				if( criteria.TrajectoryDependantParameter != null )
				{
					if( criteria.TrajectoryDependantParameter.Operator != null )
					{
						AddIfNonNull( conditions, GetTrajectoryDependantParameter( criteria, parameterBindings ) );
					}

					if( criteria.TrajectoryDependantParameter.Ordering != Ordering.None )
					{
						throw new NotImplementedException(  );
					}
				}

				if( criteria.SurveyType != null )
				{
					if( criteria.SurveyType.Operator != null )
					{
						AddIfNonNull( conditions, GetSurveyType( criteria, parameterBindings ) );
					}

					if( criteria.SurveyType.Ordering != Ordering.None )
					{
						throw new NotImplementedException( );
					}
				}

				if( criteria.CalculateUsingTangentialMethod != null )
				{
					if( criteria.CalculateUsingTangentialMethod.Operator != null )
					{
						AddIfNonNull( conditions, GetCalculateUsingTangentialMethod( criteria, parameterBindings ) );
					}

					// As with Is2D, ordering on the tangential-method column is registered even
					// when no filter operator was given.
					ISimpleTableReference t2 = GetSimpleTableReference( TableAlias0, Model.GetEntity( XmlModels.EdmNames.WellTrajectoryEntityName ) );
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( t2.QueryEntity.GetAttribute( WellTrajectorySeabedImpl.ColumnNames.CalculateUsingTangentialMethod ), t2 ), criteria.CalculateUsingTangentialMethod.Ordering, criteria.CalculateUsingTangentialMethod.OrderRank );
				}

				if( criteria.Measurements != null )
				{
					if( criteria.Measurements.Operator != null )
					{
						AddIfNonNull( conditions, GetMeasurements( criteria, parameterBindings ) );
					}

					if( criteria.Measurements.Ordering != Ordering.None )
					{
						throw new NotImplementedException( );
					}
				}

				// Runs after the trajectory-specific blocks, so any bindings the base processor
				// adds for inherited model-item criteria come after those added above.
				ret = base.MakeQueryFromCriteria( xcriteria, conditions, parameterBindings );

				// After the base call, the main alias is set to a fresh simple table reference for
				// the trajectory entity. This replaces any entry already stored in TableReferences
				// under that alias.
				TableReferences[TableAlias0] = StarfishQueryFactory.CreateSimpleTableReference( Model.GetEntity( XmlModels.EdmNames.WellTrajectoryEntityName ), TableAlias0 );
				metaEntity = Model.GetEntity( XmlModels.EdmNames.WellTrajectoryEntityName );
				tableRef = GetSimpleTableReference( TableAlias0, metaEntity );
				return ret;
			}

			/// <summary>
			/// Array of concrete subtypes for the data store for this data accessor's concrete type.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[]
			{
				XmlModels.EdmNames.WellTrajectoryEntityName
			};
		}

		#endregion Query Processor
	}
}
