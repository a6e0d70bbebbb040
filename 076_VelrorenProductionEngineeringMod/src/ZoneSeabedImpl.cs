/*
 * Maps a zone record onto domain properties. Plain values such as depths, pressure, temperature
 * and material are read from and written to the zone's root part. The network and three kinds of
 * fluid are held as integer foreign key columns and resolved lazily through statically cached
 * select queries. The Fluids collection is built by running five queries that match fluid rows
 * whose ROOTPART_PK_REFVAL equals the zone's Id. Resolved values sit in per-instance caches that
 * are cleared on assignment, on deletion notices and in OnUncache. Deleting a zone first gathers
 * and locks its fluids through CanDelete. MakeNewVersion and ExecuteOnDomainObjectFields copy a
 * zone and its references into another data source.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Transactions;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using CommonInterfaces;


    /// <summary>
    /// Every persisted value lives in the root part. Getters fetch it with
    /// EntityCreateOption.ReadOnly so a read never creates it. Setters use CreateIfNotExists, so
    /// the first write on a fresh zone creates the part.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ZoneSeabedImpl : NamedItemSeabedImpl, IImplZone
    {
        /// <summary>
        /// Meta model seen by whichever of the nine query builders last rebuilt its query. All nine
        /// share this field, so a builder reuses its own cached query whenever that query is set
        /// and the incoming model equals this value, even if a different builder stored it.
        /// </summary>
        private static IModel lastModelUsedForQueryGeneration;

        /// <summary>
        /// Built on the first call to GetPartToAttributePropertyPairsMap and then shared by every
        /// instance, since it is static.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> PartToAttributePropertyPairsMap;

        /// <summary>
        /// Network lookup built by GetQueryToResolveNetwork; it filters the network table on Id.
        /// </summary>
        private static ISelectQuery stepManagedGetNewestVersionQuery_8;

        /// <summary>
        /// Lookup for AssociatedBlackOilFluid built by GetQueryToResolveAssociatedBlackOilFluid; it
        /// matches the black oil fluid row on Id.
        /// </summary>
        private static ISelectQuery stepManagedGetNewestVersionQuery;

        /// <summary>
        /// Lookup for AssociatedCompositionalFluid, matching the compositional fluid row on Id.
        /// </summary>
        private static ISelectQuery stepManagedGetNewestVersionQuery_1;

        /// <summary>
        /// Lookup for AssociatedMFLFluid, matching the MFL fluid row on Id.
        /// </summary>
        private static ISelectQuery stepManagedGetNewestVersionQuery_2;

        /// <summary>
        /// Black oil part of the Fluids collection; it matches rows on ROOTPART_PK_REFVAL rather
        /// than Id.
        /// </summary>
        private static ISelectQuery stepManagedGetNewestVersionQuery_3;

        /// <summary>
        /// Compositional part of the Fluids collection, matched on ROOTPART_PK_REFVAL.
        /// </summary>
        private static ISelectQuery stepManagedGetNewestVersionQuery_4;

        /// <summary>
        /// Hookup part of the Fluids collection, matched on ROOTPART_PK_REFVAL.
        /// </summary>
        private static ISelectQuery stepManagedGetNewestVersionQuery_6;

        /// <summary>
        /// MFL part of the Fluids collection, matched on ROOTPART_PK_REFVAL.
        /// </summary>
        private static ISelectQuery stepManagedGetNewestVersionQuery_5;

        /// <summary>
        /// Pvtutility part of the Fluids collection, matched on ROOTPART_PK_REFVAL.
        /// </summary>
        private static ISelectQuery stepManagedGetNewestVersionQuery_7;

        /// <summary>
        /// Convert the given zone material enum to a database recognizable zone material value.
        /// </summary>
        public static string ConvertToString(ZoneMaterial originalValue)
        {
            // Stores the enum member name. Renaming a ZoneMaterial member therefore changes the
            // text written to the Material column, and it must stay in step with what
            // ConvertToZoneMaterial reads back.
            return originalValue.ToString();
        }

        /// <summary>
        /// Convert the database recognizable zone material value to a zone material enum.
        /// </summary>
        public static ZoneMaterial ConvertToZoneMaterial(string originalValue)
        {
            // Inverse of ConvertToString. How a null or unknown string is handled is decided by
            // EnumHelper.FromString.
            return EnumHelper.FromString<ZoneMaterial>(originalValue);
        }

        /// <summary>
        /// Holds the resolved AssociatedBlackOilFluid. It is filled through Get with
        /// GetAssociatedBlackOilFluidReference. It is emptied by the setter, by the deletion
        /// handler and by OnUncache.
        /// </summary>
        private CacheReference<IImplBlackOilFluid> AssociatedBlackOilFluidCache = new CacheReference<IImplBlackOilFluid>();

        /// <summary>
        /// Same role for AssociatedCompositionalFluid, filled through
        /// GetAssociatedCompositionalFluidReference.
        /// </summary>
        private CacheReference<IImplCompositionalFluid> AssociatedCompositionalFluidCache = new CacheReference<IImplCompositionalFluid>();

        /// <summary>
        /// Same role for AssociatedMFLFluid, filled through GetAssociatedMFLFluidReference.
        /// </summary>
        private CacheReference<IImplMFLFluid> AssociatedMFLFluidCache = new CacheReference<IImplMFLFluid>();

        /// <summary>
        /// Holds the merged Fluids collection built by GetFluidsCollection. UpdateFluidsCache can
        /// also replace it from outside.
        /// </summary>
        private CollectionCache<IImplFluid> FluidsCache = new CollectionCache<IImplFluid>();

        /// <summary>
        /// Holds the resolved Network, filled through GetNetworkReference.
        /// </summary>
        private CacheReference<IImplNetwork> NetworkCache = new CacheReference<IImplNetwork>();

        /// <summary>
        /// Initialize a new instance of <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.ZoneSeabedImpl" /> as a
        /// new object that is not yet in the data source.
        /// </summary>
        internal ZoneSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// Initialize a new instance of <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.ZoneSeabedImpl" /> for an
        /// object that is already in the data source.
        /// </summary>
        internal ZoneSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <inheritdoc/>
        public override Type InterfaceType
        {
            // IImplZone is the same type this class passes to GetImplAccessor in CanDelete and to
            // ToImpl in MakeNewVersion.
            get { return typeof(IImplZone); }
        }

        /// <inheritdoc />
        public override IDataModelType RootModelType
        {
            // A new StringDataModelType naming "Zone" is created on every call rather than shared.
            get { return new StringDataModelType("Zone"); }
        }

        /// <inheritdoc />
        /// <exception cref="T:Velroren.Production.Engineering.Model.Infrastructure.Exceptions.ValueNotInDomainException" />
        [Cached]
        public IImplBlackOilFluid AssociatedBlackOilFluid
        {
            get
            {
                // On a cache miss the cache is given GetAssociatedBlackOilFluidReference. That
                // method reads the AssociatedBlackOilFluidId column and queries the black oil
                // table by Id.
                return this.AssociatedBlackOilFluidCache.Get(this.GetAssociatedBlackOilFluidReference);
            }

            set
            {
                // Assigning the fluid already held returns at once. Assigning null always passes
                // this test, so the column is rewritten even when no fluid was set.
                if (value != null && value == this.AssociatedBlackOilFluid)
                {
                    return;
                }
            
                var previousAssociatedBlackOilFluid = this.AssociatedBlackOilFluid;
            
                // Subscribes this zone to deletion of the new fluid, so
                // AssociatedBlackOilFluidInvalidator can drop the cached reference later.
                this.SubscribeToObjectDeleted(value, this, AssociatedBlackOilFluidInvalidator);
            
                // Clears the cached value before the column changes, so no stale reference
                // survives the write.
                this.AssociatedBlackOilFluidCache.Uncache();
            
                // Only a good fluid that has a root part supplies its integer Id as the foreign
                // key. The cast throws InvalidCastException for any implementation other than
                // BlackOilFluidSeabedImpl.
                if (value != null && value.IsGood && ((BlackOilFluidSeabedImpl)value).GetRootPart(EntityCreateOption.ReadOnly) != null)
                {
                    this.PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExists), "AssociatedBlackOilFluidId", ((BlackOilFluidSeabedImpl)value).GetRootPart(EntityCreateOption.ReadOnly).GetInt("Id"));
                }
                else
                {
                    // A null value, a value that is not good, or one without a root part clears
                    // the foreign key column to null.
                    this.PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExists), "AssociatedBlackOilFluidId", null);
                }

                // Caches the assigned object directly, so the next get runs no query. When the
                // column was cleared above for a non-null value, the getter still returns that
                // value until the cache is next cleared.
                this.AssociatedBlackOilFluidCache.Update(value);
            }
        }

        /// <inheritdoc />
        /// <exception cref="T:Velroren.Production.Engineering.Model.Infrastructure.Exceptions.ValueNotInDomainException" />
        [Cached]
        public IImplCompositionalFluid AssociatedCompositionalFluid
        {
            get
            {
                // On a miss, GetAssociatedCompositionalFluidReference resolves the fluid from the
                // AssociatedCompositionalFluidId column.
                return this.AssociatedCompositionalFluidCache.Get(this.GetAssociatedCompositionalFluidReference);
            }

            set
            {
                // Same rule as the black oil setter: reassigning the same non-null fluid does
                // nothing, and null always rewrites the column.
                if (value != null && value == this.AssociatedCompositionalFluid)
                {
                    return;
                }
            
                var previousAssociatedCompositionalFluid = this.AssociatedCompositionalFluid;
            
                this.SubscribeToObjectDeleted(value, this, AssociatedCompositionalFluidInvalidator);
            
                this.AssociatedCompositionalFluidCache.Uncache();
            
                // The cast requires a CompositionalFluidSeabedImpl. The stored key is that fluid's
                // root part Id.
                if (value != null && value.IsGood && ((CompositionalFluidSeabedImpl)value).GetRootPart(EntityCreateOption.ReadOnly) != null)
                {
                    this.PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExists), "AssociatedCompositionalFluidId", ((CompositionalFluidSeabedImpl)value).GetRootPart(EntityCreateOption.ReadOnly).GetInt("Id"));
                }
                else
                {
                    this.PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExists), "AssociatedCompositionalFluidId", null);
                }

                // The cache takes the assigned value even when the column was cleared because the
                // value had no usable root part.
                this.AssociatedCompositionalFluidCache.Update(value);
            }
        }

        /// <inheritdoc />
        /// <exception cref="T:Velroren.Production.Engineering.Model.Infrastructure.Exceptions.ValueNotInDomainException" />
        [Cached]
        public IImplMFLFluid AssociatedMFLFluid
        {
            get
            {
                // On a miss, GetAssociatedMFLFluidReference resolves the fluid from the
                // AssociatedMFLFluidId column.
                return this.AssociatedMFLFluidCache.Get(this.GetAssociatedMFLFluidReference);
            }

            set
            {
                // Reassigning the same non-null MFL fluid is a no-op; null always goes through.
                if (value != null && value == this.AssociatedMFLFluid)
                {
                    return;
                }
            
                var previousAssociatedMFLFluid = this.AssociatedMFLFluid;
            
                this.SubscribeToObjectDeleted(value, this, AssociatedMFLFluidInvalidator);
            
                this.AssociatedMFLFluidCache.Uncache();
            
                // The cast requires an MFLFluidSeabedImpl. Its root part Id becomes
                // AssociatedMFLFluidId.
                if (value != null && value.IsGood && ((MFLFluidSeabedImpl)value).GetRootPart(EntityCreateOption.ReadOnly) != null)
                {
                    this.PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExists), "AssociatedMFLFluidId", ((MFLFluidSeabedImpl)value).GetRootPart(EntityCreateOption.ReadOnly).GetInt("Id"));
                }
                else
                {
                    this.PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExists), "AssociatedMFLFluidId", null);
                }

                // Stores the assigned value in the cache after the column write.
                this.AssociatedMFLFluidCache.Update(value);
            }
        }

        /// <inheritdoc />
        [UnitMeasurement("Measured_Depth")]
        public double DefaultBottomDepth
        {
            get
            {
                // Reads with ReadOnly, so reading never creates the root part. What a missing part
                // yields is up to GetDouble.
                return this.GetDouble(this.GetRootPart(EntityCreateOption.ReadOnly), "DefaultBottomDepth");
            }

            set
            {
                // CreateIfNotExists makes the root part on first write, so setting a depth on a
                // new zone creates its record part.
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfNotExists), "DefaultBottomDepth", value, false);
            }
        }

        /// <inheritdoc />
        [UnitMeasurement("Measured_Depth")]
        public double DefaultTopDepth
        {
            get
            {
                // Same read path as DefaultBottomDepth, on the DefaultTopDepth column.
                return this.GetDouble(this.GetRootPart(EntityCreateOption.ReadOnly), "DefaultTopDepth");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfNotExists), "DefaultTopDepth", value, false);
            }
        }

        /// <inheritdoc />
        /// <exception cref="T:Velroren.Production.Engineering.Model.Infrastructure.Exceptions.ValueNotInDomainException" />
        [Cached]
        public IDomainObjectCollection<IImplFluid> Fluids
        {
            get
            {
                // Fluids has no setter. The collection comes from GetFluidsCollection on a cache
                // miss, or is pushed in through UpdateFluidsCache.
                return this.FluidsCache.Get(this.GetFluidsCollection);
            }
        }

        /// <inheritdoc />
        public ZoneMaterial Material
        {
            get
            {
                // Parses the stored text back to the enum. The Material column holds whatever
                // ConvertToString wrote.
                return ConvertToZoneMaterial(this.GetString(this.GetRootPart(EntityCreateOption.ReadOnly), "Material"));
            }

            set
            {
                // Writes the enum member name and creates the root part if it is missing.
                this.PutString(this.GetRootPart(EntityCreateOption.CreateIfNotExists), "Material", ConvertToString(value), false, 64);
            }
        }

        /// <inheritdoc />
        /// <exception cref="T:Velroren.Production.Engineering.Model.Infrastructure.Exceptions.ValueNotInDomainException" />
        [Cached]
        public IImplNetwork Network
        {
            get
            {
                // On a miss, GetNetworkReference resolves the network from the NetworkFk column.
                return this.NetworkCache.Get(this.GetNetworkReference);
            }

            set
            {
                // Runs for null or for a different network, and skips only when the same non-null
                // network is assigned again. This matches the guard in the fluid setters, written
                // in inverted form.
                if (value == null || value != this.Network)
                {
                    // Captured before the column is rewritten. A re-resolve after the write would
                    // return the new network, and the old one would never be notified.
                    var previousNetwork = this.Network;
                
                    this.SubscribeToObjectDeleted(value, this, NetworkInvalidator);

                    this.NetworkCache.Uncache();
                
                    if (value != null && value.IsGood && ((NetworkSeabedImpl)value).GetRootPart(EntityCreateOption.ReadOnly) != null)
                    {
                        // Stores the network's integer root part Id in NetworkFk. The cast
                        // requires a NetworkSeabedImpl.
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExists), "NetworkFk", ((NetworkSeabedImpl)value).GetRootPart(EntityCreateOption.ReadOnly).GetInt("Id"));
                    }
                    else
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExists), "NetworkFk", null);
                    }
                    
                    // The old network is notified first and the new one second. Each gets
                    // OnZoneObjectsDeleted(false) followed by a collection-changed notice for
                    // "Zones".
                    if (previousNetwork != null)
                    {
                        ((NetworkSeabedImpl)previousNetwork).OnZoneObjectsDeleted(false);
                        ((NetworkSeabedImpl)previousNetwork).RaiseCollectionChanged("Zones");
                    }

                    if (value != null)
                    {
                        ((NetworkSeabedImpl)value).OnZoneObjectsDeleted(false);
                        ((NetworkSeabedImpl)value).RaiseCollectionChanged("Zones");
                    }

                    // The cache is filled only after both notices. Any handler that reads this
                    // zone's Network during them re-resolves it from the freshly written
                    // NetworkFk.
                    this.NetworkCache.Update(value);
                }
            }
        }

        /// <inheritdoc />
        [UnitMeasurement("Pressure")]
        public double Pressure
        {
            get
            {
                // Stored as a plain double in the Pressure column of the root part.
                return this.GetDouble(this.GetRootPart(EntityCreateOption.ReadOnly), "Pressure");
            }

            set
            {
                // Creates the root part on first write, like the other scalar setters.
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfNotExists), "Pressure", value, false);
            }
        }

        /// <inheritdoc />
        [UnitMeasurement("Temperature")]
        public double Temperature
        {
            get
            {
                // Stored as a plain double in the Temperature column of the root part.
                return this.GetDouble(this.GetRootPart(EntityCreateOption.ReadOnly), "Temperature");
            }

            set
            {
                // Creates the root part on first write.
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfNotExists), "Temperature", value, false);
            }
        }

        /// <summary>
        /// Static handler. The zone to update comes from eventArgs.TargetObject rather than a
        /// captured instance, and the deleted object is forwarded as sender.
        /// </summary>
        private static void AssociatedBlackOilFluidInvalidator(object sender, ObjectDeletedDispatchedEventArgs eventArgs)
        {
            ((ZoneSeabedImpl)eventArgs.TargetObject).OnAssociatedBlackOilFluidObjectDeleted(eventArgs.DeletedObject, null);
        }

        /// <summary>
        /// Routes the deletion notice to OnAssociatedCompositionalFluidObjectDeleted on the target
        /// zone.
        /// </summary>
        private static void AssociatedCompositionalFluidInvalidator(object sender, ObjectDeletedDispatchedEventArgs eventArgs)
        {
            ((ZoneSeabedImpl)eventArgs.TargetObject).OnAssociatedCompositionalFluidObjectDeleted(eventArgs.DeletedObject, null);
        }

        /// <summary>
        /// Routes the deletion notice to OnAssociatedMFLFluidObjectDeleted on the target zone.
        /// </summary>
        private static void AssociatedMFLFluidInvalidator(object sender, ObjectDeletedDispatchedEventArgs eventArgs)
        {
            ((ZoneSeabedImpl)eventArgs.TargetObject).OnAssociatedMFLFluidObjectDeleted(eventArgs.DeletedObject, null);
        }

        /// <summary>
        /// Routes the deletion notice for any subscribed fluid collection to OnFluidsObjectDeleted
        /// on the target zone.
        /// </summary>
        private static void FluidsInvalidator(object sender, ObjectDeletedDispatchedEventArgs eventArgs)
        {
            ((ZoneSeabedImpl)eventArgs.TargetObject).OnFluidsObjectDeleted(eventArgs.DeletedObject, null);
        }

        /// <summary>
        /// Routes the deletion notice to OnNetworkObjectDeleted on the target zone.
        /// </summary>
        private static void NetworkInvalidator(object sender, ObjectDeletedDispatchedEventArgs eventArgs)
        {
            ((ZoneSeabedImpl)eventArgs.TargetObject).OnNetworkObjectDeleted(eventArgs.DeletedObject, null);
        }

        /// <inheritdoc />
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            // The accessor's doRemoveImpl must accept this zone first. A false answer ends the
            // check before any fluid is visited or locked.
            if (!((ZoneSeabedImplAccessor)this.GetImplAccessor<IImplZone>(this.DataSource)).doRemoveImpl(this))
            {
                return false;
            }

            // The ambient transaction is fetched once, before the fluid loop, and used inside it
            // to lock each fluid.
            var txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
            // Every fluid must pass its own CanDelete, each given the same objectsToDelete list.
            // If any fails, this method returns false without itself locking or adding any fluid.
            if (this.FluidsCache.TrueForAll(this.GetFluidsCollection, impl => ((FluidSeabedImpl)impl).CanDelete(objectsToDelete)))
            {
                this.FluidsCache.ForEach(this.GetFluidsCollection, obj =>
                {
                    // Locks the fluid in its facade form, obtained through Host.Admin.ToFacade,
                    // before it is queued.
                    txn.Lock(new object[] { this.Accessor.Host.Admin.ToFacade(obj) });
                    // Queues the fluid alongside the zone. The cast goes through object to reach
                    // AbstractDOGObject.
                    objectsToDelete.Add((AbstractDOGObject)(object)obj);
                });
            }
            else
            {
                // One fluid that cannot be deleted blocks deletion of the whole zone.
                return false;
            }

            // The base checks run last, after the fluids have already been locked and queued.
            return base.CanDelete(objectsToDelete);
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "This is the proper way to handle this exception.")]
        internal override bool Delete()
        {
            // Starts with an empty list, which CanDelete fills with this zone's fluids and
            // whatever the other checks add.
            var objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!this.CanDelete(objectsToDelete))
            {
                // Nothing is deleted when any check in CanDelete fails.
                return false;
            }

            // Passes the gathered list to the base Delete overload.
            return base.Delete(objectsToDelete);
        }

        /// <inheritdoc />
        bool IEquatable<IImplZone>.Equals(IImplZone other)
        {
            // Typed equality defers to the object Equals override, so both paths give the same
            // answer.
            return this.Equals((object)other);
        }

        // Resolve referencedPropertyName "associatedBlackOilFluid" from a local attribute
        // with a foreign key reference.
        private IImplBlackOilFluid GetAssociatedBlackOilFluidReference()
        {
            // Stays null when the zone has no root part or the foreign key column holds DBNull.
            IImplBlackOilFluid reference = null;
        
            // Get the foreign key attribute value, if any foreign key.
            object queryColumnValue = DBNull.Value;
            IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.ReadOnly);
            if (rootPart != null)
            {
                // AssociatedBlackOilFluidId is a property name. GetPartToAttributePropertyPairsMap
                // maps it to the Associated_Black_Oil_Fluid column.
                queryColumnValue = rootPart.Get("AssociatedBlackOilFluidId");
            }

            // DBNull marks an unset key. Any other value, for example 17, is looked up as a black
            // oil fluid Id.
            if (!queryColumnValue.Equals(DBNull.Value))
            {
                // Resolve the foreign key value to an actual object reference.
                ISelectQuery query = null;
                // The query is cached statically and rebuilt only under the model rule in
                // GetQueryToResolveAssociatedBlackOilFluid.
                query = GetQueryToResolveAssociatedBlackOilFluid(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                // Binds the key as the INTEGER parameter named ID. With 17 this selects the black
                // oil fluid whose Id equals 17.
                reference = this.QueryEntity<IImplBlackOilFluid>((ISimpleTableReference)query.TableReference, query, StarfishQueryFactory.CreateValueOperand((StarfishQueryFactory.CreateDataValue(queryColumnValue, QueryDataTypes.INTEGER, "ID"))));
            }
            
            // Subscribes to deletion of whatever was found, so the cache is dropped when that
            // fluid goes. This call also runs when reference is null.
            this.SubscribeToObjectDeleted(reference, this, AssociatedBlackOilFluidInvalidator);

            return reference;
        }

        // Resolve referencedPropertyName "associatedCompositionalFluid" from a local attribute
        // with a foreign key reference.
        private IImplCompositionalFluid GetAssociatedCompositionalFluidReference()
        {
            // Stays null when there is no root part or the AssociatedCompositionalFluidId column
            // is DBNull.
            IImplCompositionalFluid reference = null;
        
            // Get the foreign key attribute value, if any foreign key.
            object queryColumnValue = DBNull.Value;
            IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.ReadOnly);
            if (rootPart != null)
            {
                queryColumnValue = rootPart.Get("AssociatedCompositionalFluidId");
            }

            // Only a stored key leads to a query; DBNull skips it.
            if (!queryColumnValue.Equals(DBNull.Value))
            {
                // Resolve the foreign key value to an actual object reference.
                ISelectQuery query = null;
                query = GetQueryToResolveAssociatedCompositionalFluid(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                // Selects the compositional fluid whose Id equals the stored key.
                reference = this.QueryEntity<IImplCompositionalFluid>((ISimpleTableReference)query.TableReference, query, StarfishQueryFactory.CreateValueOperand((StarfishQueryFactory.CreateDataValue(queryColumnValue, QueryDataTypes.INTEGER, "ID"))));
            }
            
            // Lets AssociatedCompositionalFluidInvalidator clear the cache when the resolved fluid
            // is deleted.
            this.SubscribeToObjectDeleted(reference, this, AssociatedCompositionalFluidInvalidator);

            return reference;
        }
        
        // Resolve referencedPropertyName "associatedMFLFluid" from a local attribute
        // with a foreign key reference.
        private IImplMFLFluid GetAssociatedMFLFluidReference()
        {
            // Stays null when there is no root part or the AssociatedMFLFluidId column is DBNull.
            IImplMFLFluid reference = null;
        
            // Get the foreign key attribute value, if any foreign key.
            object queryColumnValue = DBNull.Value;
            IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.ReadOnly);
            if (rootPart != null)
            {
                queryColumnValue = rootPart.Get("AssociatedMFLFluidId");
            }

            // Only a stored key leads to a query; DBNull skips it.
            if (!queryColumnValue.Equals(DBNull.Value))
            {
                // Resolve the foreign key value to an actual object reference.
                ISelectQuery query = null;
                query = GetQueryToResolveAssociatedMFLFluid(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                // Selects the MFL fluid whose Id equals the stored key.
                reference = this.QueryEntity<IImplMFLFluid>((ISimpleTableReference)query.TableReference, query, StarfishQueryFactory.CreateValueOperand((StarfishQueryFactory.CreateDataValue(queryColumnValue, QueryDataTypes.INTEGER, "ID"))));
            }
            
            // Lets AssociatedMFLFluidInvalidator clear the cache when the resolved fluid is
            // deleted.
            this.SubscribeToObjectDeleted(reference, this, AssociatedMFLFluidInvalidator);

            return reference;
        }
        
        // Resolve referencedPropertyName "Fluids" from foreign keys in the target class.
        private DomainObjectCollection<IImplFluid> GetFluidsCollection()
        {
            // Merges five per-table results in a fixed order: black oil, compositional, hookup,
            // MFL, then pvtutility. Each matches fluid rows whose ROOTPART_PK_REFVAL equals this
            // zone's Id.
            DomainObjectCollection<IImplFluid> resultCollection = DomainObjectCollectionFactory<IImplFluid>.NewCollection();
            
            DomainObjectCollection<IImplFluid> associatedBlackOilFluid;
            {
                object queryColumnValue = DBNull.Value;
                IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.ReadOnly);
                if (rootPart != null)
                {
                    // The key here is the zone's own Id, not a foreign key column of the zone. The
                    // result of GetInt is boxed into queryColumnValue.
                    queryColumnValue = rootPart.GetInt("Id");
                }

                // queryColumnValue keeps DBNull when there is no root part. In that case this
                // table contributes null instead of a collection.
                if (DBNull.Value == queryColumnValue)
                {
                    associatedBlackOilFluid = (DomainObjectCollection<IImplFluid>)null;
                }
                else
                {
                    ISelectQuery query = GetQueryToResolveBlackOilFluids(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                
                    // Read-through is true only when the root part is not new, so a zone that has
                    // just been created passes false.
                    var doReadThrough = !rootPart.IsNew;

                    // With zone Id 42, this returns every black oil fluid row whose
                    // ROOTPART_PK_REFVAL is 42.
                    associatedBlackOilFluid = this.QueryEntities<IImplFluid>((ISimpleTableReference)query.TableReference, query, doReadThrough, StarfishQueryFactory.CreateValueOperand((StarfishQueryFactory.CreateDataValue((int?)queryColumnValue, QueryDataTypes.INTEGER, "ID"))));
                        
                    // Marks the partial result as cached before it is merged.
                    associatedBlackOilFluid.CacheState = CollectionCacheState.Cached;
                }
            }

            // Black oil fluids are added first.
            resultCollection.AddRange(associatedBlackOilFluid);
            DomainObjectCollection<IImplFluid> associatedCompositionalFluid;
            {
                object queryColumnValue = DBNull.Value;
                IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.ReadOnly);
                if (rootPart != null)
                {
                    queryColumnValue = rootPart.GetInt("Id");
                }

                if (DBNull.Value == queryColumnValue)
                {
                    associatedCompositionalFluid = (DomainObjectCollection<IImplFluid>)null;
                }
                else
                {
                    // Same Id key, matched against the compositional fluid table.
                    ISelectQuery query = GetQueryToResolveCompositionalFluids(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                
                    var doReadThrough = !rootPart.IsNew;

                    associatedCompositionalFluid = this.QueryEntities<IImplFluid>((ISimpleTableReference)query.TableReference, query, doReadThrough, StarfishQueryFactory.CreateValueOperand((StarfishQueryFactory.CreateDataValue((int?)queryColumnValue, QueryDataTypes.INTEGER, "ID"))));
                        
                    associatedCompositionalFluid.CacheState = CollectionCacheState.Cached;
                }
            }

            // Compositional fluids follow the black oil ones.
            resultCollection.AddRange(associatedCompositionalFluid);
            DomainObjectCollection<IImplFluid> hookupFluid;
            {
                object queryColumnValue = DBNull.Value;
                IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.ReadOnly);
                if (rootPart != null)
                {
                    queryColumnValue = rootPart.GetInt("Id");
                }

                if (DBNull.Value == queryColumnValue)
                {
                    hookupFluid = (DomainObjectCollection<IImplFluid>)null;
                }
                else
                {
                    // Hookup fluids come from their own table and are merged as IImplFluid.
                    ISelectQuery query = GetQueryToResolveHookupFluid(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                
                    var doReadThrough = !rootPart.IsNew;

                    hookupFluid = this.QueryEntities<IImplFluid>((ISimpleTableReference)query.TableReference, query, doReadThrough, StarfishQueryFactory.CreateValueOperand((StarfishQueryFactory.CreateDataValue((int?)queryColumnValue, QueryDataTypes.INTEGER, "ID"))));
                        
                    hookupFluid.CacheState = CollectionCacheState.Cached;
                }
            }

            // Hookup fluids are added third.
            resultCollection.AddRange(hookupFluid);
            DomainObjectCollection<IImplFluid> associatedMFLFluid;
            {
                object queryColumnValue = DBNull.Value;
                IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.ReadOnly);
                if (rootPart != null)
                {
                    queryColumnValue = rootPart.GetInt("Id");
                }

                if (DBNull.Value == queryColumnValue)
                {
                    associatedMFLFluid = (DomainObjectCollection<IImplFluid>)null;
                }
                else
                {
                    // Same Id key, matched against the MFL fluid table.
                    ISelectQuery query = GetQueryToResolveMFLFluids(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                
                    var doReadThrough = !rootPart.IsNew;

                    associatedMFLFluid = this.QueryEntities<IImplFluid>((ISimpleTableReference)query.TableReference, query, doReadThrough, StarfishQueryFactory.CreateValueOperand((StarfishQueryFactory.CreateDataValue((int?)queryColumnValue, QueryDataTypes.INTEGER, "ID"))));
                        
                    associatedMFLFluid.CacheState = CollectionCacheState.Cached;
                }
            }

            // MFL fluids are added fourth.
            resultCollection.AddRange(associatedMFLFluid);
            DomainObjectCollection<IImplFluid> pvtutilityFluid;
            {
                object queryColumnValue = DBNull.Value;
                IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.ReadOnly);
                if (rootPart != null)
                {
                    queryColumnValue = rootPart.GetInt("Id");
                }

                if (DBNull.Value == queryColumnValue)
                {
                    pvtutilityFluid = (DomainObjectCollection<IImplFluid>)null;
                }
                else
                {
                    // Pvtutility rows come from the PVTUTILITY_ANALYSIS_SEABED entity but are
                    // merged as IImplFluid like the others.
                    ISelectQuery query = GetQueryToResolvePvtutilityFluid(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                
                    var doReadThrough = !rootPart.IsNew;

                    pvtutilityFluid = this.QueryEntities<IImplFluid>((ISimpleTableReference)query.TableReference, query, doReadThrough, StarfishQueryFactory.CreateValueOperand((StarfishQueryFactory.CreateDataValue((int?)queryColumnValue, QueryDataTypes.INTEGER, "ID"))));
                        
                    pvtutilityFluid.CacheState = CollectionCacheState.Cached;
                }
            }

            // Pvtutility fluids are added last.
            resultCollection.AddRange(pvtutilityFluid);
            if (resultCollection != null)
            {
                // The merged collection is marked cached as a whole, as well as each of its parts.
                resultCollection.CacheState = CollectionCacheState.Cached;
            }

            // FluidsInvalidator is subscribed for the merged collection. When it fires,
            // OnFluidsObjectDeleted clears the whole Fluids cache rather than removing a single
            // entry.
            this.SubscribeToObjectDeleted(resultCollection, this, FluidsInvalidator);
            
            return resultCollection;
        }

        // Resolve referencedPropertyName "Network" from a local attribute
        // with a foreign key reference.
        private IImplNetwork GetNetworkReference()
        {
            // Stays null when there is no root part or NetworkFk is DBNull.
            IImplNetwork reference = null;
        
            // Get the foreign key attribute value, if any foreign key.
            object queryColumnValue = DBNull.Value;
            IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.ReadOnly);
            if (rootPart != null)
            {
                // NetworkFk maps to the Network_FK column in the part map.
                queryColumnValue = rootPart.Get("NetworkFk");
            }

            if (!queryColumnValue.Equals(DBNull.Value))
            {
                // Resolve the foreign key value to an actual object reference.
                ISelectQuery query = null;
                query = GetQueryToResolveNetwork(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                // Selects the network row whose Id equals the stored key and returns its Name and
                // Id columns.
                reference = this.QueryEntity<IImplNetwork>((ISimpleTableReference)query.TableReference, query, StarfishQueryFactory.CreateValueOperand((StarfishQueryFactory.CreateDataValue(queryColumnValue, QueryDataTypes.INTEGER, "ID"))));
            }
            
            this.SubscribeToObjectDeleted(reference, this, NetworkInvalidator);

            return reference;
        }

        /// <inheritdoc />
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // Built on the first call from any instance; later calls return the same dictionary.
            if (ZoneSeabedImpl.PartToAttributePropertyPairsMap == null)
            {
                ZoneSeabedImpl.PartToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                // Holds sixteen property-to-column pairs, matching the capacity passed here.
                Dictionary<string, IList<string>> part_0_PropertyColumnPairs = new Dictionary<string, IList<string>>(16);
                // Scalar properties map to columns of the same name.
                part_0_PropertyColumnPairs.Add("DefaultTopDepth", new string[] { "DefaultTopDepth" });
                part_0_PropertyColumnPairs.Add("DefaultBottomDepth", new string[] { "DefaultBottomDepth" });
                part_0_PropertyColumnPairs.Add("Temperature", new string[] { "Temperature" });
                part_0_PropertyColumnPairs.Add("Pressure", new string[] { "Pressure" });
                part_0_PropertyColumnPairs.Add("Material", new string[] { "Material" });
                part_0_PropertyColumnPairs.Add("Comments", new string[] { "Comments" });
                part_0_PropertyColumnPairs.Add("Name", new string[] { "Name" });
                part_0_PropertyColumnPairs.Add("Id", new string[] { "Id" });
                // SeabedId maps to the ROOTPART_FK column, not to a column of the same name.
                part_0_PropertyColumnPairs.Add("SeabedId", new string[] { "ROOTPART_FK" });
                // Foreign key properties map to underscored column names, for example
                // AssociatedPvtutilityFluidId to Associated_Pvtutility_Fluid.
                part_0_PropertyColumnPairs.Add("AssociatedPvtutilityFluidId", new string[] { "Associated_Pvtutility_Fluid" });
                part_0_PropertyColumnPairs.Add("AssociatedHookupFluidId", new string[] { "Associated_Hookup_Fluid" });
                part_0_PropertyColumnPairs.Add("AssociatedFluidId", new string[] { "Associated_Fluid" });
                // Network_FK is also the name ExecuteOnDomainObjectFields uses to look up the
                // network cloning rule.
                part_0_PropertyColumnPairs.Add("NetworkFk", new string[] { "Network_FK" });
                // Associated_Black_Oil_Fluid, Associated_Compositional_Fluid and
                // Associated_MFL_Fluid are likewise the keys for the fluid cloning rules.
                part_0_PropertyColumnPairs.Add("AssociatedBlackOilFluidId", new string[] { "Associated_Black_Oil_Fluid" });
                part_0_PropertyColumnPairs.Add("AssociatedCompositionalFluidId", new string[] { "Associated_Compositional_Fluid" });
                part_0_PropertyColumnPairs.Add("AssociatedMFLFluidId", new string[] { "Associated_MFL_Fluid" });
                // All sixteen pairs sit under a single part entry keyed by String.Empty.
                ZoneSeabedImpl.PartToAttributePropertyPairsMap.Add(String.Empty, part_0_PropertyColumnPairs);
            }

            return ZoneSeabedImpl.PartToAttributePropertyPairsMap;
        }

        /// <inheritdoc />
        protected override void OnUncache()
        {
            // Clears base state first. Then it clears the network cache, the three fluid reference
            // caches and the Fluids collection cache, passing false to each helper.
            base.OnUncache();
            this.NetworkCacheUncache(false);
            this.AssociatedBlackOilFluidCacheUncache(false);
            this.AssociatedCompositionalFluidCacheUncache(false);
            this.AssociatedMFLFluidCacheUncache(false);
            this.FluidsCacheUncache(false);
        }

        // Create a select query to resolve the referenced item of a foreign key.
        private static ISelectQuery GetQueryToResolveAssociatedBlackOilFluid(IModel targetDataSourceMetaModel, IStructuredQueryFactory queryFactory)
        {
            // Rebuilds when nothing is cached yet, or when the model differs from the one the most
            // recent builder of any kind recorded.
            if (ZoneSeabedImpl.stepManagedGetNewestVersionQuery == null ||
                    targetDataSourceMetaModel != ZoneSeabedImpl.lastModelUsedForQueryGeneration)
            {
                // Looks up the black oil fluid entity in the given meta model. The table reference
                // created next is shared by every operand in this query.
                IEntityDefinition ed = targetDataSourceMetaModel.GetEntity("StarfishSeabedModel.BlackOilFluid.BLACK_OIL_FLUID_SEABED");
                var stb = queryFactory.CreateSimpleTableReference(ed, "BlackOilFluid");
                // Projects twelve columns, including Oil_Density and Gas_Specific_Gravity, which
                // the other fluid queries do not select.
                IAttributeExpression outputAttributeExpression = queryFactory.CreateAttributeExpression(false, false,
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Oil_Density"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Gas_Oil_Ratio"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Water_Gas_Ratio"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Water_Cut_Mass"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Surface_Temperature"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Name"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Surface_Pressure"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Gas_Specific_Gravity"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Fluid_Inputs_Configuration"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Mixture_Density_Type"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("ROOTPART_PK_REFVAL"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Id"), stb)
                    );
                // Filters on Id equal to parameter 0, the INTEGER parameter named ID that callers
                // bind with CreateValueOperand.
                ZoneSeabedImpl.stepManagedGetNewestVersionQuery = queryFactory.CreateSelectQuery(
                    outputAttributeExpression,
                    stb,
                    queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(ed.GetAttribute("Id"),
                        stb),
                            PredicateOperator.EQUAL_TO,
                            queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)),
                    null);

                // Records the model in the field shared by all builders. A later call to another
                // builder with a different model then rebuilds that builder's query too.
                ZoneSeabedImpl.lastModelUsedForQueryGeneration = targetDataSourceMetaModel;
            }

            return ZoneSeabedImpl.stepManagedGetNewestVersionQuery;
        }

        // Create a select query to resolve the referenced item of a foreign key.
        private static ISelectQuery GetQueryToResolveAssociatedCompositionalFluid(IModel targetDataSourceMetaModel, IStructuredQueryFactory queryFactory)
        {
            if (ZoneSeabedImpl.stepManagedGetNewestVersionQuery_1 == null ||
                    targetDataSourceMetaModel != ZoneSeabedImpl.lastModelUsedForQueryGeneration)
            {
                // Looks up the compositional fluid entity in the given model.
                IEntityDefinition ed = targetDataSourceMetaModel.GetEntity("StarfishSeabedModel.CompositionalFluid.COMPOSITIONAL_FLUID_SEABED");
                var stb = queryFactory.CreateSimpleTableReference(ed, "CompositionalFluid");
                // Ten columns: the black oil list without Oil_Density and Gas_Specific_Gravity.
                IAttributeExpression outputAttributeExpression = queryFactory.CreateAttributeExpression(false, false,
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Gas_Oil_Ratio"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Water_Gas_Ratio"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Water_Cut_Mass"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Surface_Temperature"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Name"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Surface_Pressure"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Fluid_Inputs_Configuration"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Mixture_Density_Type"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("ROOTPART_PK_REFVAL"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Id"), stb)
                    );
                // Same Id equals parameter filter as the black oil reference query.
                ZoneSeabedImpl.stepManagedGetNewestVersionQuery_1 = queryFactory.CreateSelectQuery(
                    outputAttributeExpression,
                    stb,
                    queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(ed.GetAttribute("Id"),
                        stb),
                            PredicateOperator.EQUAL_TO,
                            queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)),
                    null);

                ZoneSeabedImpl.lastModelUsedForQueryGeneration = targetDataSourceMetaModel;
            }

            return ZoneSeabedImpl.stepManagedGetNewestVersionQuery_1;
        }

        // Create a select query to resolve the referenced item of a foreign key.
        private static ISelectQuery GetQueryToResolveAssociatedMFLFluid(IModel targetDataSourceMetaModel, IStructuredQueryFactory queryFactory)
        {
            if (ZoneSeabedImpl.stepManagedGetNewestVersionQuery_2 == null ||
                    targetDataSourceMetaModel != ZoneSeabedImpl.lastModelUsedForQueryGeneration)
            {
                // Looks up the MFL fluid entity in the given model.
                IEntityDefinition ed = targetDataSourceMetaModel.GetEntity("StarfishSeabedModel.MFL.MFL_FLUID_SEABED");
                var stb = queryFactory.CreateSimpleTableReference(ed, "MFLFluid");
                // Same ten columns as the compositional query.
                IAttributeExpression outputAttributeExpression = queryFactory.CreateAttributeExpression(false, false,
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Gas_Oil_Ratio"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Water_Gas_Ratio"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Water_Cut_Mass"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Surface_Temperature"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Name"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Surface_Pressure"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Fluid_Inputs_Configuration"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Mixture_Density_Type"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("ROOTPART_PK_REFVAL"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Id"), stb)
                    );
                // Filters on Id, so at most the row with the stored key is selected.
                ZoneSeabedImpl.stepManagedGetNewestVersionQuery_2 = queryFactory.CreateSelectQuery(
                    outputAttributeExpression,
                    stb,
                    queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(ed.GetAttribute("Id"),
                        stb),
                            PredicateOperator.EQUAL_TO,
                            queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)),
                    null);

                ZoneSeabedImpl.lastModelUsedForQueryGeneration = targetDataSourceMetaModel;
            }

            return ZoneSeabedImpl.stepManagedGetNewestVersionQuery_2;
        }

        // Create a select query to resolve the Fluids collection of a foreign key reference.
        private static ISelectQuery GetQueryToResolveBlackOilFluids(IModel targetDataSourceMetaModel, IStructuredQueryFactory queryFactory)
        {
            // Kept in its own slot, apart from the black oil reference query, because the filter
            // column differs.
            if (ZoneSeabedImpl.stepManagedGetNewestVersionQuery_3 == null ||
                    targetDataSourceMetaModel != ZoneSeabedImpl.lastModelUsedForQueryGeneration)
            {
                // Looks up the same black oil entity as the reference query, with the same twelve
                // output columns.
                IEntityDefinition ed = targetDataSourceMetaModel.GetEntity("StarfishSeabedModel.BlackOilFluid.BLACK_OIL_FLUID_SEABED");
                var stb = queryFactory.CreateSimpleTableReference(ed, "BlackOilFluid");
                IAttributeExpression outputAttributeExpression = queryFactory.CreateAttributeExpression(false, false,
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Oil_Density"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Gas_Oil_Ratio"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Water_Gas_Ratio"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Water_Cut_Mass"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Surface_Temperature"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Name"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Surface_Pressure"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Gas_Specific_Gravity"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Fluid_Inputs_Configuration"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Mixture_Density_Type"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("ROOTPART_PK_REFVAL"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Id"), stb)
                    );
                // Filters on ROOTPART_PK_REFVAL instead of Id. The parameter is the owning zone's
                // Id, and many rows can match.
                ZoneSeabedImpl.stepManagedGetNewestVersionQuery_3 = queryFactory.CreateSelectQuery(
                    outputAttributeExpression,
                    stb,
                    queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(ed.GetAttribute("ROOTPART_PK_REFVAL"),
                        stb),
                            PredicateOperator.EQUAL_TO,
                            queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)),
                    null);

                ZoneSeabedImpl.lastModelUsedForQueryGeneration = targetDataSourceMetaModel;
            }

            return ZoneSeabedImpl.stepManagedGetNewestVersionQuery_3;
        }

        // Create a select query to resolve the Fluids collection of a foreign key reference.
        private static ISelectQuery GetQueryToResolveCompositionalFluids(IModel targetDataSourceMetaModel, IStructuredQueryFactory queryFactory)
        {
            if (ZoneSeabedImpl.stepManagedGetNewestVersionQuery_4 == null ||
                    targetDataSourceMetaModel != ZoneSeabedImpl.lastModelUsedForQueryGeneration)
            {
                // Compositional entity, with the same ten columns as the reference query.
                IEntityDefinition ed = targetDataSourceMetaModel.GetEntity("StarfishSeabedModel.CompositionalFluid.COMPOSITIONAL_FLUID_SEABED");
                var stb = queryFactory.CreateSimpleTableReference(ed, "CompositionalFluid");
                IAttributeExpression outputAttributeExpression = queryFactory.CreateAttributeExpression(false, false,
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Gas_Oil_Ratio"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Water_Gas_Ratio"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Water_Cut_Mass"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Surface_Temperature"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Name"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Surface_Pressure"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Fluid_Inputs_Configuration"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Mixture_Density_Type"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("ROOTPART_PK_REFVAL"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Id"), stb)
                    );
                // Matches compositional rows owned by the zone through ROOTPART_PK_REFVAL.
                ZoneSeabedImpl.stepManagedGetNewestVersionQuery_4 = queryFactory.CreateSelectQuery(
                    outputAttributeExpression,
                    stb,
                    queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(ed.GetAttribute("ROOTPART_PK_REFVAL"),
                        stb),
                            PredicateOperator.EQUAL_TO,
                            queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)),
                    null);

                ZoneSeabedImpl.lastModelUsedForQueryGeneration = targetDataSourceMetaModel;
            }

            return ZoneSeabedImpl.stepManagedGetNewestVersionQuery_4;
        }

        // Create a select query to resolve the Fluids collection of a foreign key reference.
        private static ISelectQuery GetQueryToResolveMFLFluids(IModel targetDataSourceMetaModel, IStructuredQueryFactory queryFactory)
        {
            if (ZoneSeabedImpl.stepManagedGetNewestVersionQuery_5 == null ||
                    targetDataSourceMetaModel != ZoneSeabedImpl.lastModelUsedForQueryGeneration)
            {
                // MFL entity, with the same ten columns as the MFL reference query.
                IEntityDefinition ed = targetDataSourceMetaModel.GetEntity("StarfishSeabedModel.MFL.MFL_FLUID_SEABED");
                var stb = queryFactory.CreateSimpleTableReference(ed, "MFLFluid");
                IAttributeExpression outputAttributeExpression = queryFactory.CreateAttributeExpression(false, false,
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Gas_Oil_Ratio"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Water_Gas_Ratio"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Water_Cut_Mass"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Surface_Temperature"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Name"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Surface_Pressure"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Fluid_Inputs_Configuration"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Mixture_Density_Type"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("ROOTPART_PK_REFVAL"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Id"), stb)
                    );
                // Matches MFL rows owned by the zone through ROOTPART_PK_REFVAL.
                ZoneSeabedImpl.stepManagedGetNewestVersionQuery_5 = queryFactory.CreateSelectQuery(
                    outputAttributeExpression,
                    stb,
                    queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(ed.GetAttribute("ROOTPART_PK_REFVAL"),
                        stb),
                            PredicateOperator.EQUAL_TO,
                            queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)),
                    null);

                ZoneSeabedImpl.lastModelUsedForQueryGeneration = targetDataSourceMetaModel;
            }

            return ZoneSeabedImpl.stepManagedGetNewestVersionQuery_5;
        }

        // Create a select query to resolve the Fluids collection of a foreign key reference.
        private static ISelectQuery GetQueryToResolveHookupFluid(IModel targetDataSourceMetaModel, IStructuredQueryFactory queryFactory)
        {
            if (ZoneSeabedImpl.stepManagedGetNewestVersionQuery_6 == null ||
                    targetDataSourceMetaModel != ZoneSeabedImpl.lastModelUsedForQueryGeneration)
            {
                // Looks up the hookup fluid entity in the given model.
                IEntityDefinition ed = targetDataSourceMetaModel.GetEntity("StarfishSeabedModel.HookupFluid.HOOKUP_FLUID_SEABED");
                var stb = queryFactory.CreateSimpleTableReference(ed, "HookupFluid");
                // Nine columns; unlike the compositional and MFL queries, there is no
                // Gas_Oil_Ratio.
                IAttributeExpression outputAttributeExpression = queryFactory.CreateAttributeExpression(false, false,
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Water_Gas_Ratio"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Water_Cut_Mass"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Surface_Temperature"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Name"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Surface_Pressure"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Fluid_Inputs_Configuration"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Mixture_Density_Type"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("ROOTPART_PK_REFVAL"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Id"), stb)
                    );
                // Matches hookup rows owned by the zone through ROOTPART_PK_REFVAL.
                ZoneSeabedImpl.stepManagedGetNewestVersionQuery_6 = queryFactory.CreateSelectQuery(
                    outputAttributeExpression,
                    stb,
                    queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(ed.GetAttribute("ROOTPART_PK_REFVAL"),
                        stb),
                            PredicateOperator.EQUAL_TO,
                            queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)),
                    null);

                ZoneSeabedImpl.lastModelUsedForQueryGeneration = targetDataSourceMetaModel;
            }

            return ZoneSeabedImpl.stepManagedGetNewestVersionQuery_6;
        }

        // Create a select query to resolve the Fluids collection of a foreign key reference.
        private static ISelectQuery GetQueryToResolvePvtutilityFluid(IModel targetDataSourceMetaModel, IStructuredQueryFactory queryFactory)
        {
            if (ZoneSeabedImpl.stepManagedGetNewestVersionQuery_7 == null ||
                    targetDataSourceMetaModel != ZoneSeabedImpl.lastModelUsedForQueryGeneration)
            {
                // Looks up the pvtutility entity in the given model, under the table alias
                // PvtutilityFluid.
                IEntityDefinition ed = targetDataSourceMetaModel.GetEntity("StarfishSeabedModel.PVTUtilFluid.PVTUtility.PVTUTILITY_ANALYSIS_SEABED");
                var stb = queryFactory.CreateSimpleTableReference(ed, "PvtutilityFluid");
                // Same nine columns as the hookup query.
                IAttributeExpression outputAttributeExpression = queryFactory.CreateAttributeExpression(false, false,
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Water_Gas_Ratio"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Water_Cut_Mass"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Surface_Temperature"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Name"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Surface_Pressure"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Fluid_Inputs_Configuration"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Mixture_Density_Type"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("ROOTPART_PK_REFVAL"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Id"), stb)
                    );
                // Matches pvtutility rows owned by the zone through ROOTPART_PK_REFVAL.
                ZoneSeabedImpl.stepManagedGetNewestVersionQuery_7 = queryFactory.CreateSelectQuery(
                    outputAttributeExpression,
                    stb,
                    queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(ed.GetAttribute("ROOTPART_PK_REFVAL"),
                        stb),
                            PredicateOperator.EQUAL_TO,
                            queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)),
                    null);

                ZoneSeabedImpl.lastModelUsedForQueryGeneration = targetDataSourceMetaModel;
            }

            return ZoneSeabedImpl.stepManagedGetNewestVersionQuery_7;
        }

        // Create a select query to resolve the referenced item of a foreign key.
        private static ISelectQuery GetQueryToResolveNetwork(IModel targetDataSourceMetaModel, IStructuredQueryFactory queryFactory)
        {
            if (ZoneSeabedImpl.stepManagedGetNewestVersionQuery_8 == null ||
                    targetDataSourceMetaModel != ZoneSeabedImpl.lastModelUsedForQueryGeneration)
            {
                // Looks up the network entity in the given model.
                IEntityDefinition ed = targetDataSourceMetaModel.GetEntity("StarfishSeabedModel.EnterpriseNetwork.Network.NETWORK_SEABED");
                var stb = queryFactory.CreateSimpleTableReference(ed, "Network");
                // Only Name and Id are projected for a network.
                IAttributeExpression outputAttributeExpression = queryFactory.CreateAttributeExpression(false, false,
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Name"), stb),
                    queryFactory.CreateAttributeOperand(ed.GetAttribute("Id"), stb)
                    );
                // Filters the network table on Id equal to the bound parameter.
                ZoneSeabedImpl.stepManagedGetNewestVersionQuery_8 = queryFactory.CreateSelectQuery(
                    outputAttributeExpression,
                    stb,
                    queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(ed.GetAttribute("Id"),
                        stb),
                            PredicateOperator.EQUAL_TO,
                            queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)),
                    null);

                ZoneSeabedImpl.lastModelUsedForQueryGeneration = targetDataSourceMetaModel;
            }

            return ZoneSeabedImpl.stepManagedGetNewestVersionQuery_8;
        }

        // Method executed when object referenced by AssociatedBlackOilFluid is deleted.
        private void OnAssociatedBlackOilFluidObjectDeleted(object sender, System.EventArgs e)
        {
            // The deleted object arrives as sender and must implement IDictionaryObjectEx, or the
            // cast throws.
            IDictionaryObjectEx objectBeingDeleted = (IDictionaryObjectEx)sender;
            // Clears the cache only when bit 0x08 of State is set. A State of 0x0C gives 0x08 and
            // clears it; 0x04 gives 0 and leaves it.
            if (((int)objectBeingDeleted.State & 0x08) == 8)
            {
                // Passes true here, whereas OnUncache passes false.
                this.AssociatedBlackOilFluidCacheUncache(true);
            }
        }

        /// <inheritdoc />
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // Returns false for every part name, so no named part is accepted here.
            return false;
        }

        internal void AssociatedBlackOilFluidCacheUncache(bool doUpdateDataSourceVersionInfo)
        {
            // Empties only the AssociatedBlackOilFluid cache. The next get resolves it again from
            // the column.
            this.AssociatedBlackOilFluidCache.Uncache();
        }

        // Method executed when object referenced by AssociatedCompositionalFluid is deleted.
        private void OnAssociatedCompositionalFluidObjectDeleted(object sender, System.EventArgs e)
        {
            IDictionaryObjectEx objectBeingDeleted = (IDictionaryObjectEx)sender;
            // Same bit 0x08 test before the compositional cache is cleared.
            if (((int)objectBeingDeleted.State & 0x08) == 8)
            {
                this.AssociatedCompositionalFluidCacheUncache(true);
            }
        }
        
        internal void AssociatedCompositionalFluidCacheUncache(bool doUpdateDataSourceVersionInfo)
        {
            // Empties only the AssociatedCompositionalFluid cache.
            this.AssociatedCompositionalFluidCache.Uncache();
        }

        // Method executed when object referenced by AssociatedMFLFluid is deleted.
        private void OnAssociatedMFLFluidObjectDeleted(object sender, System.EventArgs e)
        {
            IDictionaryObjectEx objectBeingDeleted = (IDictionaryObjectEx)sender;
            // Same bit 0x08 test before the MFL cache is cleared.
            if (((int)objectBeingDeleted.State & 0x08) == 8)
            {
                this.AssociatedMFLFluidCacheUncache(true);
            }
        }
        
        internal void AssociatedMFLFluidCacheUncache(bool doUpdateDataSourceVersionInfo)
        {
            // Empties only the AssociatedMFLFluid cache.
            this.AssociatedMFLFluidCache.Uncache();
        }

        // Method executed when object referenced by Fluids is deleted.
        private void OnFluidsObjectDeleted(object sender, System.EventArgs e)
        {
            IDictionaryObjectEx objectBeingDeleted = (IDictionaryObjectEx)sender;
            // Same bit 0x08 test for any object reported for the Fluids subscription.
            if (((int)objectBeingDeleted.State & 0x08) == 8)
            {
                // Clears the whole merged collection, so all five queries run again on the next
                // read of Fluids.
                this.FluidsCacheUncache(true);
            }
        }
        
        internal void FluidsCacheUncache(bool doUpdateDataSourceVersionInfo)
        {
            // Empties the Fluids collection cache.
            this.FluidsCache.Uncache();
        }

        // Method executed when object referenced by Network is deleted.
        private void OnNetworkObjectDeleted(object sender, System.EventArgs e)
        {
            IDictionaryObjectEx objectBeingDeleted = (IDictionaryObjectEx)sender;
            // Same bit 0x08 test before the network cache is cleared.
            if (((int)objectBeingDeleted.State & 0x08) == 8)
            {
                this.NetworkCacheUncache(true);
            }
        }

        internal void NetworkCacheUncache(bool doUpdateDataSourceVersionInfo)
        {
            // Empties only the Network cache; the next get resolves it again from NetworkFk.
            this.NetworkCache.Uncache();
        }

        // Execute visitor on association owned attributes that are translated as domain foreign keys in the database.
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            // Throws InvalidCastException when implVersion is some other type. Only a null
            // implVersion leads to the null return.
            ZoneSeabedImpl implVersionZone = (ZoneSeabedImpl)implVersion;
            if (implVersionZone == null)
            {
                return null;
            }

            // Each reference below looks up its own rule from implVersion, by column name and
            // cloning context.
            ChasingTechnique cloningRule;
            // A reference that is null on this zone is skipped, leaving implVersion's value as it
            // was.
            if (this.Network != null)
            {
                // The rule key is the Network_FK column name from the part map.
                cloningRule = implVersion.GetCloningRule("Network_FK", cloningContext);
                // ImmediateCloning sets whatever visitor.Execute returns for the destination data
                // source.
                if (cloningRule == ChasingTechnique.ImmediateCloning)
                {
                    NetworkSeabedImpl networkDowncasted = (NetworkSeabedImpl)this.Network;
                    implVersionZone.Network = (IImplNetwork)visitor.Execute(networkDowncasted, destinationDataSource);
                }

                // Resolve defers the assignment to a callback that visitor.Resolve invokes with
                // the matching object.
                if (cloningRule == ChasingTechnique.Resolve)
                {
                    NetworkSeabedImpl networkDowncasted = (NetworkSeabedImpl)this.Network;
                    visitor.Resolve(networkDowncasted, destinationDataSource, (obj) =>
                    {
                        implVersionZone.Network = (NetworkSeabedImpl)obj;
                    });
                }

                // SeverReference clears the reference. Any other rule value leaves it as it is.
                if (cloningRule == ChasingTechnique.SeverReference)
                {
                    implVersionZone.Network = null;
                }
            }

            if (AssociatedBlackOilFluid != null)
            {
                // The rule key is the column name Associated_Black_Oil_Fluid.
                cloningRule = implVersion.GetCloningRule("Associated_Black_Oil_Fluid", cloningContext);
                if (cloningRule == ChasingTechnique.ImmediateCloning)
                {
                    BlackOilFluidSeabedImpl networkDowncasted = (BlackOilFluidSeabedImpl)this.AssociatedBlackOilFluid;
                    // The result of visitor.Execute is cast to IImplBlackOilFluid and goes through
                    // the setter, which rewrites the foreign key.
                    implVersionZone.AssociatedBlackOilFluid = (IImplBlackOilFluid)visitor.Execute(networkDowncasted, destinationDataSource);
                }

                if (cloningRule == ChasingTechnique.Resolve)
                {
                    BlackOilFluidSeabedImpl networkDowncasted = (BlackOilFluidSeabedImpl)this.AssociatedBlackOilFluid;
                    visitor.Resolve(networkDowncasted, destinationDataSource, (obj) =>
                    {
                        // The callback assigns through the setter when the visitor supplies the
                        // resolved fluid.
                        implVersionZone.AssociatedBlackOilFluid = (BlackOilFluidSeabedImpl)obj;
                    });
                }

                if (cloningRule == ChasingTechnique.SeverReference)
                {
                    implVersionZone.AssociatedBlackOilFluid = null;
                }
            }

            if (AssociatedCompositionalFluid != null)
            {
                // The rule key is the column name Associated_Compositional_Fluid.
                cloningRule = implVersion.GetCloningRule("Associated_Compositional_Fluid", cloningContext);
                if (cloningRule == ChasingTechnique.ImmediateCloning)
                {
                    CompositionalFluidSeabedImpl networkDowncasted = (CompositionalFluidSeabedImpl)this.AssociatedCompositionalFluid;
                    implVersionZone.AssociatedCompositionalFluid = (IImplCompositionalFluid)visitor.Execute(networkDowncasted, destinationDataSource);
                }

                if (cloningRule == ChasingTechnique.Resolve)
                {
                    CompositionalFluidSeabedImpl networkDowncasted = (CompositionalFluidSeabedImpl)this.AssociatedCompositionalFluid;
                    visitor.Resolve(networkDowncasted, destinationDataSource, (obj) =>
                    {
                        // The callback casts the resolved object to CompositionalFluidSeabedImpl
                        // before assigning it.
                        implVersionZone.AssociatedCompositionalFluid = (CompositionalFluidSeabedImpl)obj;
                    });
                }

                if (cloningRule == ChasingTechnique.SeverReference)
                {
                    implVersionZone.AssociatedCompositionalFluid = null;
                }
            }

            if (AssociatedMFLFluid != null)
            {
                // The rule key is the column name Associated_MFL_Fluid.
                cloningRule = implVersion.GetCloningRule("Associated_MFL_Fluid", cloningContext);
                if (cloningRule == ChasingTechnique.ImmediateCloning)
                {
                    MFLFluidSeabedImpl networkDowncasted = (MFLFluidSeabedImpl)this.AssociatedMFLFluid;
                    implVersionZone.AssociatedMFLFluid = (IImplMFLFluid)visitor.Execute(networkDowncasted, destinationDataSource);
                }

                if (cloningRule == ChasingTechnique.Resolve)
                {
                    MFLFluidSeabedImpl networkDowncasted = (MFLFluidSeabedImpl)this.AssociatedMFLFluid;
                    visitor.Resolve(networkDowncasted, destinationDataSource, (obj) =>
                    {
                        // The callback casts the resolved object to MFLFluidSeabedImpl before
                        // assigning it.
                        implVersionZone.AssociatedMFLFluid = (MFLFluidSeabedImpl)obj;
                    });
                }

                if (cloningRule == ChasingTechnique.SeverReference)
                {
                    implVersionZone.AssociatedMFLFluid = null;
                }
            }

            // Fluids is visited only under ImmediateCloning; the collection has no Resolve or
            // SeverReference branch.
            if (this.Fluids != null)
            {
                cloningRule = implVersion.GetCloningRule("Fluids", cloningContext);
                if (cloningRule == ChasingTechnique.ImmediateCloning)
                {
                    // Visits the fluids in ascending Id order, so cloning runs in the same order
                    // however the five queries returned them.
                    foreach (var reference in this.Fluids.OrderBy(x => x.Id))
                    {
                        FluidSeabedImpl currentObject = (FluidSeabedImpl)reference;
                        var cloned = visitor.Execute(currentObject, destinationDataSource);
                    }
                }
            }

            // Returns the same object that was passed in, with its references updated.
            return implVersionZone;
        }

        /// <inheritdoc />
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            // Creates a fresh zone and copies stored values column by column. Of the foreign keys,
            // only AssociatedPvtutilityFluidId and SeabedId are copied here.
            ZoneSeabedImpl newZone = null;

            // Create a new Zone under the destination Data Source.
            var newObject = ((ZoneAccessor)this.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[] { }, true);

            // Get the implementation of the new object.
            newZone = (ZoneSeabedImpl)this.Accessor.Host.Admin.ToImpl<IImplZone>(newObject);

            // Copy attribute values into the new Zone.
            if (this.GetRootPart(EntityCreateOption.ReadOnly) != null)
            {
                // Creates the new zone's root part if needed. This block is skipped when the
                // source has no root part, leaving the new zone as created.
                IDictionaryObjectEx newObjectRootPart = newZone.GetRootPart(EntityCreateOption.CreateIfNotExists);
                // VersionInfo comes from the caller, not from the source row.
                newObjectRootPart.Set("VersionInfo", versionInfo);
                // Raw values are copied with Get and Set, bypassing the typed setters and their
                // conversions.
                newObjectRootPart.Set("DefaultBottomDepth", this.GetRootPart(EntityCreateOption.ReadOnly).Get("DefaultBottomDepth"));
                newObjectRootPart.Set("DefaultTopDepth", this.GetRootPart(EntityCreateOption.ReadOnly).Get("DefaultTopDepth"));
                newObjectRootPart.Set("Material", this.GetRootPart(EntityCreateOption.ReadOnly).Get("Material"));
                newObjectRootPart.Set("Pressure", this.GetRootPart(EntityCreateOption.ReadOnly).Get("Pressure"));
                newObjectRootPart.Set("Temperature", this.GetRootPart(EntityCreateOption.ReadOnly).Get("Temperature"));
                newObjectRootPart.Set("Name", this.GetRootPart(EntityCreateOption.ReadOnly).Get("Name"));
                newObjectRootPart.Set("Comments", this.GetRootPart(EntityCreateOption.ReadOnly).Get("Comments"));
                newObjectRootPart.Set("VolumeChanged", this.GetRootPart(EntityCreateOption.ReadOnly).Get("VolumeChanged"));
                newObjectRootPart.Set("Metadata", this.GetRootPart(EntityCreateOption.ReadOnly).Get("Metadata"));
                // Copies the pvtutility and seabed keys directly. Network and the three associated
                // fluid keys are left for ExecuteOnDomainObjectFields to apply by cloning rule.
                newObjectRootPart.Set("AssociatedPvtutilityFluidId", this.GetRootPart(EntityCreateOption.ReadOnly).Get("AssociatedPvtutilityFluidId"));
                newObjectRootPart.Set("SeabedId", this.GetRootPart(EntityCreateOption.ReadOnly).Get("SeabedId"));
                // The Guid is copied, so the source and the new version carry the same value.
                newObjectRootPart.Set("Guid", this.GetRootPart(EntityCreateOption.ReadOnly).Get("Guid"));
            }

            // Returns the new zone; null is not returned, since a failed cast throws instead.
            return newZone;
        }

        /// <inheritdoc />
        public virtual void UpdateFluidsCache(IEnumerable<IImplFluid> collection)
        {
            // Replaces the Fluids cache contents with the given collection. It passes
            // FluidsInvalidator, the same deletion handler GetFluidsCollection subscribes.
            UpdateCollectionCache<IImplFluid>(this.FluidsCache, collection, FluidsInvalidator);
        }
    }
}
