/*
 * Implements a seabed-stored flow correlation object. Its own row holds a swap angle and integer
 * ID columns that point to a vertical and a horizontal multi-phase correlation, a single-phase
 * correlation and a network. Each reference property reads through a per-instance cache whose
 * loader reads the ID column from the root part and runs a static, lazily built select query
 * filtered on that ID. Setters write the referenced object's ID back into the column and refill
 * the cache, and deletion notifications from referenced objects clear the matching cache. Deletion
 * cascades to the three correlations but not to the network, and cloning walks the same four
 * references.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using System.Data;
    
    [ExcludeFromCodeCoverage]
    public partial class FlowCorrelationSeabedImpl : NamedItemSeabedImpl, IImplFlowCorrelation, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplFlowCorrelation> {

		/// <summary>
		/// The data model that the cached queries below were last built against; each query builder
		/// reuses its cached query only while it is handed this same model instance, compared by
		/// reference.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel queryModel;

		/// <summary>
		/// Column-to-property map shared by every instance, built on the first call to
		/// GetPartToAttributePropertyPairsMap and reused afterwards.
		/// </summary>
		private static global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>> partToPairsMap;

		/// <summary>
		/// Select query for the multi-phase correlation entity, shared by the vertical and
		/// horizontal loaders since both reference the same entity.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery multiPhaseFlowCorrelationQuery;

		/// <summary>
		/// Select query for the single-phase correlation entity, built on first use by
		/// GetSinglePhaseFlowCorrelationQuery.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery singlePhaseFlowCorrelationQuery;

		/// <summary>
		/// Select query for the network entity, built on first use by GetNetworkQuery.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery networkQuery;

		/// <summary>
		/// Per-instance holder for the horizontal correlation; emptied by the setter, OnUncache and
		/// the deletion handler, and given LoadHorizontalFlowCorrelation as its loader by the
		/// getter.
		/// </summary>
		private global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplMultiPhaseFlowCorrelation> horizontalFlowCorrelationCache = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplMultiPhaseFlowCorrelation>();

		/// <summary>
		/// Holder for the network reference, managed like the correlation caches but fed by
		/// LoadNetwork.
		/// </summary>
		private global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplNetwork> networkCache = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplNetwork>();

		/// <summary>
		/// Holder for the single-phase correlation, fed by LoadSinglePhaseFlowCorrelation.
		/// </summary>
		private global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplSinglePhaseFlowCorrelation> singlePhaseFlowCorrelationCache = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplSinglePhaseFlowCorrelation>();

		/// <summary>
		/// Holder for the vertical correlation; it shares the multi-phase query with the horizontal
		/// one but reads a different ID column.
		/// </summary>
		private global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplMultiPhaseFlowCorrelation> verticalFlowCorrelationCache = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplMultiPhaseFlowCorrelation>();

		/// <summary>
		/// Builds the object from alternating initial values, handing everything to the base class.
		/// </summary>
		internal FlowCorrelationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
			: base(cacheApiInstance, accessor, dataSource, initValuePairs) {
		}

		/// <summary>
		/// Wraps an existing root data part, so the column reads below see the stored row.
		/// </summary>
		internal FlowCorrelationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
			: base(cacheApiInstance, accessor, dataSource, rootPart) {
		}

		/// <summary>
		/// Gets or sets the reference to the horizontal multi-phase flow correlation.
		/// </summary>
		/// <value>The HorizontalFlowCorrelation (IImplMultiPhaseFlowCorrelation) of this object.</value>
		[Cached] 
		public IImplMultiPhaseFlowCorrelation HorizontalFlowCorrelation {
			get {
				// The cache is handed LoadHorizontalFlowCorrelation as its loader, which looks the
				// object up by the stored HorizontalFlowCorrelationId.
				return horizontalFlowCorrelationCache.Get(new Func<IImplMultiPhaseFlowCorrelation>(this.LoadHorizontalFlowCorrelation));
			}
			set {
				{
					// Assigning the same non-null instance does nothing, while null always passes,
					// so clearing an already empty reference still rewrites the column as null.
					// Any other value is cast to MultiPhaseFlowCorrelationSeabedImpl below, so a
					// different implementation of the interface throws InvalidCastException.
					if ((value == null) || (!object.ReferenceEquals(value, this.HorizontalFlowCorrelation))) {
						var oldVal = this.HorizontalFlowCorrelation;
						// Subscribing here means a later deletion of the new target reaches
						// OnHorizontalFlowCorrelationDeleted and empties the cache.
						this.SubscribeToObjectDeleted(value, this, OnHorizontalFlowCorrelationDeleted);
						// The cache is emptied before the column write and filled with value
						// afterwards, so nothing in between can return the old object from it.
						horizontalFlowCorrelationCache.Uncache();
						// The ID is written only for a good target that already has a root part;
						// otherwise the column is set to null. Either way this object's root part
						// is created if missing. For example, a target whose row ID is 7 stores 7
						// in HorizontalFlowCorrelationId.
						if ((value != null) && value.IsGood && ((MultiPhaseFlowCorrelationSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null) {
							this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "HorizontalFlowCorrelationId", ((MultiPhaseFlowCorrelationSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("ID"));
						} else {
							this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "HorizontalFlowCorrelationId", null);
						}
						// The cache is filled with value directly in both branches rather than
						// reloaded from the column.
						horizontalFlowCorrelationCache.Update(value);
					}
				}
			}
		}

		/// <summary>
		/// Returns CLR type object for this object.
		/// </summary>
		/// <value>The interface type (Type) of this object.</value>
		public override global::System.Type InterfaceType {
			get {
				// Reports the interface this object implements, independent of the concrete class.
				return typeof(global::Velroren.Production.Engineering.Model.StandardDomain.IImplFlowCorrelation);
			}
		}

		/// <summary>
		/// Gets or sets a reference to a network.
		/// </summary>
		/// <value>The Network (IImplNetwork) of this object.</value>
		[Cached] 
		public IImplNetwork Network {
			get {
				// Reads go through networkCache with LoadNetwork as loader, which looks the
				// network up by the stored NetworkId.
				return networkCache.Get(new Func<IImplNetwork>(this.LoadNetwork));
			}
			set {
				{
					// Same guard as the other reference setters: re-assigning the identical
					// network is ignored, null always proceeds, and any other value must be a
					// NetworkSeabedImpl or the casts below throw.
					if ((value == null) || (!object.ReferenceEquals(value, this.Network))) {
						// The previous network is captured before the cache is cleared so that it
						// can be notified below that its set of flow correlations changed.
						var oldVal = this.Network;
						this.SubscribeToObjectDeleted(value, this, OnNetworkDeleted);
						networkCache.Uncache();
						// Stores the network's ID only when it is good and already has a root
						// part; a network without one leaves NetworkId null.
						if ((value != null) && value.IsGood && ((NetworkSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null) {
							this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "NetworkId", ((NetworkSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("ID"));
						} else {
							this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "NetworkId", null);
						}
						// Both the old and the new network are called after the column has been
						// rewritten, so each side reacts and raises its FlowCorrelations change
						// event while the stored link already reflects the move.
						if (oldVal != null) {
							((NetworkSeabedImpl)oldVal).OnFlowCorrelationObjectsDeleted(false);
							((NetworkSeabedImpl)oldVal).RaiseCollectionChanged("FlowCorrelations");
						}
						if (value != null) {
							((NetworkSeabedImpl)value).OnFlowCorrelationObjectsDeleted(false);
							((NetworkSeabedImpl)value).RaiseCollectionChanged("FlowCorrelations");
						}
						// Filling the cache last means the getter returns the new network as soon
						// as the setter returns.
						networkCache.Update(value);
					}
				}
			}
		}

		/// <summary>
		/// Gets the root model type of the DOG this impl object belongs to.
		/// </summary>
		/// <value>The RootModelType (IDataModelType) of this object.</value>
		public override global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDataModelType RootModelType {
			get {
				// Names the root model type; a new instance is created on each read.
				return new global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType("FlowCorrelationSeabed");
			}
		}

		/// <summary>
		/// Use to retrieve the linked single phase flow correlation.
		/// </summary>
		/// <value>The SinglePhaseFlowCorrelation (IImplSinglePhaseFlowCorrelation) of this object.</value>
		[Cached] 
		public IImplSinglePhaseFlowCorrelation SinglePhaseFlowCorrelation {
			get {
				// Reads go through singlePhaseFlowCorrelationCache with
				// LoadSinglePhaseFlowCorrelation as loader.
				return singlePhaseFlowCorrelationCache.Get(new Func<IImplSinglePhaseFlowCorrelation>(this.LoadSinglePhaseFlowCorrelation));
			}
			set {
				{
					// Same guard and cast rule as the other reference setters, with
					// SinglePhaseFlowCorrelationSeabedImpl as the required concrete type.
					if ((value == null) || (!object.ReferenceEquals(value, this.SinglePhaseFlowCorrelation))) {
						var oldVal = this.SinglePhaseFlowCorrelation;
						this.SubscribeToObjectDeleted(value, this, OnSinglePhaseFlowCorrelationDeleted);
						singlePhaseFlowCorrelationCache.Uncache();
						if ((value != null) && value.IsGood && ((SinglePhaseFlowCorrelationSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null) {
							// The column written is SinglePhaseCorrelationId, without "Flow",
							// matching the name used by the loader, the attribute map and
							// MakeNewVersion.
							this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "SinglePhaseCorrelationId", ((SinglePhaseFlowCorrelationSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("ID"));
						} else {
							this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "SinglePhaseCorrelationId", null);
						}
						singlePhaseFlowCorrelationCache.Update(value);
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of the SwapAngle attribute.
		/// Angle at which flow swaps from vertical to horizontal correlation.
		/// </summary>
		/// <value>The SwapAngle (double) of this object.</value>
		[UnitMeasurement("Plane_Angle")]
		public double SwapAngle {
			get {
				// Reading never creates the root part, while writing below creates it first, so
				// setting the angle on a new object also creates its row data.
				return this.GetDouble(this.GetRootPart(EntityCreateOption.DoNotCreate), "SwapAngle");
			}
			set {
				this.PutDouble(this.GetRootPart(EntityCreateOption.Create), "SwapAngle", value, false);
			}
		}
		
		/// <summary>
		/// Gets or sets the reference to the vertical multi-phase flow correlation.
		/// </summary>
		/// <value>The VerticalFlowCorrelation (IImplMultiPhaseFlowCorrelation) of this object.</value>
		[Cached] 
		public IImplMultiPhaseFlowCorrelation VerticalFlowCorrelation {
			get {
				// Reads go through verticalFlowCorrelationCache with LoadVerticalFlowCorrelation
				// as loader, which reads VerticalFlowCorrelationId.
				return verticalFlowCorrelationCache.Get(new Func<IImplMultiPhaseFlowCorrelation>(this.LoadVerticalFlowCorrelation));
			}
			set {
				{
					// Same guard and cast rule as HorizontalFlowCorrelation; both properties take
					// MultiPhaseFlowCorrelationSeabedImpl objects but store them in separate
					// columns.
					if ((value == null) || (!object.ReferenceEquals(value, this.VerticalFlowCorrelation))) {
						var oldVal = this.VerticalFlowCorrelation;
						this.SubscribeToObjectDeleted(value, this, OnVerticalFlowCorrelationDeleted);
						verticalFlowCorrelationCache.Uncache();
						if ((value != null) && value.IsGood && ((MultiPhaseFlowCorrelationSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null) {
							this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "VerticalFlowCorrelationId", ((MultiPhaseFlowCorrelationSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("ID"));
						} else {
							this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "VerticalFlowCorrelationId", null);
						}
						verticalFlowCorrelationCache.Update(value);
					}
				}
			}
		}
		
		/// <summary>
		/// Static target for deletion events: the event arguments carry the subscriber, cast back
		/// to this class, and the deleted object, passed on to the instance handler.
		/// </summary>
		private static void OnHorizontalFlowCorrelationDeleted(object sender, ObjectDeletedDispatchedEventArgs e) {
			((global::Velroren.Production.Engineering.Model.StandardDomain.FlowCorrelationSeabedImpl)e.TargetObject).HandleHorizontalFlowCorrelationDeleted(e.DeletedObject, null);
		}
		
		/// <summary>
		/// Routes a network deletion event to the subscribing instance's HandleNetworkDeleted.
		/// </summary>
		private static void OnNetworkDeleted(object sender, ObjectDeletedDispatchedEventArgs e) {
			((global::Velroren.Production.Engineering.Model.StandardDomain.FlowCorrelationSeabedImpl)e.TargetObject).HandleNetworkDeleted(e.DeletedObject, null);
		}
		
		/// <summary>
		/// Routes a single-phase deletion event to HandleSinglePhaseFlowCorrelationDeleted on the
		/// subscriber.
		/// </summary>
		private static void OnSinglePhaseFlowCorrelationDeleted(object sender, ObjectDeletedDispatchedEventArgs e) {
			((global::Velroren.Production.Engineering.Model.StandardDomain.FlowCorrelationSeabedImpl)e.TargetObject).HandleSinglePhaseFlowCorrelationDeleted(e.DeletedObject, null);
		}
		
		/// <summary>
		/// Routes a vertical correlation deletion event to HandleVerticalFlowCorrelationDeleted on
		/// the subscriber.
		/// </summary>
		private static void OnVerticalFlowCorrelationDeleted(object sender, ObjectDeletedDispatchedEventArgs e) {
			((global::Velroren.Production.Engineering.Model.StandardDomain.FlowCorrelationSeabedImpl)e.TargetObject).HandleVerticalFlowCorrelationDeleted(e.DeletedObject, null);
		}
		
		/// <summary>
		/// Decides whether this object can be deleted and gathers the owned correlations into
		/// objectsToDelete so that they are deleted along with it.
		/// </summary>
		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete) {
			// The accessor gets the first say; if its removing hook refuses, nothing is checked,
			// locked or added.
			if (!((global::Velroren.Production.Engineering.Model.StandardDomain.FlowCorrelationSeabedImplAccessor)this.GetImplAccessor<global::Velroren.Production.Engineering.Model.StandardDomain.IImplFlowCorrelation>(this.DataSource)).CallBaseOnImplRemoving(this)) {
				return false;
			}
			// The current transaction is used to lock each owned correlation before it joins the
			// delete set.
			INuTransaction transaction = global::Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
			// The owned correlations are checked in the order vertical, horizontal, single phase.
			// Each one present must agree to be deleted, receiving the same collection so its own
			// dependents are gathered too, and any refusal makes the whole call return false. An
			// absent reference is skipped.
			if (this.VerticalFlowCorrelation != null) {
				if (((global::Velroren.Production.Engineering.Model.StandardDomain.MultiPhaseFlowCorrelationSeabedImpl)this.VerticalFlowCorrelation).CanDelete(objectsToDelete)) {
					transaction.Lock(new object[] { this.Accessor.Host.Admin.ToFacade(this.VerticalFlowCorrelation) });
					objectsToDelete.Add((AbstractDOGObject)this.VerticalFlowCorrelation);
				} else {
					return false;
				}
			}
			if (this.HorizontalFlowCorrelation != null) {
				if (((global::Velroren.Production.Engineering.Model.StandardDomain.MultiPhaseFlowCorrelationSeabedImpl)this.HorizontalFlowCorrelation).CanDelete(objectsToDelete)) {
					transaction.Lock(new object[] { this.Accessor.Host.Admin.ToFacade(this.HorizontalFlowCorrelation) });
					objectsToDelete.Add((AbstractDOGObject)this.HorizontalFlowCorrelation);
				} else {
					return false;
				}
			}
			if (this.SinglePhaseFlowCorrelation != null) {
				if (((global::Velroren.Production.Engineering.Model.StandardDomain.SinglePhaseFlowCorrelationSeabedImpl)this.SinglePhaseFlowCorrelation).CanDelete(objectsToDelete)) {
					transaction.Lock(new object[] { this.Accessor.Host.Admin.ToFacade(this.SinglePhaseFlowCorrelation) });
					objectsToDelete.Add((AbstractDOGObject)this.SinglePhaseFlowCorrelation);
				} else {
					return false;
				}
			}
			// The network reference is not part of the cascade; after the owned objects, the base
			// class makes the final decision.
			return base.CanDelete(objectsToDelete);
		}
		
		/// <summary>
		/// Runs CanDelete into a fresh collection and deletes that collection only if every check
		/// passed; a false return from CanDelete means no delete is attempted.
		/// </summary>
		internal override bool Delete() {
			DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			if (!this.CanDelete(objectsToDelete)) {
				return false;
			}
			return base.Delete(objectsToDelete);
		}
		
		bool System.IEquatable<global::Velroren.Production.Engineering.Model.StandardDomain.IImplFlowCorrelation>.Equals(global::Velroren.Production.Engineering.Model.StandardDomain.IImplFlowCorrelation other) {
			// Equality against the flow correlation interface falls back to the object-level
			// Equals.
			return this.Equals((object)other);
		}
		
		/// <summary>
		/// Loads the horizontal correlation from its stored ID column, returning null when this
		/// object has no root part or the column holds DBNull.
		/// </summary>
		private IImplMultiPhaseFlowCorrelation LoadHorizontalFlowCorrelation() {
			IImplMultiPhaseFlowCorrelation horizontalFlowCorrelation = null;
			object columnValue = global::System.DBNull.Value;
			// DoNotCreate keeps a read from creating row data; with no root part, columnValue
			// stays DBNull and the query is skipped.
			global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.DoNotCreate);
			if (rootPart != null) {
				columnValue = rootPart.Get("HorizontalFlowCorrelationId");
			}
			if (columnValue != System.DBNull.Value) {
				global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query = null;
				// Shares the multi-phase query with the vertical loader; only the bound ID
				// differs.
				query = GetMultiPhaseFlowCorrelationQuery(this.OdtDataSource.StarfishMetaModel, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
				if (horizontalFlowCorrelation == null) {
					// The stored ID is bound as the integer value of the query's single parameter,
					// so for HorizontalFlowCorrelationId 7 the lookup selects the multi-phase row
					// whose ID equals 7.
					horizontalFlowCorrelation = this.QueryEntity<IImplMultiPhaseFlowCorrelation>((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IQuery)query).TableReference, query, new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] {
								StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(columnValue, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "System.Int32"))});
				}
			}
			// Subscribes to deletion of whatever was loaded, so the cache is cleared if the
			// referenced object is deleted later; the result may be null when no ID was stored or
			// nothing matched.
			this.SubscribeToObjectDeleted(horizontalFlowCorrelation, this, OnHorizontalFlowCorrelationDeleted);
			return horizontalFlowCorrelation;
		}
		
		/// <summary>
		/// Loads the network by the NetworkId column in the same way as the correlation loaders,
		/// returning null when the column value or the root part is missing.
		/// </summary>
		private IImplNetwork LoadNetwork() {
			IImplNetwork network = null;
			object columnValue = global::System.DBNull.Value;
			global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.DoNotCreate);
			if (rootPart != null) {
				columnValue = rootPart.Get("NetworkId");
			}
			if (columnValue != System.DBNull.Value) {
				global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query = null;
				// With NetworkId 42, this query selects the network row whose ID is 42, fetching
				// its Name and ID.
				query = GetNetworkQuery(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				if (network == null) {
					network = this.QueryEntity<IImplNetwork>((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IQuery)query).TableReference, query, new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] {
								StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(columnValue, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "System.Int32"))});
				}
			}
			this.SubscribeToObjectDeleted(network, this, OnNetworkDeleted);
			return network;
		}

		/// <summary>
		/// Maps stored column names to attribute or property names for this object's root part; for
		/// example, the NetworkId column maps to the Network property and SinglePhaseCorrelationId
		/// maps to SinglePhaseFlowCorrelation.
		/// </summary>
		protected override global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>> GetPartToAttributePropertyPairsMap() {
			// The map is static and built once, so every instance returns the same dictionary
			// object.
			if (partToPairsMap == null) {
				partToPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
				// The capacity matches the twelve entries added below.
				Dictionary<string, IList<string>> dbFieldToAttributeMap = new Dictionary<string, IList<string>>(12);
				dbFieldToAttributeMap.Add("SwapAngle", new string[] { "SwapAngle" });
				dbFieldToAttributeMap.Add("comment", new string[] { "comment" });
				dbFieldToAttributeMap.Add("tag", new string[] { "tag" });
				dbFieldToAttributeMap.Add("ID", new string[] { "ID" });
				dbFieldToAttributeMap.Add("oid", new string[] { "oid_6f7qx8" });
				dbFieldToAttributeMap.Add("Tunings", new string[] { "Tunings" });
				dbFieldToAttributeMap.Add("Name", new string[] { "Name" });
				dbFieldToAttributeMap.Add("FlowCorrelationId", new string[] { "ID$_6f7qx8" });
				dbFieldToAttributeMap.Add("VerticalFlowCorrelationId", new string[] { "VerticalFlowCorrelation" });
				dbFieldToAttributeMap.Add("HorizontalFlowCorrelationId", new string[] { "HorizontalFlowCorrelation" });
				dbFieldToAttributeMap.Add("SinglePhaseCorrelationId", new string[] { "SinglePhaseFlowCorrelation" });
				dbFieldToAttributeMap.Add("NetworkId", new string[] { "Network" });
				// All twelve columns are registered under one part entry.
				partToPairsMap.Add("", dbFieldToAttributeMap);
			}
			return partToPairsMap;
		}
		
		/// <summary>
		/// Loads the single-phase correlation from SinglePhaseCorrelationId, returning null when
		/// the column value or the root part is missing.
		/// </summary>
		private IImplSinglePhaseFlowCorrelation LoadSinglePhaseFlowCorrelation() {
			IImplSinglePhaseFlowCorrelation singlePhaseFlowCorrelation = null;
			object columnValue = global::System.DBNull.Value;
			global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.DoNotCreate);
			if (rootPart != null) {
				columnValue = rootPart.Get("SinglePhaseCorrelationId");
			}
			if (columnValue != System.DBNull.Value) {
				global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query = null;
				// Uses the single-phase query, which selects only the ID column of the matching
				// row.
				query = GetSinglePhaseFlowCorrelationQuery(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				if (singlePhaseFlowCorrelation == null) {
					singlePhaseFlowCorrelation = this.QueryEntity<IImplSinglePhaseFlowCorrelation>((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IQuery)query).TableReference, query, new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] {
								StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(columnValue, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "System.Int32"))});
				}
			}
			this.SubscribeToObjectDeleted(singlePhaseFlowCorrelation, this, OnSinglePhaseFlowCorrelationDeleted);
			return singlePhaseFlowCorrelation;
		}
		
		/// <summary>
		/// Loads the vertical correlation from VerticalFlowCorrelationId, following the same path
		/// as the horizontal loader.
		/// </summary>
		private IImplMultiPhaseFlowCorrelation LoadVerticalFlowCorrelation() {
			IImplMultiPhaseFlowCorrelation verticalFlowCorrelation = null;
			object columnValue = global::System.DBNull.Value;
			global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.DoNotCreate);
			if (rootPart != null) {
				columnValue = rootPart.Get("VerticalFlowCorrelationId");
			}
			if (columnValue != System.DBNull.Value) {
				global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query = null;
				query = GetMultiPhaseFlowCorrelationQuery(this.OdtDataSource.StarfishMetaModel, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
				if (verticalFlowCorrelation == null) {
					verticalFlowCorrelation = this.QueryEntity<IImplMultiPhaseFlowCorrelation>((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IQuery)query).TableReference, query, new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] {
								StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(columnValue, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "System.Int32"))});
				}
			}
			this.SubscribeToObjectDeleted(verticalFlowCorrelation, this, OnVerticalFlowCorrelationDeleted);
			return verticalFlowCorrelation;
		}

		/// <summary>
		/// Builds, or returns the cached, select query over the multi-phase correlation entity that
		/// fetches two fixed attributes and ID for the row whose ID equals parameter 0.
		/// </summary>
		private static ISelectQuery GetMultiPhaseFlowCorrelationQuery(IModel model, IStructuredQueryFactory queryFactory) {
			// Reuse needs both an existing query and the same model instance that was recorded
			// when a query was last built.
			if (multiPhaseFlowCorrelationQuery != null && object.ReferenceEquals(model, queryModel)) {
				return multiPhaseFlowCorrelationQuery;
			}
			IEntityDefinition entity = model.GetEntity("T_6C19DD2B_A8D7_4368_B4E5_59DC6D525272");
			ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "T_6C19DD2B_A8D7_4368_B4E5_59DC6D525272");
			IAttributeExpression selection = queryFactory.CreateAttributeExpression(false, false, new IOperand[] {
				queryFactory.CreateAttributeOperand(entity.GetAttribute("T_DBC344FE_2FEB_4318_8CFC_9D4C23D41E01"), table),
				queryFactory.CreateAttributeOperand(entity.GetAttribute("T_DF8304F9_4232_4F25_BB16_3A308DB802F1"), table),
				queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table) });
			// The where clause compares ID with integer parameter 0, which the loaders fill with
			// the stored column value.
			multiPhaseFlowCorrelationQuery = queryFactory.CreateSelectQuery(selection, (ITableReference)table, (IConditional)queryFactory.CreateBinaryPredicate((IOperand)queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table), PredicateOperator.EQUAL_TO, (IOperand)queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "System.Int32", 0)), (IOrderSpecification[])null);
			// Recording the model here lets later calls with the same model skip the rebuild.
			queryModel = model;
			return multiPhaseFlowCorrelationQuery;
		}

		/// <summary>
		/// Builds or reuses the query that selects the ID of a single-phase correlation row by its
		/// ID.
		/// </summary>
		private static ISelectQuery GetSinglePhaseFlowCorrelationQuery(IModel model, IStructuredQueryFactory queryFactory) {
			if (singlePhaseFlowCorrelationQuery != null && object.ReferenceEquals(model, queryModel)) {
				return singlePhaseFlowCorrelationQuery;
			}
			IEntityDefinition entity = model.GetEntity("SinglePhaseFlowCorrelationSeabed");
			ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "SinglePhaseFlowCorrelationSeabed");
			IAttributeExpression selection = queryFactory.CreateAttributeExpression(false, false, new IOperand[] {
				queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table) });
			singlePhaseFlowCorrelationQuery = queryFactory.CreateSelectQuery(selection, (ITableReference)table, (IConditional)queryFactory.CreateBinaryPredicate((IOperand)queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table), PredicateOperator.EQUAL_TO, (IOperand)queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "System.Int32", 0)), (IOrderSpecification[])null);
			queryModel = model;
			return singlePhaseFlowCorrelationQuery;
		}

		/// <summary>
		/// Builds or reuses the query that selects the Name and ID of a network row by its ID.
		/// </summary>
		private static ISelectQuery GetNetworkQuery(IModel model, IStructuredQueryFactory queryFactory) {
			if (networkQuery != null && object.ReferenceEquals(model, queryModel)) {
				return networkQuery;
			}
			IEntityDefinition entity = model.GetEntity("NetworkSeabed");
			ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "NetworkSeabed");
			IAttributeExpression selection = queryFactory.CreateAttributeExpression(false, false, new IOperand[] {
				queryFactory.CreateAttributeOperand(entity.GetAttribute("Name"), table),
				queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table) });
			networkQuery = queryFactory.CreateSelectQuery(selection, (ITableReference)table, (IConditional)queryFactory.CreateBinaryPredicate((IOperand)queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table), PredicateOperator.EQUAL_TO, (IOperand)queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "System.Int32", 0)), (IOrderSpecification[])null);
			queryModel = model;
			return networkQuery;
		}

		/// <summary>
		/// Clears the horizontal cache only when the notified part is flagged Deleted, leaving it
		/// alone for other notifications; the deleted object must be an IDictionaryObjectEx or the
		/// cast throws.
		/// </summary>
		private void HandleHorizontalFlowCorrelationDeleted(object deletedObject, EventArgs e) {
			IDictionaryObjectEx deletedPart = (IDictionaryObjectEx)deletedObject;
			// Tested as a bit flag, so a state that combines Deleted with other flags still
			// counts.
			if ((deletedPart.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted) {
				UncacheHorizontalFlowCorrelation(true);
			}
		}

		/// <summary>
		/// Clears the network cache when the notified part carries the Deleted flag.
		/// </summary>
		private void HandleNetworkDeleted(object deletedObject, EventArgs e) {
			IDictionaryObjectEx deletedPart = (IDictionaryObjectEx)deletedObject;
			if ((deletedPart.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted) {
				UncacheNetwork(true);
			}
		}

		/// <summary>
		/// Runs the base uncache first, then drops all four reference caches so that each reference
		/// is looked up again from its ID column on the next read.
		/// </summary>
		protected override void OnUncache() {
			base.OnUncache();
			UncacheVerticalFlowCorrelation(false);
			UncacheHorizontalFlowCorrelation(false);
			UncacheSinglePhaseFlowCorrelation(false);
			UncacheNetwork(false);
		}

		/// <summary>
		/// Returns false for every part name, so no named part is ever attached through this
		/// override.
		/// </summary>
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part) {
			return false;
		}
	
		/// <summary>
		/// Empties the horizontal cache so that the next read goes back through
		/// LoadHorizontalFlowCorrelation.
		/// </summary>
		internal void UncacheHorizontalFlowCorrelation(bool deleted) {
			horizontalFlowCorrelationCache.Uncache();
		}
		
		/// <summary>
		/// Empties the network cache so that the next read reloads by NetworkId.
		/// </summary>
		internal void UncacheNetwork(bool deleted) {
			networkCache.Uncache();
		}
		
		/// <summary>
		/// Clears the single-phase cache when the notified part carries the Deleted flag.
		/// </summary>
		private void HandleSinglePhaseFlowCorrelationDeleted(object deletedObject, EventArgs e) {
			IDictionaryObjectEx deletedPart = (IDictionaryObjectEx)deletedObject;
			if ((deletedPart.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted) {
				UncacheSinglePhaseFlowCorrelation(true);
			}
		}
		
		/// <summary>
		/// Empties the single-phase cache so that the next read reloads by
		/// SinglePhaseCorrelationId.
		/// </summary>
		internal void UncacheSinglePhaseFlowCorrelation(bool deleted) {
			singlePhaseFlowCorrelationCache.Uncache();
		}
		
		/// <summary>
		/// Empties the vertical cache so that the next read reloads by VerticalFlowCorrelationId.
		/// </summary>
		internal void UncacheVerticalFlowCorrelation(bool deleted) {
			verticalFlowCorrelationCache.Uncache();
		}
		
		/// <summary>
		/// Clears the vertical cache when the notified part carries the Deleted flag.
		/// </summary>
		private void HandleVerticalFlowCorrelationDeleted(object deletedObject, EventArgs e) {
			IDictionaryObjectEx deletedPart = (IDictionaryObjectEx)deletedObject;
			if ((deletedPart.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted) {
				UncacheVerticalFlowCorrelation(true);
			}
		}

		/// <summary>
		/// Carries the four references over to implVersion according to each property's cloning
		/// rule; references that are null on this object leave the target untouched.
		/// </summary>
		public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl ExecuteOnDomainObjectFields(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource) {
			// A null implVersion returns null; one of another class throws InvalidCastException.
			FlowCorrelationSeabedImpl implVersionFlowCorrelation = (FlowCorrelationSeabedImpl)implVersion;
			if (implVersionFlowCorrelation == null) {
				return null;
			}
			// One variable holds the rule for each property in turn: vertical, horizontal, single
			// phase, network.
			ChasingTechnique chasingTechnique_HorizontalFlowCorrelation;
			if (this.VerticalFlowCorrelation != null) {
				// The rule is read from the target for this property name and cloning context.
				chasingTechnique_HorizontalFlowCorrelation = implVersion.GetCloningRule("VerticalFlowCorrelation", cloningContext);
				// Clone copies the referenced correlation through the visitor into the destination
				// data source and assigns the copy, which runs the target's setter and writes its
				// ID column.
				if (chasingTechnique_HorizontalFlowCorrelation == ChasingTechnique.Clone) {
					MultiPhaseFlowCorrelationSeabedImpl multiPhaseFlowCorrelationSeabed_HorizontalFlowCorrelation = (MultiPhaseFlowCorrelationSeabedImpl)this.VerticalFlowCorrelation;
					implVersionFlowCorrelation.VerticalFlowCorrelation = (IImplMultiPhaseFlowCorrelation)visitor.Execute(multiPhaseFlowCorrelationSeabed_HorizontalFlowCorrelation, destinationDataSource);
				}
				// Resolve defers the assignment: the visitor calls back with the matching object
				// in the destination, and only then is the target's property set.
				if (chasingTechnique_HorizontalFlowCorrelation == ChasingTechnique.Resolve) {
					MultiPhaseFlowCorrelationSeabedImpl multiPhaseFlowCorrelationSeabed_HorizontalFlowCorrelation = (MultiPhaseFlowCorrelationSeabedImpl)this.VerticalFlowCorrelation;
					visitor.Resolve(multiPhaseFlowCorrelationSeabed_HorizontalFlowCorrelation, destinationDataSource, obj => {
							implVersionFlowCorrelation.VerticalFlowCorrelation = (MultiPhaseFlowCorrelationSeabedImpl)obj;
						});
				}
				// NotchSwitch clears the target's reference; any other rule leaves it as it was.
				if (chasingTechnique_HorizontalFlowCorrelation == ChasingTechnique.NotchSwitch) {
					implVersionFlowCorrelation.VerticalFlowCorrelation = null;
				}
			}
			// The horizontal reference follows the same three rules as the vertical one.
			if (this.HorizontalFlowCorrelation != null) {
				chasingTechnique_HorizontalFlowCorrelation = implVersion.GetCloningRule("HorizontalFlowCorrelation", cloningContext);
				if (chasingTechnique_HorizontalFlowCorrelation == ChasingTechnique.Clone) {
					MultiPhaseFlowCorrelationSeabedImpl multiPhaseFlowCorrelationSeabed_HorizontalFlowCorrelation = (MultiPhaseFlowCorrelationSeabedImpl)this.HorizontalFlowCorrelation;
					implVersionFlowCorrelation.HorizontalFlowCorrelation = (IImplMultiPhaseFlowCorrelation)visitor.Execute(multiPhaseFlowCorrelationSeabed_HorizontalFlowCorrelation, destinationDataSource);
				}
				if (chasingTechnique_HorizontalFlowCorrelation == ChasingTechnique.Resolve) {
					MultiPhaseFlowCorrelationSeabedImpl multiPhaseFlowCorrelationSeabed_HorizontalFlowCorrelation = (MultiPhaseFlowCorrelationSeabedImpl)this.HorizontalFlowCorrelation;
					visitor.Resolve(multiPhaseFlowCorrelationSeabed_HorizontalFlowCorrelation, destinationDataSource, obj => {
							implVersionFlowCorrelation.HorizontalFlowCorrelation = (MultiPhaseFlowCorrelationSeabedImpl)obj;
						});
				}
				if (chasingTechnique_HorizontalFlowCorrelation == ChasingTechnique.NotchSwitch) {
					implVersionFlowCorrelation.HorizontalFlowCorrelation = null;
				}
			}
			// The single-phase reference follows the same rules with its own concrete type.
			if (this.SinglePhaseFlowCorrelation != null) {
				chasingTechnique_HorizontalFlowCorrelation = implVersion.GetCloningRule("SinglePhaseFlowCorrelation", cloningContext);
				if (chasingTechnique_HorizontalFlowCorrelation == ChasingTechnique.Clone) {
					SinglePhaseFlowCorrelationSeabedImpl singlePhaseFlowCorrelationSeabed_HorizontalFlowCorrelation = (SinglePhaseFlowCorrelationSeabedImpl)this.SinglePhaseFlowCorrelation;
					implVersionFlowCorrelation.SinglePhaseFlowCorrelation = (IImplSinglePhaseFlowCorrelation)visitor.Execute(singlePhaseFlowCorrelationSeabed_HorizontalFlowCorrelation, destinationDataSource);
				}
				if (chasingTechnique_HorizontalFlowCorrelation == ChasingTechnique.Resolve) {
					SinglePhaseFlowCorrelationSeabedImpl singlePhaseFlowCorrelationSeabed_HorizontalFlowCorrelation = (SinglePhaseFlowCorrelationSeabedImpl)this.SinglePhaseFlowCorrelation;
					visitor.Resolve(singlePhaseFlowCorrelationSeabed_HorizontalFlowCorrelation, destinationDataSource, obj => {
							implVersionFlowCorrelation.SinglePhaseFlowCorrelation = (SinglePhaseFlowCorrelationSeabedImpl)obj;
						});
				}
				if (chasingTechnique_HorizontalFlowCorrelation == ChasingTechnique.NotchSwitch) {
					implVersionFlowCorrelation.SinglePhaseFlowCorrelation = null;
				}
			}
			// Assigning a Network on the target runs its setter, which also notifies the old and
			// new networks of the change.
			if (this.Network != null) {
				chasingTechnique_HorizontalFlowCorrelation = implVersion.GetCloningRule("Network", cloningContext);
				if (chasingTechnique_HorizontalFlowCorrelation == ChasingTechnique.Clone) {
					NetworkSeabedImpl networkSeabed_HorizontalFlowCorrelation = (NetworkSeabedImpl)this.Network;
					implVersionFlowCorrelation.Network = (IImplNetwork)visitor.Execute(networkSeabed_HorizontalFlowCorrelation, destinationDataSource);
				}
				if (chasingTechnique_HorizontalFlowCorrelation == ChasingTechnique.Resolve) {
					NetworkSeabedImpl networkSeabed_HorizontalFlowCorrelation = (NetworkSeabedImpl)this.Network;
					visitor.Resolve(networkSeabed_HorizontalFlowCorrelation, destinationDataSource, obj => {
							implVersionFlowCorrelation.Network = (NetworkSeabedImpl)obj;
						});
				}
				if (chasingTechnique_HorizontalFlowCorrelation == ChasingTechnique.NotchSwitch) {
					implVersionFlowCorrelation.Network = null;
				}
			}
			return implVersionFlowCorrelation;
		}

		/// <summary>
		/// Creates a new flow correlation in the destination data source, copies stored column
		/// values into its root part and stamps it with versionInfo.
		/// </summary>
		public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl MakeNewVersion(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource) {
			FlowCorrelationSeabedImpl newImplCopy = null;
			// The accessor creates the new domain object with no initial values; it is then
			// converted to its implementation so that its row data can be reached.
			IDomainObject newDomainObjectCopy = ((FlowCorrelationAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
			newImplCopy = (FlowCorrelationSeabedImpl)Accessor.Host.Admin.ToImpl<IImplFlowCorrelation>(newDomainObjectCopy);
			// If this object has no root part, the copy is returned without any copied values or
			// version stamp.
			if (this.GetRootPart(EntityCreateOption.DoNotCreate) != null) {
				IDictionaryObjectEx newImplCopyRootPart = newImplCopy.GetRootPart(EntityCreateOption.Create);
				// The version text goes into the VersionInformation column of the copy only.
				newImplCopyRootPart.Set("VersionInformation", versionInfo);
				newImplCopyRootPart.Set("SwapAngle", this.GetRootPart(EntityCreateOption.DoNotCreate).Get("SwapAngle"));
				newImplCopyRootPart.Set("tag", this.GetRootPart(EntityCreateOption.DoNotCreate).Get("tag"));
				newImplCopyRootPart.Set("comment", this.GetRootPart(EntityCreateOption.DoNotCreate).Get("comment"));
				newImplCopyRootPart.Set("Name", this.GetRootPart(EntityCreateOption.DoNotCreate).Get("Name"));
				// Reference columns are copied as raw IDs, so the copy's loaders look up the same
				// referenced rows by ID rather than copies of them.
				newImplCopyRootPart.Set("SinglePhaseCorrelationId", this.GetRootPart(EntityCreateOption.DoNotCreate).Get("SinglePhaseCorrelationId"));
				newImplCopyRootPart.Set("Tunings", this.GetRootPart(EntityCreateOption.DoNotCreate).Get("Tunings"));
				newImplCopyRootPart.Set("oid", this.GetRootPart(EntityCreateOption.DoNotCreate).Get("oid"));
				newImplCopyRootPart.Set("VerticalFlowCorrelationId", this.GetRootPart(EntityCreateOption.DoNotCreate).Get("VerticalFlowCorrelationId"));
			}
			return newImplCopy;
		}
    }
}
