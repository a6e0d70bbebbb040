/*
 * Stores a connection between two pieces of equipment inside a network: ports and the network id
 * live as columns of one root part, and start and end equipment are linked through named parent
 * associations. Each related object sits in a cache field. A getter calls its Load method on a
 * miss, and the Load method queries the data source or the association table and subscribes a
 * deletion handler. That handler clears the cache when the related object is deleted, so the next
 * read reloads. Setters write the column or association first and then refresh the cache, while
 * cloning, versioning and deletion walk the same four relations.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using EntityCreateOption = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption;
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	///   Represents the Impl layer class for Connection
	/// </summary>
	[ExcludeFromCodeCoverage]
	
	public class ConnectionSeabedImpl : ModelItemSeabedImpl, IImplConnection
	{
		/// <summary>
		/// Model for which the cached select queries below were last built. All three query
		/// builders share it, and a builder rebuilds its query whenever it is called with any other
		/// model.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel __ModelLock__;
		/// <summary>
		/// Built on the first call of GetPartToAttributePropertyPairsMap and then shared by every
		/// connection instance, since the field is static.
		/// </summary>
		private static System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>> __PartToAttributePropertyPairsMapper = null;
		/// <summary>
		/// Cached select for measurement points matched by parent id and parent type; built and
		/// reused by ValidateBroadSeaBedQuery_AndRetrieveQueryForEntityMeasurementPoint.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery __GetAssociatedParentsForMeasurements = null;
		/// <summary>
		/// Same kind of cached select, against the MeasurementPointEnd entity.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery __GetAssociatedParentsForMeasurementsEnd = null;
		/// <summary>
		/// Cached select that finds one network by its OBJID; built by BuildQueryFor_GetNetwork.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery __GetAssociatedParentsForNetwork = null;


	    /// <summary>
	    /// Empty until the first Network read, when LoadNetwork fills it. UncacheNetwork or a
	    /// network deletion empties it again.
	    /// </summary>
	    private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplNetwork> p0rcacheNetwork = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplNetwork>();
	    /// <summary>
	    /// Filled by LoadStartEquipment on a miss and emptied by UncacheStartEquipment.
	    /// </summary>
	    private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplEquipment> p1rcacheStartEquipment = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplEquipment>();
	    /// <summary>
	    /// Filled by LoadEndEquipment on a miss and emptied by UncacheEndEquipment.
	    /// </summary>
	    private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplEquipment> p1rcacheEndEquipment = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplEquipment>();
	    /// <summary>
	    /// Holds the union of plain and end measurement points that LoadMeasurements builds, or the
	    /// collection given to UpdateMeasurementsCache.
	    /// </summary>
	    private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCache<IImplMeasurementPoint> p1rcacheMeasurements = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCache<IImplMeasurementPoint>();

		/// <summary>
		/// Wraps an existing root part; all setup happens in the base constructor, and every cache
		/// starts empty.
		/// </summary>
		internal
			ConnectionSeabedImpl(
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor,
				Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource,
				Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject rootPart)
			: base(cacheApiInstance, accessor, dataSource, rootPart)
	    {
	    }

		/// <summary>
		/// Builds a connection from an array of initial values handed on to the base constructor;
		/// the caches start empty here too.
		/// </summary>
		internal
			ConnectionSeabedImpl(
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor,
				Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource,
				object[] initValuePairs)
			: base(cacheApiInstance, accessor, dataSource, initValuePairs)
	    {
	    }

		
			[Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute]
			public IImplNetwork Network
			{
				get
				{
					// On a miss LoadNetwork reads NETWORK_OBJID and queries the network; later
					// reads return the cached object until it is uncached.
					return p0rcacheNetwork.Get(LoadNetwork);
				}

				set
				{
					// Assigning null always runs the body, even when the network is already null,
					// so the column is rewritten. Assigning the network that is already cached
					// skips everything below.
					if ((value == null) || (value != this.Network))
					{
						// Captured before Uncache, so the previous network comes from the cache.
						// After the column changes, reading Network again would load the new one.
						var oldValue = this.Network;

						// Subscribes the new network's deletion to OnNetworkDeletedDispatched,
						// which clears this cache if that network is deleted.
						this.SubscribeToObjectDeleted(value, this, OnNetworkDeletedDispatched);
						    p0rcacheNetwork.Uncache();
						    
						    // The id is written only for a good network that has a root part. Any
						    // other case, including null, writes a null NETWORK_OBJID.
						    if(value != null && value.IsGood && ((NetworkSeabedImpl)value).GetRootPart(EntityCreateOption.Read) != null)
						    {
						        // The network's integer OBJID becomes this connection's
						        // NETWORK_OBJID, written into the root part obtained in Create
						        // mode.
						        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "NETWORK_OBJID", ((NetworkSeabedImpl)value).GetRootPart(EntityCreateOption.Read).GetInt("OBJID"));
						    }
						    else
						    {
						        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "NETWORK_OBJID", null);
						    }
						        
						    // The previous network gets OnConnectionObjectsDeleted(false) and a
						    // Network_c0 change notice, as the new network does below, so both
						    // sides of the move are notified.
						    if(oldValue != null)
						    {
						        ((NetworkSeabedImpl)oldValue).OnConnectionObjectsDeleted(false);
						        ((NetworkSeabedImpl)oldValue).RaiseCollectionChanged("Network_c0");
						    }
						
						    if(value != null)
						    {
						        ((NetworkSeabedImpl)value).OnConnectionObjectsDeleted(false);
						        ((NetworkSeabedImpl)value).RaiseCollectionChanged("Network_c0");
						    }
						        
						    // Stored last, after the column and the notices, so the cache holds
						    // the value that was written.
						    p0rcacheNetwork.Update(value);
					}
				 }
			}


			[Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute]
			public IImplEquipment StartEquipment
			{
				get
				{
					// On a miss LoadStartEquipment reads the StartEquipment_i0 parent association.
					return p1rcacheStartEquipment.Get(LoadStartEquipment);
				}

				set
				{
					// Same guard as Network: null always runs the body, and the same non-null
					// equipment is skipped.
					if((value == null) || (value != this.StartEquipment))
					{
						IImplEquipment oldValue = this.StartEquipment;

						// A later deletion of the new equipment clears this cache through
						// OnStartEquipmentDeletedDispatched.
						this.SubscribeToObjectDeleted(value, this, OnStartEquipmentDeletedDispatched);
						    p1rcacheStartEquipment.Uncache();
						    
						    // A good equipment becomes the parent under the association name
						    // StartEquipment_i0. Null or a not-good equipment removes any parent
						    // of that name instead.
						    if(value != null && value.IsGood)
						    {
						        this.SetAssocParent(this.GetRootPart(EntityCreateOption.Create), ((EquipmentSeabedImpl)value).GetRootPart(EntityCreateOption.Create), "StartEquipment_i0");
						    }
						    else
						    {
						        this.RemoveAssocParent(this.GetRootPart(EntityCreateOption.Create), null, "StartEquipment_i0");
						    }
						    // The cache is refreshed only after the association is written.
						    p1rcacheStartEquipment.Update(value);
					}
				 }
			}


			[Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute]
			public IImplEquipment EndEquipment
			{
				get
				{
					// On a miss LoadEndEquipment reads the EndEquipment_i0 parent association.
					return p1rcacheEndEquipment.Get(LoadEndEquipment);
				}

				set
				{
					// Same guard and order as StartEquipment, using the EndEquipment_i0
					// association name.
					if((value == null) || (value != this.EndEquipment))
					{
						IImplEquipment oldValue = this.EndEquipment;

						this.SubscribeToObjectDeleted(value, this, OnEndEquipmentDeletedDispatched);
						    p1rcacheEndEquipment.Uncache();
						    
						    if(value != null && value.IsGood)
						    {
						        // Both root parts are fetched in Create mode before the parent
						        // link is set.
						        this.SetAssocParent(this.GetRootPart(EntityCreateOption.Create), ((EquipmentSeabedImpl)value).GetRootPart(EntityCreateOption.Create), "EndEquipment_i0");
						    }
						    else
						    {
						        this.RemoveAssocParent(this.GetRootPart(EntityCreateOption.Create), null, "EndEquipment_i0");
						    }
						    p1rcacheEndEquipment.Update(value);
					}
				 }
			}


			[Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute]
			public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplMeasurementPoint> Measurements
			{
				get
				{
					// There is no setter. The collection comes from LoadMeasurements on a miss or
					// from UpdateMeasurementsCache.
					return p1rcacheMeasurements.Get(LoadMeasurements);
				}
			}


			public int EndPort
			{
				get
				{
					// Gets use Read mode. Other members check this mode's result for null, so a
					// connection may have no root part to read yet.
					int retVal = this.GetInt(this.GetRootPart(EntityCreateOption.Read),"EndPort");
					return retVal;
				}

				set
				{
					// Writes use Create mode, like every other write in this class.
					this.PutInt(this.GetRootPart(EntityCreateOption.Create),"EndPort", value, false);
				}
			}

			public int StartPort
			{
				get
				{
					int retVal = this.GetInt(this.GetRootPart(EntityCreateOption.Read),"StartPort");
					return retVal;
				}

				set
				{
					this.PutInt(this.GetRootPart(EntityCreateOption.Create),"StartPort", value, false);
				}
			}


			public override System.Type InterfaceType
			{
				// Reports IImplConnection, the interface that ToImpl<IImplConnection> converts to
				// elsewhere in this class.
				get { return typeof(IImplConnection); }
			}
			public override Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDataModelType RootModelType
			{ 
				// A new StringDataModelType naming Connection is created on every read.
				get { return new Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType("Connection"); }
			}

		#region Cloning and Resolution

		/// <summary>
    	///   Function mapping executors to class property that are part of the class
    	/// </summary>
    	/// <param name="visitor">The visitor that is mapping executors to fields</param>
    	/// <param name="implVersion">The Impl to which the cloned object belong to</param>
    	/// <param name="cloningContext">The base object for the clone operation</param>
    	/// <param name="destinationDataSource">Datastore of created object</param>
    	/// <returns>The cloned version of instance object</returns>
		public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl ExecuteOnDomainObjectFields(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor,Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl implVersion, object cloningContext,Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource)
        {
			// Convert dispatched Version to current Entity Impl
            var implVersionConnection = (ConnectionSeabedImpl)implVersion;

			// The cast yields null only when implVersion is null; any other non-connection type
			// throws at the cast instead.
			if (implVersionConnection == null)
			{
				return null;
			}
			// Each relation's rule is tested against Execute, Resolve and PointTo. Any other rule
			// leaves that relation on the target untouched.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique technique;
			// Relations are read from this source object, while the results are written to
			// implVersionConnection.
			if ( Network != null )
			{
				// Rule keys differ by relation: network and measurements are lower case, while the
				// equipment rules use the association names.
				technique = implVersion.GetCloningRule("network",cloningContext);

				// Execute means create a new object, since it is 
				// reached via an owning relation it can only be a part
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Execute)
				{
					NetworkSeabedImpl cloneObject = (NetworkSeabedImpl)Network;
					// The visitor creates the copy in destinationDataSource. Assigning it runs the
					// Network setter, which writes NETWORK_OBJID.
					implVersionConnection.Network = (IImplNetwork)visitor.Execute(cloneObject, destinationDataSource);
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve)
				{
					NetworkSeabedImpl cloneObject = (NetworkSeabedImpl)Network;
					// Resolve delivers the matching target through the callback, so the assignment
					// happens there rather than from a return value.
					visitor.Resolve(cloneObject, destinationDataSource, (newTarget) =>
					{
						implVersionConnection.Network = (NetworkSeabedImpl)newTarget;
					});
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.PointTo)
				{
					// PointTo clears the relation on the target; through the setter this writes a
					// null NETWORK_OBJID.
					implVersionConnection.Network = null;
				}
			}
			if ( EndEquipment != null )
			{
				// The same three cases for end equipment. Assignments go through the EndEquipment
				// setter, so the EndEquipment_i0 association is rewritten.
				technique = implVersion.GetCloningRule("EndEquipment_i0",cloningContext);

				// Execute means create a new object, since it is 
				// reached via an owning relation it can only be a part
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Execute)
				{
					EquipmentSeabedImpl cloneObject = (EquipmentSeabedImpl)EndEquipment;
					implVersionConnection.EndEquipment = (IImplEquipment)visitor.Execute(cloneObject, destinationDataSource);
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve)
				{
					EquipmentSeabedImpl cloneObject = (EquipmentSeabedImpl)EndEquipment;
					visitor.Resolve(cloneObject, destinationDataSource, (newTarget) =>
					{
						implVersionConnection.EndEquipment = (EquipmentSeabedImpl)newTarget;
					});
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.PointTo)
				{
					// Null makes the setter call RemoveAssocParent for EndEquipment_i0.
					implVersionConnection.EndEquipment = null;
				}
			}
			if ( StartEquipment != null )
			{
				// The same three cases for start equipment, keyed by StartEquipment_i0.
				technique = implVersion.GetCloningRule("StartEquipment_i0",cloningContext);

				// Execute means create a new object, since it is 
				// reached via an owning relation it can only be a part
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Execute)
				{
					EquipmentSeabedImpl cloneObject = (EquipmentSeabedImpl)StartEquipment;
					implVersionConnection.StartEquipment = (IImplEquipment)visitor.Execute(cloneObject, destinationDataSource);
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve)
				{
					EquipmentSeabedImpl cloneObject = (EquipmentSeabedImpl)StartEquipment;
					visitor.Resolve(cloneObject, destinationDataSource, (newTarget) =>
					{
						implVersionConnection.StartEquipment = (EquipmentSeabedImpl)newTarget;
					});
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.PointTo)
				{
					implVersionConnection.StartEquipment = null;
				}
			}
			// Only the Execute rule is acted on for measurement points.
			if (Measurements != null )
			{
				technique = implVersion.GetCloningRule("measurements",cloningContext);

				// Execute means create a new object, since it is 
				// reached via an owning relation it can only be a part
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Execute)
				{
					// Ordering by Id makes the copies be created in a fixed order, however the
					// cache filled the collection.
					foreach (MeasurementPointSeabedImpl cloneObject in Measurements.OrderBy(x => x.Id))
					{
						var newTarget = visitor.Execute(cloneObject, destinationDataSource);

					}
				}
			}
			// The clone is returned, with relations set or cleared as the rules chose.
			return implVersionConnection;
        }

		#endregion // Cloning

		#region Versioning

        /// <summary>
        ///   Creates a new version for the Connection
        /// </summary>
        /// <param name="visitor">The visitor that is dispatching this call</param>
        /// <param name="versionInfo">Domain specific version information to be written in new version</param>
        /// <param name="destinationDataSource">Datastore of created object</param>
        /// <returns>Null if version failed, otherwise the new version</returns>
        public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl MakeNewVersion(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, string versionInfo,Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource)
        {
            ConnectionSeabedImpl versionEntity = null;
            // A new, empty connection is created in the destination through the facade accessor,
            // then turned back into its impl so columns can be written directly.
            var createdDomainObject = ((ConnectionAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            versionEntity = (ConnectionSeabedImpl)Accessor.Host.Admin.ToImpl<IImplConnection>(createdDomainObject);
            // Without a source root part, the new version keeps only what Create gave it, and no
            // VERSION_INFO is written.
            if (this.GetRootPart(EntityCreateOption.Read) != null)
            {
                // Columns are copied as raw values with Get and Set, bypassing the typed property
                // setters.
                var versionVlinetypeTable = versionEntity.GetRootPart(EntityCreateOption.Create);
                versionVlinetypeTable.Set("VERSION_INFO", versionInfo);
			    // Only ports, description, flag, tag, planet name and comments are copied.
			    // NETWORK_OBJID and the equipment associations are not set by this method.
			    versionVlinetypeTable.Set("EndPort", this.GetRootPart(EntityCreateOption.Read).Get("EndPort"));
			    versionVlinetypeTable.Set("StartPort", this.GetRootPart(EntityCreateOption.Read).Get("StartPort"));
			    versionVlinetypeTable.Set("DESCRIPTION", this.GetRootPart(EntityCreateOption.Read).Get("DESCRIPTION"));
			    versionVlinetypeTable.Set("FLAG", this.GetRootPart(EntityCreateOption.Read).Get("FLAG"));
			    versionVlinetypeTable.Set("TAG", this.GetRootPart(EntityCreateOption.Read).Get("TAG"));
			    versionVlinetypeTable.Set("PLANET_NAME", this.GetRootPart(EntityCreateOption.Read).Get("PLANET_NAME"));
			    versionVlinetypeTable.Set("COMMENTS", this.GetRootPart(EntityCreateOption.Read).Get("COMMENTS"));
            }

            return versionEntity;
        }

		#endregion // Versioning

		#region Deletion

		/// <summary>
        /// Runs ODT deletion validations and, if they pass, collects the measurements to delete
        /// </summary>
        /// <returns>true if delete passes</returns>
        internal override bool CanDelete(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> objectsToDelete)
        {
			// Verify base tables themselves and also cascade to related part tables
			if (!((ConnectionSeabedImplAccessor)base.GetImplAccessor<IImplConnection>(base.DataSource)).OnRemoveConnectionSeabedImpl(this))
			{
				// A failed accessor check stops before any measurement point is examined or added
				// to objectsToDelete.
				return false;
			}

			// The current transaction is fetched once and then used to lock each measurement point
			// below.
			var txn = Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.TransactionManager.GetCurrent(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtTransactionManager.DefaultCurrentContext);

			// Every measurement point must pass its own CanDelete, and an empty collection passes.
			// Only then are they locked and added, so one refusal stops all of them from being
			// added here.
			if(this.p1rcacheMeasurements.TrueForAll(LoadMeasurements, impl => ((MeasurementPointSeabedImpl)impl).CanDelete(objectsToDelete)))
			{
				this.p1rcacheMeasurements.ForEach(LoadMeasurements, obj =>
					{
						// The facade object is locked, while the impl itself goes into the delete
						// list.
						txn.Lock(base.Accessor.Host.Admin.ToFacade(obj));
						objectsToDelete.Add((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject)obj);
					});
			}
			else
			{
                // One measurement point that cannot be deleted blocks deletion of the whole
                // connection.
                return false;
			}

			// Verify that we can also remove the related objects
			if (!base.CanDelete(objectsToDelete))
			{
				// The base check runs last, after the measurement points are already in
				// objectsToDelete.
				return false;
			}
			
			return true;
        }

		/// <summary>
        /// Deletes entity if deletion rules are valid, otherwise returns false
        /// </summary>
        internal override bool Delete()
        {
			// CanDelete fills this fresh list with everything to remove together with this
			// connection.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> objectsToDelete = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollectionFactory<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject>.NewCollection();
			if (!CanDelete(objectsToDelete))
			{
				return false;
			}

            // The measurement points collected above are deleted through base.Delete along with
            // this object.
            return base.Delete(objectsToDelete);
        }

		#endregion // Deletion

		#region IEquatable<IImplConnection> Members

		bool System.IEquatable<IImplConnection>.Equals(IImplConnection other)
		{
			// Sends the typed comparison to Equals(object), so both forms of equality give the
			// same answer.
			return this.Equals((object)other);
		}

		#endregion // IEquatable<IImplConnection> Members

        /// <summary>
        /// Returns a valid mapper dictionary. The dictionary is used by the uow analyzer to check if a rooptable is able to get
        /// information through a root table of another entity type
        /// Return value is never: null, it is up tp the model to exceptionally remove all the entries for no foreign tables.
        /// </summary>
        /// <returns><cref name="IDictionary{TKey,TValue}"/>> mapping the planET name of the super class to a dictionary with key: table name, value: attribute names to look for</returns>
        protected override System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // Built lazily on the first call. The map is static, so every connection shares one
            // instance.
            if (__PartToAttributePropertyPairsMapper == null)
            {
                __PartToAttributePropertyPairsMapper = new Dictionary<string, IDictionary<string, IList<string>>>();
                
				// Each key is a column name and each value lists the property names it feeds;
				// there are eight entries, matching the initial capacity.
				var mapper = new Dictionary<string, IList<string>>(8);
				
				mapper.Add("StartPort", new[] { "StartPort" });
				mapper.Add("EndPort", new[] { "EndPort" });
				mapper.Add("OBJID", new[] { "OBJID" });
				mapper.Add("PLANET_NAME", new[] { "PLANET_NAME" });
				mapper.Add("TAG", new[] { "TAG" });
				// Here the column and property names differ, as they do for NETWORK_OBJID, which
				// maps to network.
				mapper.Add("FLUID", new[] { "FLUID_PLANET_NAME" });
				mapper.Add("FLOW_DIRECTION", new[] { "FLOW_DIRECTION" });
				mapper.Add("NETWORK_OBJID", new[] { "network" });
                
                // string.Empty is the only outer key, so the whole column map sits under it.
                __PartToAttributePropertyPairsMapper.Add(string.Empty, mapper);
            }

            return __PartToAttributePropertyPairsMapper;
        }

		protected override bool SetPartByName(string partName, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx part)
		{
			// Always returns false, so no part is accepted by name.
			return false;
		}

		public virtual void UpdateMeasurementsCache(System.Collections.Generic.IEnumerable<IImplMeasurementPoint> collection)
		{
			// Passes the given collection and OnMeasurementDeletedDispatched to
			// base.UpdateCollectionCache, which puts them into the measurement cache.
			base.UpdateCollectionCache(p1rcacheMeasurements, collection, OnMeasurementDeletedDispatched);
		}

        #region Query Methods

		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery ValidateBroadSeaBedQuery_AndRetrieveQueryForEntityMeasurementPoint(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
        {
			// The built query is reused only when it exists and the model passed in is the one
			// last recorded in __ModelLock__.
			if(__GetAssociatedParentsForMeasurements != null && model == __ModelLock__)
			{
				return __GetAssociatedParentsForMeasurements;
			}
			
            // Selects PARENT_OBJID, NAME, TYPE and OBJID from the MeasurementPoint entity under
            // the alias measurementPoint.
            var entityDef = model.GetEntity("MeasurementPoint");
            var tableRef = queryFactory.CreateSimpleTableReference(entityDef, "measurementPoint");
            var colExpr = queryFactory.CreateAttributeExpression(false, false, 
				new[] 
				{ 
					queryFactory.CreateAttributeOperand(entityDef.GetAttribute("PARENT_OBJID"), tableRef), 
					queryFactory.CreateAttributeOperand(entityDef.GetAttribute("NAME"), tableRef), 
					queryFactory.CreateAttributeOperand(entityDef.GetAttribute("TYPE"), tableRef),
					queryFactory.CreateAttributeOperand(entityDef.GetAttribute("OBJID"), tableRef)
				});

			// Filter: PARENT_OBJID equals integer parameter 1 AND PARENT_TYPE equals text
			// parameter 0. LoadMeasurements passes the text value first and the integer value
			// second.
			__GetAssociatedParentsForMeasurements = queryFactory.CreateSelectQuery(colExpr, tableRef, 
				queryFactory.CreateBinaryConditional(
					queryFactory.CreateBinaryPredicate(
					queryFactory.CreateAttributeOperand(
						entityDef.GetAttribute("PARENT_OBJID"), tableRef), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, 
						queryFactory.CreateParameterOperand(1, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "EntityConstants.NetWorkId", 0)),
									        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.LogicalOperator.AND, 
					queryFactory.CreateBinaryPredicate(
					queryFactory.CreateAttributeOperand(
						entityDef.GetAttribute("PARENT_TYPE"), tableRef), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, 
						queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "EntityConstants.NetWorkModel", 0)))
					, null);
				// Recorded after building. Because the three builders share this field, a call
				// with another model by any of them makes this query rebuild on its next use.
				__ModelLock__ = model;
			return __GetAssociatedParentsForMeasurements;
        }

		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery ValidateBroadSeaBedQuery_AndRetrieveQueryForEntityMeasurementPointEnd(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
        {
			if(__GetAssociatedParentsForMeasurementsEnd != null && model == __ModelLock__)
			{
				return __GetAssociatedParentsForMeasurementsEnd;
			}
			
            // Same columns and shape as the MeasurementPoint query, against the
            // MeasurementPointEnd entity.
            var entityDef = model.GetEntity("MeasurementPointEnd");
            var tableRef = queryFactory.CreateSimpleTableReference(entityDef, "measurementPointEnd");
            var colExpr = queryFactory.CreateAttributeExpression(false, false, 
				new[] 
				{ 
					queryFactory.CreateAttributeOperand(entityDef.GetAttribute("PARENT_OBJID"), tableRef), 
					queryFactory.CreateAttributeOperand(entityDef.GetAttribute("NAME"), tableRef), 
					queryFactory.CreateAttributeOperand(entityDef.GetAttribute("TYPE"), tableRef),
					queryFactory.CreateAttributeOperand(entityDef.GetAttribute("OBJID"), tableRef)
				});

			// Same two-part filter on PARENT_OBJID and PARENT_TYPE, with the same parameter
			// indexes and types.
			__GetAssociatedParentsForMeasurementsEnd = queryFactory.CreateSelectQuery(colExpr, tableRef, 
				queryFactory.CreateBinaryConditional(
					queryFactory.CreateBinaryPredicate(
					queryFactory.CreateAttributeOperand(
						entityDef.GetAttribute("PARENT_OBJID"), tableRef), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, 
						queryFactory.CreateParameterOperand(1, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "EntityConstants.NetWorkId", 0)),
									        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.LogicalOperator.AND, 
					queryFactory.CreateBinaryPredicate(
					queryFactory.CreateAttributeOperand(
						entityDef.GetAttribute("PARENT_TYPE"), tableRef), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, 
						queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "EntityConstants.NetWorkModel", 0)))
					, null);
				__ModelLock__ = model;
			return __GetAssociatedParentsForMeasurementsEnd;
        }

        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery BuildQueryFor_GetNetwork(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
        {
			if(__GetAssociatedParentsForNetwork != null && model == __ModelLock__)
			{
				return __GetAssociatedParentsForNetwork;
			}
			
			// Selects NETWORK_NAME and OBJID from the Network entity.
			var entityDef = model.GetEntity("Network");
            var tableRef = queryFactory.CreateSimpleTableReference(entityDef, "network");
            var colExpr = queryFactory.CreateAttributeExpression(false, false, 
				new[] 
				{ 
					queryFactory.CreateAttributeOperand(entityDef.GetAttribute("NETWORK_NAME"), tableRef), 
					queryFactory.CreateAttributeOperand(entityDef.GetAttribute("OBJID"), tableRef)
				});

			// Single filter: OBJID equals integer parameter 0, which LoadNetwork fills with
			// NETWORK_OBJID.
			__GetAssociatedParentsForNetwork = queryFactory.CreateSelectQuery(colExpr, tableRef, 
				queryFactory.CreateBinaryPredicate(
				queryFactory.CreateAttributeOperand(
					entityDef.GetAttribute("OBJID"), tableRef), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, 
					queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "EntityConstants.NetWorkId", 0)), null);			
				__ModelLock__ = model;
			return __GetAssociatedParentsForNetwork;
		}
        #endregion // Query Methods

		#region Event Handling Methods

        /// <summary>
        /// Each static dispatcher takes the connection from args.TargetObject and passes the
        /// deleted object to the instance handler as sender, with null event args.
        /// </summary>
        private static void OnMeasurementDeletedDispatched(object sender, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedEventArgs args)
		{
			((ConnectionSeabedImpl)args.TargetObject).OnMeasurementDeleted(args.DeletedObject, null);
		}

        private static void OnEndEquipmentDeletedDispatched(object sender, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedEventArgs args)
		{
			((ConnectionSeabedImpl)args.TargetObject).OnEndEquipmentDeleted(args.DeletedObject, null);
		}

        private static void OnStartEquipmentDeletedDispatched(object sender, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedEventArgs args)
		{
			((ConnectionSeabedImpl)args.TargetObject).OnStartEquipmentDeleted(args.DeletedObject, null);
		}

        private static void OnNetworkDeletedDispatched(object sender, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedEventArgs args)
		{
			((ConnectionSeabedImpl)args.TargetObject).OnNetworkDeleted(args.DeletedObject, null);
		}

		/// <summary>
        /// Implementation of ObjectDeleted event handler on delete of the end equipment
        /// </summary>
        /// <param name="sender">Object which was deleted</param> 
        /// <param name="e">EventArgs of delete</param>             
		private void OnEndEquipmentDeleted(object sender, System.EventArgs e)
		{
			// The sender must be an IDictionaryObjectEx, or this cast throws.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx deletedObject = (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)sender;
			// Masks the Deleted bit. A state holding Deleted along with other flags still matches;
			// a state without it is ignored, and the cache stays.
			if ((deletedObject.State & Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.ObjectState.Deleted) == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.ObjectState.Deleted)
			{
				this.UncacheEndEquipment(true);
			}		
		}

		/// <summary>
        /// Implementation of ObjectDeleted event handler on delete of the start equipment
        /// </summary>
        /// <param name="sender">Object which was deleted</param> 
        /// <param name="e">EventArgs of delete</param>             
		private void OnStartEquipmentDeleted(object sender, System.EventArgs e)
		{
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx deletedObject = (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)sender;
			// Same Deleted-bit test; on a match the start equipment cache is cleared.
			if ((deletedObject.State & Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.ObjectState.Deleted) == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.ObjectState.Deleted)
			{
				this.UncacheStartEquipment(true);
			}
		}

		/// <summary>
        /// Implementation of ObjectDeleted event handler on delete of network
        /// </summary>
        /// <param name="sender">Network which was deleted</param> 
        /// <param name="e">EventArgs of delete</param> 
		private void OnNetworkDeleted(object sender, System.EventArgs e)
		{
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx deletedObject = (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)sender;
			// On a match the network cache is cleared, so the next read runs LoadNetwork again.
			if ((deletedObject.State & Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.ObjectState.Deleted) == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.ObjectState.Deleted)
			{
				this.UncacheNetwork(true);
			}
		}

		/// <summary>
        /// Implementation of ObjectDeleted event handler on delete of a measurement point
        /// </summary>
        /// <param name="sender">Measurement point which was deleted</param> 
        /// <param name="e">EventArgs of delete</param>             
		private void OnMeasurementDeleted(object sender, System.EventArgs e)
		{
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx deletedObject = (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)sender;
			// On a match the whole measurement collection is dropped, not just the deleted point.
			if ((deletedObject.State & Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.ObjectState.Deleted) == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.ObjectState.Deleted)
			{
				this.UncacheMeasurements(true);
			}
		}

		
		#endregion // Event Handling Methods

		#region Cache handling

        /// <summary>
        /// Clears the cached measurements
        /// </summary>
        /// <param name="flag">True by default</param>
        internal void UncacheMeasurements(bool flag)
        {
			// Empties the cache, so the next Measurements read runs LoadMeasurements.
			p1rcacheMeasurements.Uncache();
		}

        /// <summary>
        /// Clears the cached start equipment
        /// </summary>
        /// <param name="flag">True by default</param>
        internal void UncacheStartEquipment(bool flag)
        {
			// The next StartEquipment read runs LoadStartEquipment again.
			p1rcacheStartEquipment.Uncache();
		}

        /// <summary>
        /// Clears the cached network
        /// </summary>
        /// <param name="flag">True by default</param>
        internal void UncacheNetwork(bool flag)
        {
            // The next Network read runs LoadNetwork again.
            p0rcacheNetwork.Uncache();
		}

        /// <summary>
        /// Clears the cached end equipment
        /// </summary>
        /// <param name="flag">True by default</param>
        internal void UncacheEndEquipment(bool flag)
        {
            // The next EndEquipment read runs LoadEndEquipment again.
            p1rcacheEndEquipment.Uncache();
		}

		protected override void OnUncache()
		{
			// Base state is cleared first, then all four relation caches, so every relation
			// reloads on its next access.
			base.OnUncache();
			this.UncacheNetwork(false); // partner association with: Network / Connection
			this.UncacheEndEquipment(false); // partner association with: EndEquipment / EndConnections
			this.UncacheStartEquipment(false); // partner association with: StartEquipment / StartConnections
			this.UncacheMeasurements(false); // partner association with: Measurements / Connection
		}
		
		private IImplNetwork LoadNetwork()
		{
			IImplNetwork value = null;
            // DBNull.Value marks that no id was found, and it stays so when there is no root part.
            object networkIdValue = DBNull.Value;

            var connection = this.GetRootPart(EntityCreateOption.Read);

            if (connection != null)
            {
                // The raw column value is read, so a stored null comes back as DBNull.Value.
                networkIdValue = connection.Get("NETWORK_OBJID");
            }
		    // Without an id no query runs, and null is returned.
		    if (networkIdValue != DBNull.Value)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery networkQuery = null;

				// Built, or reused, for the data source's current meta model.
				networkQuery = BuildQueryFor_GetNetwork(base.OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
				if (value == null)
				{
					// The id fills parameter 0 of the OBJID filter, and QueryEntity returns the
					// matching network.
					value = this.QueryEntity<IImplNetwork>((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)networkQuery.TableReference, networkQuery, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue((object)networkIdValue, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,"EntityConstants.NetWorkId")));
				}
			}

			// Subscribes even when value is null, as the setter does for null.
			base.SubscribeToObjectDeleted(value, this, OnNetworkDeletedDispatched);
			return value;
		}

		private IImplEquipment LoadStartEquipment()
		{
			// The same association name the StartEquipment setter writes.
			var findBy = "StartEquipment_i0";
			IImplEquipment value = null;
			
			var assocParents = this.GetAssocParents<IImplEquipment>(this.GetRootPart(EntityCreateOption.Read), findBy);

			if (assocParents != null)
			{
				// Cardinality rule: no parent gives null, exactly one gives that equipment, and
				// two or more throw through ThrowDataStoreCardinalityError with an expected count
				// of 1. For example, a count of 2 throws.
				if (assocParents.Count == 1)
				{
					value = assocParents[0];
				}
				else if (assocParents.Count > 1)
				{
					ThrowDataStoreCardinalityError(findBy, 1, assocParents);
				}
			}

			// A later deletion of the loaded equipment clears this cache.
			base.SubscribeToObjectDeleted(value, this, OnStartEquipmentDeletedDispatched);
			return value;
		}

		private IImplEquipment LoadEndEquipment()
		{
			var findBy = "EndEquipment_i0";
			IImplEquipment value = null;
			
			// The same lookup and cardinality rule as LoadStartEquipment, using EndEquipment_i0.
			var assocParents = this.GetAssocParents<IImplEquipment>(this.GetRootPart(EntityCreateOption.Read), findBy);

			if (assocParents != null)
			{
				if (assocParents.Count == 1)
				{
					value = assocParents[0];
				}
				else if (assocParents.Count > 1)
				{
					ThrowDataStoreCardinalityError(findBy, 1, assocParents);
				}
			}

			base.SubscribeToObjectDeleted(value, this, OnEndEquipmentDeletedDispatched);
			return value;
		}

		private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<IImplMeasurementPoint> LoadMeasurements()
		{
			// Gathers the points from both entity queries into one collection that becomes the
			// cache content.
			var unionResult = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollectionFactory<IImplMeasurementPoint>.NewCollection();

			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<IImplMeasurementPoint> measurementsValue;
			var connection = this.GetRootPart(EntityCreateOption.Read);
			// DBNull.Value stands for no id when there is no root part.
			object idValue = System.DBNull.Value;
			if(connection != null)
			{
				// The connection's own OBJID is the parent id that points are matched on.
				idValue = connection.GetInt("OBJID");
			}
			if (idValue == System.DBNull.Value)
			{
				measurementsValue = null;
			}
			else
			{
				var measurementsQuery = ValidateBroadSeaBedQuery_AndRetrieveQueryForEntityMeasurementPoint(base.OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
				// Tells the query whether the root part is already stored or still new.
				bool isPersisted = !connection.IsNew;
				// The first operand is the parent type text MeasurementPoint and the second is the
				// id, selecting points whose PARENT_TYPE is MeasurementPoint and whose
				// PARENT_OBJID is this connection's OBJID.
				measurementsValue = this.QueryEntities<IImplMeasurementPoint>((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)measurementsQuery.TableReference, 
						measurementsQuery,
						isPersisted,
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue("MeasurementPoint")),
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue((object)(int)idValue, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,"EntityConstants.NetWorkId"))
						);
				// Marked Unset, as the end query result and the union are below.
				measurementsValue.CacheState = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCacheState.Unset;
			}
			
			unionResult.AddRange(measurementsValue);
			
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<IImplMeasurementPoint> endMeasurementsValue;
			// Reads the same root part again, so both queries match on the same OBJID.
			var measurementPointEndRootTable = this.GetRootPart(EntityCreateOption.Read);
			object idValue2 = System.DBNull.Value;
			if(measurementPointEndRootTable != null)
			{
				idValue2 = measurementPointEndRootTable.GetInt("OBJID");
			}
			if (idValue2 == System.DBNull.Value)
			{
				endMeasurementsValue = null;
			}
			else
			{
				// The second query targets the MeasurementPointEnd entity.
				var endMeasurementsQuery = ValidateBroadSeaBedQuery_AndRetrieveQueryForEntityMeasurementPointEnd(base.OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
				bool isEndPersisted = !measurementPointEndRootTable.IsNew;
				// The parent type text here is MeasurementPointEnd, with the same OBJID as the
				// parent id.
				endMeasurementsValue = this.QueryEntities<IImplMeasurementPoint>((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)endMeasurementsQuery.TableReference, 
						endMeasurementsQuery,
						isEndPersisted,
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue("MeasurementPointEnd")),
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue((object)(int)idValue2, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,"EntityConstants.NetWorkId"))
						);
				endMeasurementsValue.CacheState = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCacheState.Unset;
			}
			
			// End points are appended after the plain ones, so the union lists MeasurementPoint
			// results first.
			unionResult.AddRange(endMeasurementsValue);
			if (unionResult != null)
			{
				unionResult.CacheState = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCacheState.Unset;
			}

			// The deletion handler is subscribed for the union, linking these points to
			// OnMeasurementDeleted, which clears the cache.
			base.SubscribeToObjectDeleted(unionResult, this, OnMeasurementDeletedDispatched);
			return unionResult;
		}


		#endregion // Cache Handling
		
	}
}
