/*
 * Represents a borehole geothermal survey whose values live in a seabed root part, adding a lazily
 * resolved link to its borehole on top of GeothermalSurveySeabedImpl. Reading Borehole goes
 * through a CacheReference that calls boreholeBackingField, which reads the Borehole_SEABED key
 * from the root part and runs a static select query that is rebuilt only when the model changes.
 * The setter writes that key and tells both the old and the new borehole to drop their cached
 * survey lists. Deletion subscriptions on the borehole lead back through BoreholeDeletedHandler,
 * which clears the cached link once the deleted object is committed. Versioning copies root-part
 * columns into a fresh clone and lets a visitor's cloning rule decide how the borehole link
 * follows.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Data;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
[ ExcludeFromCodeCoverage ]
public class BoreholeGeothermalSurveySeabedImpl
:
	GeothermalSurveySeabedImpl, IImplBoreholeGeothermalSurvey, IImplGeothermalSurvey, IImplModelItem, Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplModelItem>, System.IEquatable<IImplGeothermalSurvey>, System.IEquatable<IImplBoreholeGeothermalSurvey>
{
	#region Fields
	/// <summary>
	/// Empty until the first Get, which fills it from boreholeBackingField; Uncache makes the next
	/// read query again, and Update stores an assigned object directly.
	/// </summary>
	private CacheReference<IImplBorehole> _borehole = new CacheReference<IImplBorehole>( );


	#endregion
	
	#region Constructors
		/// <summary>
		/// Builds the object from a flat array of initial name/value pairs, which is passed
		/// unchanged to the base.
		/// </summary>
		internal BoreholeGeothermalSurveySeabedImpl( OdtCacheApi cacheApiInstance, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, object[] initValuePairs  ) : base( cacheApiInstance, accessor, dataSource, initValuePairs  )
	    {}
		/// <summary>
		/// Builds the object around an existing dictionary root part instead of initial pairs.
		/// </summary>
		internal BoreholeGeothermalSurveySeabedImpl( OdtCacheApi cacheApiInstance, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource,  IDictionaryObject rootPart ) : base( cacheApiInstance, accessor, dataSource,  rootPart )
	    {}
	#endregion
	
	#region Properties
		protected override object[] InitNameValuePairs
		{
			get
			{
				// Appends RootModelType with this subtype's model type name to the base pairs, so
				// objects created from them are typed as borehole geothermal surveys rather than
				// the base survey type.
				return base.CombineInitNameValuePairs( (object[])base.InitNameValuePairs, 
					"RootModelType", PartBoreholeGeothermalSurvey.MODELTYPE_NAME ); 
			}
		}


		[CachedAttribute()]
		
		
		// entity Borehole
		
		public IImplBorehole Borehole
		{
			// Returns the cached object, or calls boreholeBackingField on a cache miss and keeps
			// its result.
			get { return _borehole.Get( boreholeBackingField ); }
						
			set
			{
				// Assigning the instance already held is a no-op, but assigning null always runs
				// the body, even when the link is already null, and rewrites the column to null.
				if ( value == null || !ReferenceEquals( value, Borehole ) )
				{
								// Read before the cache is cleared and the column rewritten; after
								// that, Borehole would resolve from the new key and the old
								// borehole could not be notified.
								var oldBorehole = Borehole;
								this.SubscribeToObjectDeleted( (IImplModelItem)value, this, BoreholeDeletedHandler );
								_borehole.Uncache();
									
					// The borehole's integer BoreholeID is stored as the key only if it is good
					// and already has a root part; otherwise the column gets null, yet the
					// assignment is still cached below, so Borehole returns it until the next
					// uncache resolves from the null key.
					if ( value != null && ( (Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)value ).IsGood && ( (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject)(BoreholeSeabedImpl)value ).GetRootPart( EntityCreateOption.ReturnNull ) != null )
					{
						// Create makes sure this survey has a root part to hold the foreign key.
						PutColumn( this.GetRootPart( EntityCreateOption.Create ) , Column.Borehole_SEABED , ( (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject)(BoreholeSeabedImpl)value ).GetRootPart( EntityCreateOption.ReturnNull ).GetInt( Column.BoreholeID ) );
					}
					else
					{
						PutColumn( this.GetRootPart( EntityCreateOption.Create ), Column.Borehole_SEABED , null );
					}
					
					// The old borehole's cached survey list still holds this survey, so it is
					// cleared and a change is raised under the name "Borehole".
					if (oldBorehole != null)
					{
						// Force reverse relationship to be recalculated
						((BoreholeSeabedImpl)oldBorehole).UncacheGeoSurveys(false);
						// Tell application that value has changed
						((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject)(BoreholeSeabedImpl)oldBorehole).RaiseCollectionChanged( "Borehole" );
					}
					
					if ( value != null )
					{
						// Force reverse relationship to be recalculated
						((BoreholeSeabedImpl)value).UncacheGeoSurveys(false);
						// Tell application that value has changed
						((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject)(BoreholeSeabedImpl)value).RaiseCollectionChanged( "Borehole" );
					}

					// Caches the assigned object so that the next get returns it without running a
					// query.
					_borehole.Update( value );
				}
			}
		}
		#endregion
		
		#region Interface properties
		
		
		// entity BoreholeGeothermalSurvey
		
		public override Type InterfaceType
		{
			// Reports the subtype interface rather than the base survey interface.
			get { return typeof( IImplBoreholeGeothermalSurvey ); }
		}
		
		public override IDataModelType RootModelType
		{
			// A new StringDataModelType is built on each call, with the same name used in
			// InitNameValuePairs.
			get { return new StringDataModelType( PartBoreholeGeothermalSurvey.MODELTYPE_NAME ); }
		}
		
		#endregion
		
		#region Methods
			#region Query building

		#region Query Building generated code

		/// <summary>
		/// Shared by all instances; it is reused as long as the same model is passed in.
		/// </summary>
		private static ISelectQuery selectQuery;
		private static IModel __oldModel;
		/// <summary>
		/// Builds a select of four attributes from Borehole_SEABED under alias T1, filtered by
		/// BoreholeID equal to integer parameter 0 named PBorehole_SEABED_Borehole, with no
		/// ordering.
		/// </summary>
		private static ISelectQuery SelectQuery( IModel model, IStructuredQueryFactory factory )
		{
		    // Same model as the last build, so the cached query is returned without rebuilding.
		    if ( null != selectQuery && model == __oldModel )
		    {
		        return selectQuery;
		    }
		
		    // Lets build the query!
		    IEntityDefinition _Borehole_SEABED = model.GetEntity( "Borehole_SEABED" );
		    ISimpleTableReference _Borehole_SEABEDTableReference = factory.CreateSimpleTableReference( _Borehole_SEABED, "T1" );
		
		    IAttributeExpression attributeExpression = factory.CreateAttributeExpression( false, false,
		        factory.CreateAttributeOperand( _Borehole_SEABED.GetAttribute( "BoreholeSurveyID" ), _Borehole_SEABEDTableReference ),
		        factory.CreateAttributeOperand( _Borehole_SEABED.GetAttribute( "GeothermalSurveyID" ), _Borehole_SEABEDTableReference ),
		        factory.CreateAttributeOperand( _Borehole_SEABED.GetAttribute( "SeabedDepth" ), _Borehole_SEABEDTableReference ),
		        factory.CreateAttributeOperand( _Borehole_SEABED.GetAttribute( "BoreholeID" ), _Borehole_SEABEDTableReference ) );
		
		    selectQuery = factory.CreateSelectQuery( attributeExpression, _Borehole_SEABEDTableReference, factory.CreateBinaryPredicate(
		        factory.CreateAttributeOperand( _Borehole_SEABED.GetAttribute( "BoreholeID" ), _Borehole_SEABEDTableReference ),
		                PredicateOperator.EQUAL_TO,
		                factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "PBorehole_SEABED_Borehole", 0 ) )
		        , ( IOrderSpecification[] ) null  );
		    // Recording the model is what lets the check at the top reuse this query.
		    __oldModel = model;
		    return selectQuery;
		}
		#endregion
		#endregion
		
		#region Event handling and ModelCache support
		
		private void HandleRefChangedCacheUncache( Object sender, System.EventArgs eventArgs )
		{
			// The sender is the deleted object itself, so the committed check below is on that
			// object's state and not on this survey's.
			var dictionaryObject = (IDictionaryObjectEx)sender;
			
			// If the root part has been committed then we want to uncache ourselves
			if ( ( ( dictionaryObject.State & PersistentState.COMMITTED ) == PersistentState.COMMITTED ) )
			{
				// The recache flag has no effect, because UncacheRelatedItems only clears the
				// borehole reference.
				UncacheRelatedItems( true );
			}
		}
		
		/// <summary>
		/// Static so a single delegate can serve every subscription; the survey that subscribed
		/// comes back as TargetObject.
		/// </summary>
		private static void BoreholeDeletedHandler( object sender, ObjectDeletedDispatchedEventArgs args )
		{
			var item = ( BoreholeGeothermalSurveySeabedImpl )args.TargetObject;
			item.HandleRefChangedCacheUncache( args.DeletedObject, null );
		}
		#endregion
		
		#region Delete methods
		internal override bool CanDelete( DomainObjectCollection< AbstractDOGObject > referencesToDelete )
		{
			#region Check if the item can be safely deleted without leaving dangling references.
			// The accessor can veto the removal, and a veto returns false before any base checks
			// run.
			if ( 
			 !( ( BoreholeGeothermalSurveySeabedImplAccessor )GetImplAccessor< IImplBoreholeGeothermalSurvey >( DataSource ) 
			 ).OnImplRemoving_Public( this ) )
			{
				return false;
			}
			#endregion
			return base.CanDelete( referencesToDelete );
		}

		internal override bool Delete()
		{
			// A single collection is filled by CanDelete and then handed to base.Delete, so the
			// base deletes exactly what the checks gathered.
			DomainObjectCollection< AbstractDOGObject > referencesToDelete = DomainObjectCollectionFactory< AbstractDOGObject >.NewCollection();
			if ( !CanDelete( referencesToDelete ) )
			{
			return false;
			}

			return base.Delete( referencesToDelete );
		}
		#endregion
		#region Interface methods
		
		
		// entity BoreholeGeothermalSurvey
		
		bool IEquatable< IImplBoreholeGeothermalSurvey >.Equals( IImplBoreholeGeothermalSurvey other )
		{
			// Delegates to object equality, so the same rules apply through every IEquatable
			// interface.
			return Equals( (object)other );
		}
		
		#endregion

		#region Cached references

			private IImplBorehole boreholeBackingField()
			{
				IImplBorehole otherObject = null;

				// DBNull.Value marks a missing key, both when no root part exists and when the
				// column itself is empty.
				Object foreignKey = DBNull.Value;
				var rootPart = this.GetRootPart( EntityCreateOption.ReturnNull );
				if ( null != rootPart )
				{
					foreignKey = rootPart.Get( Column.Borehole_SEABED );
				}
				// With no key, no query runs and the method returns null.
				if ( ( foreignKey ) != DBNull.Value )
				{
					ISelectQuery selectQuery = null;
					selectQuery = SelectQuery( OdtDataSource.StarfishMetaModel, StarfishQueryFactory );
					
					if ( otherObject == null )
					{
						otherObject = QueryEntity< IImplBorehole >( 
							(ISimpleTableReference)selectQuery.TableReference,
							selectQuery,
							StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( foreignKey, QueryDataTypes.INTEGER, "PBorehole_SEABED_Borehole" ) ) );
					}
				}
				// Subscribes on every load, so a borehole deleted later clears this cached link.
				SubscribeToObjectDeleted( otherObject, this, BoreholeDeletedHandler );
				return otherObject;
			}
		#endregion
		
		#region Part to Attributes support
		/// <summary>
		/// Returns a mapping of the parts to the columns that are assigned to that part.
		/// </summary>
		/// <returns>IDictionary mapping the part name to part column map.</returns>
		private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributeMap = null;
		
		/// <summary>
		/// Built once on first call and then shared by all instances through the static field.
		/// </summary>
		protected override IDictionary< string, IDictionary< string, IList< string > > > GetPartToAttributePropertyPairsMap()
		{
			if ( partToAttributeMap == null )
			{
				partToAttributeMap = new Dictionary<string, IDictionary<string, IList<string>>>( );
				// Capacity 14 matches the 14 entries added below.
				var columnToPropertyMap = new Dictionary< string, IList< string > >( 14 );
					columnToPropertyMap.Add( Column.SeabedTemperatureLowerFinal, new string[]{Column.SeabedTemperatureLowerFinal});
					columnToPropertyMap.Add( Column.SeabedTemperatureLowerInitial, new string[]{Column.SeabedTemperatureLowerInitial});
					columnToPropertyMap.Add( Column.SPECIAL_CLASS_CAST_D0A21C65_D7B8_45c0_A0EC_D039C12DDF00, new string[]{Column.SPECIAL_CLASS_CAST_D0A21C65_D7B8_45c0_A0EC_D039C12DDF00});
					columnToPropertyMap.Add( Column.SeabedWaterTempMax, new string[]{Column.SeabedWaterTempMax});
					columnToPropertyMap.Add( Column.SeabedDepth, new string[]{Column.SeabedDepth});
					columnToPropertyMap.Add( Column.SeabedTemperatureUpperFinal, new string[]{Column.SeabedTemperatureUpperFinal});
					columnToPropertyMap.Add( Column.SeabedTemperatureUpperInitial, new string[]{Column.SeabedTemperatureUpperInitial});
					columnToPropertyMap.Add( Column.SeabedRockTemperatureMax, new string[]{Column.SeabedRockTemperatureMax});
					columnToPropertyMap.Add( Column.BoreholeID, new string[]{Column.BoreholeID});
					columnToPropertyMap.Add( Column.BoreholeDataSetID, new string[]{Column.BoreholeDataSetID});
					columnToPropertyMap.Add( Column.SeabedTemperatureSensor, new string[]{Column.SeabedTemperatureSensor});
					columnToPropertyMap.Add( Column.SeabedWaterTempMin, new string[]{Column.SeabedWaterTempMin});
					columnToPropertyMap.Add( Column.SeabedRockTemperatureMin, new string[]{Column.SeabedRockTemperatureMin});
					// Every other column maps to its own name; only the foreign key column maps to
					// the property name "Borehole".
					columnToPropertyMap.Add( Column.Borehole_SEABED, new string[]{"Borehole"});
				partToAttributeMap.Add( "", columnToPropertyMap );
			}
			return partToAttributeMap;
		}
		#endregion
		/// <summary>
		/// The base uncache runs first, and then the borehole link is cleared as well.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
			UncacheRelatedItems( false );
		}

		protected override bool SetPartByName( string partName, IDictionaryObjectEx part )
		{
			// Returns false for every part name, so no named part is ever accepted here.
			return false;
		}

		internal void UncacheRelatedItems( bool recache )
		{
			_borehole.Uncache();
		}


	#region Version methods

		/// <summary>
		/// Applies the cloning rule for "Borehole" from this object to the version passed in; a
		/// null version returns null, and a version of another type fails at the cast.
		/// </summary>
		public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl ExecuteOnDomainObjectFields( DomainObjectImplVisitorBase visitor, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl implVersion, object cloningContext, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource )
		{
			BoreholeGeothermalSurveySeabedImpl implVersionBoreholeGeothermalSurvey = (BoreholeGeothermalSurveySeabedImpl)implVersion;
			if ( null == implVersionBoreholeGeothermalSurvey )
			{
				return null;
			}

			if ( Borehole != null)
			{
				// The rule is looked up on the target version rather than on this object.
				ChasingTechnique chasingTech = implVersion.GetCloningRule( "Borehole", cloningContext );
				if ( chasingTech == ChasingTechnique.Copy )
				{
					BoreholeSeabedImpl boreholeSeabedBacking = (BoreholeSeabedImpl) Borehole;
					// Copy: the visitor produces a counterpart of the borehole in the destination
					// source, and that counterpart becomes the version's link.
					implVersionBoreholeGeothermalSurvey.Borehole = (IImplBorehole)visitor.Execute( boreholeSeabedBacking, destinationDataSource );
				}
				if ( chasingTech == ChasingTechnique.Resolve )
				{
					BoreholeSeabedImpl boreholeSeabedBacking = (BoreholeSeabedImpl) Borehole;
					// Resolve: the link is set later through the callback, once the visitor
					// resolves the borehole in the destination.
					visitor.Resolve(boreholeSeabedBacking, destinationDataSource, (obj) => implVersionBoreholeGeothermalSurvey.Borehole = (BoreholeSeabedImpl)obj);
				}
				if ( chasingTech == ChasingTechnique.DoNotChaseOnClone )
				{
					// Any other technique leaves the version's link as it is.
					implVersionBoreholeGeothermalSurvey.Borehole = null;
				}
			}
			return implVersionBoreholeGeothermalSurvey;
		}
		public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl MakeNewVersion( DomainObjectImplVisitorBase visitor, string versionInfo, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource )
		{
			BoreholeGeothermalSurveySeabedImpl clone = null;
			// The new object is created by the facade accessor in the destination source and then
			// turned back into an impl.
			var clonedSeabedSeismic = ( ( BoreholeGeothermalSurveyAccessor )Accessor.Host.Admin.GetFacadeAccessor( this ) ).Create( destinationDataSource, new object[0], true ); 
			clone = ( BoreholeGeothermalSurveySeabedImpl )Accessor.Host.Admin.ToImpl< IImplBoreholeGeothermalSurvey >( clonedSeabedSeismic );

			// When this object has no root part, the clone's root part is neither created nor
			// filled.
			if ( GetRootPart( EntityCreateOption.ReturnNull ) != null )
			{
				var cloneRootPart = clone.GetRootPart( EntityCreateOption.Create );
				// GeothermalSurveyID takes the version info rather than the source value; neither
				// Borehole_SEABED nor BoreholeID is copied here, since the borehole link follows
				// the cloning rules in ExecuteOnDomainObjectFields.
				cloneRootPart.Set( Column.GeothermalSurveyID , versionInfo );
				cloneRootPart.Set( Column.SeabedTemperatureSensor , GetRootPart( EntityCreateOption.ReturnNull ).Get( Column.SeabedTemperatureSensor ));
				cloneRootPart.Set( Column.SeabedTemperatureUpperFinal , GetRootPart( EntityCreateOption.ReturnNull ).Get( Column.SeabedTemperatureUpperFinal ));
				cloneRootPart.Set( Column.SeabedTemperatureLowerFinal , GetRootPart( EntityCreateOption.ReturnNull ).Get( Column.SeabedTemperatureLowerFinal ));
				cloneRootPart.Set( Column.SPECIAL_CLASS_CAST_D0A21C65_D7B8_45c0_A0EC_D039C12DDF00 , GetRootPart( EntityCreateOption.ReturnNull ).Get( Column.SPECIAL_CLASS_CAST_D0A21C65_D7B8_45c0_A0EC_D039C12DDF00 ));
				cloneRootPart.Set( Column.SeabedTemperatureUpperInitial , GetRootPart( EntityCreateOption.ReturnNull ).Get( Column.SeabedTemperatureUpperInitial ));
				cloneRootPart.Set( Column.SeabedTemperatureLowerInitial , GetRootPart( EntityCreateOption.ReturnNull ).Get( Column.SeabedTemperatureLowerInitial ));
				cloneRootPart.Set( Column.SeabedDepth , GetRootPart( EntityCreateOption.ReturnNull ).Get( Column.SeabedDepth ));
				cloneRootPart.Set( Column.SeabedWaterTempMax , GetRootPart( EntityCreateOption.ReturnNull ).Get( Column.SeabedWaterTempMax ));
				cloneRootPart.Set( Column.SeabedWaterTempMin , GetRootPart( EntityCreateOption.ReturnNull ).Get( Column.SeabedWaterTempMin ));
				cloneRootPart.Set( Column.SeabedRockTemperatureMax , GetRootPart( EntityCreateOption.ReturnNull ).Get( Column.SeabedRockTemperatureMax ));
				cloneRootPart.Set( Column.SeabedRockTemperatureMin , GetRootPart( EntityCreateOption.ReturnNull ).Get( Column.SeabedRockTemperatureMin ));
				cloneRootPart.Set( Column.BoreholeDataSetID , GetRootPart( EntityCreateOption.ReturnNull ).Get( Column.BoreholeDataSetID ));
			}
			return clone;
		}
		#endregion
		#endregion
	}
}
