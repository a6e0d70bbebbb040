/*
 * Maps the EngineKeywords entity onto the Seabed data store by creating EngineKeywordsSeabedImpl
 * objects, naming the stored attribute behind each property, and turning keyword query criteria
 * into conditions, parameter bindings and ordering. Creating an impl from a root part registers it
 * in ImplCache and builds its facade through Host.Admin. The ImplRemoving handler lets the facade
 * accessor veto a removal, and DeleteImpl deletes the Seabed impl before the base accessor's own
 * delete runs. Explicit members for IImplEquipment, IImplNamedItem and IImplModelItem forward to
 * the same GetImpl, HasImpl and MakeNewImpl, so the entity can be reached through any of those
 * abstract types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using QueryImpl = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>EngineKeywordsSeabedImplAccessor</b> is the implementation accessor for IImplEngineKeywords mapped to the Seabed data store.
	/// </summary>
	[Description( "<b>EngineKeywordsSeabedImplAccessor</b> is the implementation accessor for IImplEngineKeywords mapped to the Seabed data store." )]
	[ExcludeFromCodeCoverage]
	public class EngineKeywordsSeabedImplAccessor : ImplAccessor<IImplEngineKeywords>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Constructors
		
		/// <summary>
		/// Private, so instances come only from Create; each instance subscribes its own removal
		/// handler here, before any impl can be removed through it.
		/// </summary>
		private EngineKeywordsSeabedImplAccessor( Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService )
			: base(dataSource, host, associationService)
		{
			ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplEngineKeywords>>( OnImplRemovingHandler );
		}

		#endregion Constructors

		#region Protected Properties

		/// <summary>
		/// Returns the static instance, so every accessor of this class reports the same data model
		/// type.
		/// </summary>
		protected override StringDataModelType DataModelType { get { return ms_DataModelType; } }

		#endregion Protected Properties

		#region Internal Methods


		/// <summary>
		/// Exposes the protected OnImplRemoving to code in the same assembly and passes its bool
		/// result back unchanged.
		/// </summary>
		internal bool RaiseImplRemoving( IImplEngineKeywords impl )
		{
			return OnImplRemoving( impl );
		}
		#endregion Internal Methods

		#region Internal Static Methods

		internal static EngineKeywordsSeabedImplAccessor Create( Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService )
		{
			return new EngineKeywordsSeabedImplAccessor(dataSource, host, associationService );
		}

		#endregion Internal Static Methods

		#region Private Fields

		/// <summary>
		/// One shared instance for all accessors of this class, created once with the entity name.
		/// </summary>
		private static StringDataModelType ms_DataModelType = new StringDataModelType( "EngineKeywords" );

		#endregion Private Fields

		#region Non-Public Interface Methods
		
		/// <summary>
		/// Forwards to the typed GetImpl; this compiles because IImplEngineKeywords converts
		/// implicitly to IImplModelItem, and the same holds for the two members below.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl( DurableId id )
		{
			return GetImpl( id );
		}

		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl( DurableId id )
		{
			return GetImpl( id );
		}

		IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl( DurableId id )
		{
			return GetImpl( id );
		}

		#endregion Non-Public Interface Methods


		#region Protected Methods

		/// <summary>
		/// Every property listed here is stored as a root-level attribute, so partName is null and
		/// the list holds exactly one attribute name. A name matching none of them goes to the base
		/// implementation, whose result and out values are returned as they are.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty( string propertyName, out string partName, out IList< string > attributeNames )
		{
			if ( "TreeSearchPath" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { "TreeSearchPath" };
				return true;
			}

			if ( "Sequence" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { "Sequence" };
				return true;
			}

			if ( "MUID" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { "MUID" };
				return true;
			}

			if ( "UID" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { "UID" };
				return true;
			}

			// Unlike the other entries, this property name differs from its stored attribute,
			// which is OnCloudSegmentUID.
			if ( "oFTMAâ" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { "OnCloudSegmentUID" };
				return true;
			}

			if ( "ApplicableToFlow" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { "ApplicableToFlow" };
				return true;
			}

			if ( "Keywords" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { "Keywords" };
				return true;
			}

			if ( "TableType" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { "TableType" };
				return true;
			}

			if ( "TableName" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { "TableName" };
				return true;
			}

			if ( "TablePropertyType" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { "TablePropertyType" };
				return true;
			}

			if ( "UnresolvedProperty" == propertyName )
			{
				partName = null;
				attributeNames = new string[] { "UnresolvedProperty" };
				return true;
			}

			return base.GetPartAndAttributeForProperty( propertyName, out partName, out attributeNames );
		}

		/// <summary>
		/// Builds no part conditions: the root entity and alias "0" are looked up, but the lists
		/// passed in are left untouched and an empty array is returned.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(
			string partName,
			IModel metaModel,
			IStructuredQueryFactory queryFactory,
			GetSimpleTableReference getSimpleTableReference,
			System.Collections.Generic.IDictionary<string, ISimpleTableReference> tableReferences,
			System.Collections.Generic.IList<IValueOperand> parameterBindings,
			System.Collections.Generic.IList<IConditional> conditions,
			System.Collections.Generic.IList<IJoinedTableReference> joins,
			System.Collections.Generic.IList<string> otherAttributes )
		{
		const string rootEntityName = "EngineKeywords";

		IEntityDefinition rootEntity = metaModel.GetEntity( rootEntityName );
		ISimpleTableReference primaryRef = getSimpleTableReference( "0", rootEntity );

		return new string[ 0 ];
	}

		/// <summary>
		/// The three HasImpl members forward to the typed HasImpl, so every interface view gives
		/// the same answer for an id.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl( DurableId id )
		{
			return HasImpl( id );
		}

		bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl( DurableId id )
		{
			return HasImpl( id );
		}

		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl( DurableId id )
		{
			return HasImpl( id );
		}
		/// <summary>
		/// Turns the impl into its facade and asks the facade accessor whether deletion may go on;
		/// a false answer cancels the event. When the facade is null, no check is made and the
		/// removal is not cancelled. The cast throws InvalidCastException if GetFacadeAccessor
		/// returns an object of a different type.
		/// </summary>
		private void OnImplRemovingHandler( object sender, ImplDeletingEventArgs<IImplEngineKeywords> e )
		{
			EngineKeywords facade  =  Host.Admin.ToFacade<EngineKeywords>( e.Impl );
			Accessor<EngineKeywords, IImplEngineKeywords> accessor  =  (Accessor<EngineKeywords, IImplEngineKeywords>)Host.Admin.GetFacadeAccessor( e.Impl );
			if ( facade != null && !accessor.OnFacadeDeleting( facade ) )
			{
				e.SetCancelled();
			}
		}


		/// <summary>
		/// Builds an impl from init value pairs; unlike the root-part overload below, this one does
		/// not register the impl in ImplCache or create a facade.
		/// </summary>
		protected override IImplEngineKeywords MakeNewImpl( object[] initValuePairs )
		{
			return new EngineKeywordsSeabedImpl( Cache, this, DataSource, initValuePairs );
		}

		protected override IImplEngineKeywords MakeNewImpl( IDictionaryObjectEx rootPart )
		{
			// rootPart is cast to DataObject and then to IDictionaryObject, so a rootPart that is
			// not a DataObject throws InvalidCastException.
			IImplEngineKeywords impl  =  new EngineKeywordsSeabedImpl( Cache, this, DataSource, (Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.DataObject)rootPart ); 
			// The impl is registered and given a facade before it is returned; the facade returned
			// on the next line is not used here.
			ImplCache.Register( impl );
			Host.Admin.ToFacade<EngineKeywords>( impl );
			return impl;
		}

		#endregion Protected Methods


		#region IAbstractEntityImplAccessor Methods

		/// <summary>
		/// All three interface versions call the root-part overload, so registration and facade
		/// creation happen whichever abstract type asks.
		/// </summary>
		IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl( IDictionaryObjectEx rootPart )
		{
			return MakeNewImpl( rootPart );
		}

		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl( IDictionaryObjectEx rootPart )
		{
			return MakeNewImpl( rootPart );
		}

		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl( IDictionaryObjectEx rootPart )
		{
			return MakeNewImpl( rootPart );
		}

		#endregion IAbstractEntityImplAccessor Methods





		#region ImplAccessor Overrides

		/// <summary>
		/// Supplies the nested QueryProcessor, which handles the Keywords criteria on top of the
		/// equipment criteria.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor( IModel metaModel )
		{
			return new QueryProcessor( metaModel );
		}
		#endregion ImplAccessor Overrides


		#region Public Methods

		/// <summary>
		/// Short-circuits in order: an impl that is not IsGood returns false and nothing is
		/// deleted, and if the Seabed Delete fails, the base delete is never called. An impl that
		/// is not an EngineKeywordsSeabedImpl throws InvalidCastException.
		/// </summary>
		public override bool DeleteImpl( IImplEngineKeywords impl )
		{
			return impl.IsGood && ((EngineKeywordsSeabedImpl)impl).Delete() && base.DeleteImpl( impl );
		}

		#endregion Public Methods

		#region QueryProcessor

		/// <summary>
		/// Extends the equipment query processor, whose MakeQueryFromCriteria is called from here
		/// for the inherited criteria.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
		{
			#region Construction

			public QueryProcessor( IModel metaModel )
				: base( metaModel )
			{
			}

			#endregion Construction

			#region AbstractQueryProcessor Overrides

			/// <summary>
			/// Gets the name of the root entity type.
			/// </summary>
			/// <value>The name of the root entity type.</value>
			protected override string RootEntityTypeName { get { return "EngineKeywords"; } }

			/// <summary>
			/// Returns the shared one-element array, so EngineKeywords is the only concrete subtype
			/// that queries cover.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Builds the Keywords condition on table alias "0". IS_NULL and IS_NOT_NULL need no
			/// value. Other operators compare against the parameter numbered
			/// parameterBindings.Count, and exactly one binding is then added, so number and
			/// position match. For example, with two bindings already present the operand is
			/// parameter 2 and its value becomes the third binding. BETWEEN and NOT_BETWEEN return
			/// the null predicate.
			/// </summary>
			protected
			IConditional GetKeywords( EngineKeywordsAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
			{
				IConditional predicate  =  null;
				const string tableAlias = "0";
				ISimpleTableReference tableReference  =  GetSimpleTableReference( tableAlias, Model.GetEntity( "EngineKeywords" ) );

				if ( criteria.Keywords.Operator == PredicateOperator.IS_NULL || criteria.Keywords.Operator == PredicateOperator.IS_NOT_NULL )
				{
					predicate = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( "Keywords" ), tableReference ), criteria.Keywords.Operator);
					return predicate;
				}

				if ( ! (criteria.Keywords.Operator == PredicateOperator.BETWEEN || criteria.Keywords.Operator == PredicateOperator.NOT_BETWEEN) )
				{
					// Case-insensitive matching applies UPPER to the column and ToUpper to every
					// value, so a stored "Pump" and a searched "pump" both compare as "PUMP".
					if ( criteria.Keywords.IsCaseInsensitive )
					{
						predicate = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateScalarFunctionOperand( ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( "Keywords" ), tableReference ) ),
							 criteria.Keywords.Operator, 
							 StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "0" ) );

						// Set values are copied into a new array before upper-casing, so the
						// criteria's own collection is not changed; a null element makes ToUpper
						// throw.
						if ( criteria.Keywords.SetConstraintValues != null )
						{
							string[] uppers  =  new string[criteria.Keywords.SetConstraintValues.Count];
							criteria.Keywords.SetConstraintValues.CopyTo( uppers, 0 );
							for(int i=0; i < uppers.Length; ++i )
							{
								uppers[i] = uppers[i].ToUpper();
							}

							parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( uppers ) ) );
						}
						else
						{
							parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.Keywords.SingletonConstraintValue.ToUpper() ) ) );
						}
					}
					else
					{
						predicate = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( "Keywords" ), tableReference ),
							 criteria.Keywords.Operator, 
							 StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "0" ) );

						if ( criteria.Keywords.SetConstraintValues != null )
						{
							// The set collection is cast straight to string[], which throws if it
							// is any other collection type.
							parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (string[])criteria.Keywords.SetConstraintValues ) ) );
						}
						else
						{
							parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue(criteria.Keywords.SingletonConstraintValue ) ) );
						}
					}

					return predicate;
				}

				return predicate;
			}

			/// <summary>
			/// The key is the UID attribute of the root entity on alias "0", which is the same
			/// alias the Keywords conditions use.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				const string tableAlias  =  "0";
            
				IEntityDefinition rootEntity  =  Model.GetEntity( "EngineKeywords" );
			
				return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand( rootEntity.GetAttribute( "UID" ), GetSimpleTableReference( tableAlias, rootEntity ) ) };
			}

			/// <summary>
			/// A Keywords condition is added only when its Operator is set, but ordering is added
			/// whenever Keywords is present, so an operator-less Keywords criterion sorts without
			/// filtering. The starting value true is replaced by the base call's result, and that
			/// result is what this method returns.
			/// </summary>
			public override 
			bool MakeQueryFromCriteria( AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings )
			{
				IStructuredQueryFactory xstructuredQueryFactory = new QueryImpl.StructuredQueryFactory();

				EngineKeywordsAccessor.QueryCriteria criteria  =  (EngineKeywordsAccessor.QueryCriteria)xcriteria;
				bool anyConditions  =  true;
				if ( criteria.Keywords != null )
				{
					if ( criteria.Keywords.Operator != null )
					{
						AddIfNonNull( conditions, GetKeywords( criteria, parameterBindings ) );
					}

					const string tableAlias = "0";
					ISimpleTableReference tableReference  =  GetSimpleTableReference( tableAlias, Model.GetEntity( "EngineKeywords" ) );
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( "Keywords" ), tableReference ), criteria.Keywords.Ordering, criteria.Keywords.OrderRank );
				}

				anyConditions = base.MakeQueryFromCriteria( xcriteria, conditions, parameterBindings );
				// Runs after the base call and overwrites any alias "0" entry with a fresh
				// reference to the EngineKeywords entity.
				TableReferences["0"]  =  StarfishQueryFactory.CreateSimpleTableReference( Model.GetEntity( "EngineKeywords" ), "0" );


				IEntityDefinition rootEntity  =  Model.GetEntity( "EngineKeywords" );
			
				ISimpleTableReference startRef  =  GetSimpleTableReference( "0", rootEntity );

				return anyConditions;
			}

			#endregion AbstractQueryProcessor Overrides

			#region Instance Data

			#region Shared Data

			/// <summary>
			/// Static and shared by all processors; GetConcreteSubtypeNames returns this same array
			/// instance rather than a copy.
			/// </summary>
			static string[] ms_ConcreteSubtypeNames = new string[] {
				"EngineKeywords",
			};

			#endregion Shared Data

			#region Non-Shared Data

			#endregion Non-Shared Data

			#endregion Instance Data

		}
		#endregion QueryProcessor
	}
}
