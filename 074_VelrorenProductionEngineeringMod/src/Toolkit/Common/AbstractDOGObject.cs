using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryFormation;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
	/// <summary>
	/// Implements functionality that is comman to a variety of cached business objects.
	/// 
	/// A business object provides access for the purpose of retrieval, changing and saving to
	/// the part of the underlaying Starfish database that matches a certain business concept.
	/// 
	/// Objects impementating AbstractDOGObjects should be immutable. Each instance will always
	/// reference a DataObject that is contained in the internal cache of a particular instance of
	/// the OdtCacheApi class.
	/// 
	/// 
	/// C# class to provide functionality to DOGs(data object generator)
	/// When creating a DOG's child's file, the developer can extend this class to provide
	/// additional functionality.
	/// </summary>
	public abstract partial class AbstractDOGObject : IDomainObjectImpl, INuIdentifiable, IEquatable<AbstractDOGObject>, ICacheableImpl, INuTransactionLockable, INuTransactionQueryable
	{
		#region Fields
		private AbstractImplAccessor m_ImplAccessor= null;

		private OdtDataSource m_DataSource = null;

		private OdtCacheApi m_CacheApi = null;

		private IDomainObjectHost m_Host = null;

		private DataObject m_RootPart = null;

		/// <summary>
		/// Copied from the root part on attach and not cleared on detach.
		/// </summary>
		private DurableId m_Droid = null;

		/// <summary>
		/// Lazily filled cache for UniqueId.
		/// </summary>
		private string m_UniqueId = null;

		private string m_VersionInfo = null;

		/// <summary>
		/// Holds the latest delete callback so AttachRootPart can move it from one root part to the
		/// next.
		/// </summary>
		private EventHandler<EventArgs> m_StateChangeHandler = null;

		/// <summary>
		/// One factory shared by all instances.
		/// </summary>
		private static IStructuredQueryFactory ms_QueryFactory = new Query.Impl.StructuredQueryFactory();

		/// <summary>
		/// Shared zero-length array stored for mandatory blobs given as null.
		/// </summary>
		private static readonly byte[] m_DefaultBlob = new byte[0];

		/// <summary>
		/// Shared empty arrays handed out to callers. They have a fixed size, so Add on them throws
		/// NotSupportedException.
		/// </summary>
		private static IDictionaryObjectEx[] ms_EmptyParts = new IDictionaryObjectEx[0];

		private static IOrderSpecification[] ms_EmptyOrderSpecifications = new IOrderSpecification[0];

		private static IValueOperand[] ms_EmptyValueOperands = new IValueOperand[0];

		private static IAttributeOperand[] ms_EmptyAttributeOperands = new IAttributeOperand[0];

		private static IDictionaryObjectEx[] ms_EmptyResults = new IDictionaryObjectEx[0];
		#endregion

		#region Construction
		/// <summary>
		/// Gets this class' interface type.
		///	An instance of this class will be returned to the DataDomain as that interface type.
		///	The interface will be an interface to the domain layer class
		/// </summary>
		public abstract Type InterfaceType { get; }
		
		/// <summary>
		/// Gets the type of the root part for the instance.
		/// </summary>
		public abstract IDataModelType RootModelType { get; }

		private object[] m_InitNameValuePairs = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractDOGObject"/> class.
		/// </summary>
		/// <param name="cacheApiInstance">The instance of the <see cref="OdtCacheApi"/> class.</param>
		/// <param name="accessor">The instance of the current <see cref="ImplAccessor"/> subclass.</param>
		/// <param name="dataSource">The instance of the <see cref="OdtDataSource"/> class.</param>
		/// <param name="initNameValuePairs">Attributes to set, where the even indices contain the attribute names (<see cref="String"/>), and the odd indices contain the corresponding values.</param>
		protected AbstractDOGObject(OdtCacheApi cacheApiInstance,
			AbstractImplAccessor accessor, INuDataSource dataSource, object[] initNameValuePairs)
		{
			this.m_CacheApi = cacheApiInstance;
			this.m_ImplAccessor = accessor;
			this.m_DataSource = (OdtDataSource)dataSource;
			// The host is looked up once per instance and every accessor lookup in the casting
			// helpers goes through it. Instances built with the parameterless constructor have no
			// host, no cache API and no root part.
			this.m_Host = (IDomainObjectHost)NuSystem.GetService(typeof(IDomainObjectHost));
			// Cloned so later changes to the caller's array do not alter the values used for this
			// root part. It is set before GetRootPart because root creation reads it through
			// InitNameValuePairs.
			if (initNameValuePairs != null)
			{
				m_InitNameValuePairs = (object[])(initNameValuePairs.Clone());
			}

			// Always creates a fresh row in the cache for a new record. InitNameValuePairs is
			// virtual, so a derived override runs here before the derived constructor body and can
			// only rely on state set by field initialisers. Without a cache API nothing is created
			// and the check below throws.
			DataObject rootPart = GetRootPart(EntityCreateOption.Always);
			if (rootPart == null)
			{
				throw new DomainObjectImplException(ResourceHelper.Exception_NullDataObject("rootPart"));
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractDOGObject"/> class.
		/// </summary>
		protected AbstractDOGObject()
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractDOGObject"/> class.
		/// </summary>
		/// <param name="cacheApiInstance">The instance of the <see cref="OdtCacheApi"/> class.</param>
		/// <param name="accessor">The instance of the current <see cref="ImplAccessor"/> subclass.</param>
		/// <param name="dataSource">The instance of the <see cref="OdtDataSource"/> class.</param>
		/// <param name="rootPart">The collection of part objects that together create the complete instance.</param>
		protected AbstractDOGObject(OdtCacheApi cacheApiInstance,
			AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
		{
			this.m_CacheApi = cacheApiInstance;
			this.m_ImplAccessor = accessor;
			this.m_DataSource = (OdtDataSource)dataSource;
			this.m_Host = (IDomainObjectHost)NuSystem.GetService(typeof(IDomainObjectHost));

			// Only a DataObject can be attached. Any other IDictionaryObject, or null, is rejected
			// here before any event wiring happens.
			DataObject dataObject = rootPart as DataObject;
			if (dataObject == null)
			{
				throw new DomainObjectImplException(ResourceHelper.Exception_NullDataObject("rootPart"));
			}

			AttachRootPart(dataObject);
		}
		#endregion

		#region Root part handling

		/// <summary>
		/// Swaps in the new root part and moves every subscription from the old part to the new
		/// one, so events from a replaced or detached row no longer reach this instance. Passing
		/// null detaches fully, which DestroyRoot relies on.
		/// </summary>
		private DataObject AttachRootPart(DataObject newRootPart)
		{
			// be careful: the other places that reference m_RootPart need to see this again
			// as soon as the next line executes
			DataObject oldRootPart = Interlocked.Exchange(ref m_RootPart, newRootPart);
			// Attaching the part that is already attached changes nothing; without this guard the
			// handlers below would be subscribed a second time and each change would be reported
			// twice.
			if (oldRootPart != newRootPart)
			{
				// Value-change forwarding is wired only when the accessor handles data events. The
				// same flag decides both the add and the remove, so it must not change while a
				// part is attached.
				if (m_ImplAccessor.IsHandlingDataEvents)
				{
					if (newRootPart != null)
					{
						newRootPart.ValueChanged += RootPart_ValueChanged;
					}
					if (oldRootPart != null)
					{
						oldRootPart.ValueChanged -= RootPart_ValueChanged;
					}
				}
				// The delete callback built by AddDeleteCallback follows the root part across
				// replacements, so an expired root that is fetched again still cascades the
				// DataStoreDeleted state.
				if (m_StateChangeHandler != null)
				{
					if (newRootPart != null)
					{
						newRootPart.StateChanged += m_StateChangeHandler;
					}
					if (oldRootPart != null)
					{
						oldRootPart.StateChanged -= m_StateChangeHandler;
					}
				}

				// m_Droid is not cleared on detach, so DurableId and UniqueId stay readable after
				// DestroyRoot, and GetRootPart can find an expired root again by this id.
				if (newRootPart != null)
				{
					m_Droid = newRootPart.DurableId;
				}
			}
			return newRootPart;
		}
		#endregion

		#region Equals
		/// <summary>
		/// Indicates whether other object is equal to this object.
		/// </summary>
		/// <param name="other">An object which is to be compared with this object.</param>
		/// <returns>Returns true if other object is equal to this object.</returns>	
		// NOTE: The equality is determined only by object identity, not by database identity
		public bool Equals(AbstractDOGObject other)
		{
			// Equality is reference identity only, so two instances over the same row are not
			// equal.
			if (other == null)
			{
				return false;
			}
			return (other == this);
		}

		#endregion

		#region Casting
		/// <summary>
		/// Gets the <see cref="ImplAccessor"/> subclass instance associated with a <see cref="INuDataSource"/>.
		/// </summary>
		/// <typeparam name="T">The domain layer interface type of the corresponding impl object.</typeparam>
		/// <param name="dataSource">The instance of <see cref="INuDataSource"/>.</param>
		/// <returns>The instance of the <see cref="ImplAccessor"/> subclass</returns>
		protected ImplAccessor<T> GetImplAccessor<T>(INuDataSource dataSource) where T : class, IDomainObjectImpl, INuIdentifiable, IEquatable<T>
		{
			// Throws InvalidCastException if the registered accessor is not an ImplAccessor<T>. A
			// null accessor passes through as null, which CanCast<T> treats as false.
			return (ImplAccessor<T>)(m_Host.Admin.GetImplAccessor(dataSource, typeof(T)));
		}

		/// <summary>
		/// Gets an instance of this instance, cast to relevant impl type.
		/// </summary>
		/// <param name="type">The <see cref="IDomainObjectImpl"/> subclass to cast to.</param>
		/// <returns>The instance of the correct subclass of <see cref="IDomainObjectImpl"/>/<see cref="ArgumentException"/></returns>
		protected IDomainObjectImpl Cast(Type type)
		{
			if (null == type)
			{
				throw new ArgumentNullException("type");
			}

			// Retrieve accessor for implType - may be different to the static
			// type of this impl (considering DerivedImpls/BaseImpls, for example).
			AbstractImplAccessor accessor =
				m_Host.Admin.GetImplAccessor(this.DataSource, type) as AbstractImplAccessor;
			// An accessor of another kind, or none at all, throws here, whereas CanCast returns
			// false in the same case.
			if (null != accessor)
			{
				// Cast to implType.
				return accessor.CastImpl(this);
			}
			else
			{
				throw new ArgumentException(
					ResourceHelper.Exception_UnexpectedRootModelType(RootModelType.ToString(),
						type.ToString()), "implObject");
			}
		}

		/// <summary>
		/// Determines if this instance can be cast to specified <see cref="IDomainObjectImpl"/> type. 
		/// </summary>
		/// <param name="type">Specified type</param>
		/// <returns>Boolean value, true if can be cast, false if can not be cast.</returns>
		protected bool CanCast(Type type)
		{
			AbstractImplAccessor accessor =
				m_Host.Admin.GetImplAccessor(DataSource, type) as AbstractImplAccessor;

			return (accessor != null && accessor.CanCast(this));
		}

		/// <summary>
		/// Gets an instance of this instance, cast to a specified <see cref="IDomainObjectImpl"/> type.
		///	If this object cannot be cast to the specified <see cref="IDomainObjectImpl"/> type, an exception will occur.
		/// </summary>
		/// <typeparam name="T">The specified domain impl type to cast to.</typeparam>
		/// <returns>The stated domain object impl instance.</returns>
		protected T Cast<T, IT>()
			where T : class, IDomainObjectImpl, INuIdentifiable
				where IT : class, IDomainObjectImpl, INuIdentifiable, IEquatable<IT>
		{
			// Get the accessor associated with this impl's data source.		
			ImplAccessor<IT> accessor = GetImplAccessor<IT>(this.DataSource);
			// Goes through object because T and IT are not related at compile time, so a mismatch
			// throws InvalidCastException.
			return (T)(object)accessor.CastImpl(this);
		}

		/// <summary>
		/// Determines if this instance can be cast to a specified <see cref="IDomainObjectImpl"/> type. 
		/// </summary>
		/// <typeparam name="T">Specified type</typeparam>
		/// <returns>Boolean, true if can be cast, false if can not be cast.</returns>
		protected bool CanCast<T>() where T : class, IDomainObjectImpl, INuIdentifiable, IEquatable<T>
		{
			// Get the accessor associated with this impl's data source.
			ImplAccessor<T> accessor = GetImplAccessor<T>(this.DataSource);
			
			return (accessor != null && accessor.CanCast(this));
		}
		#endregion

		#region Delete
		/// <summary>
		/// Marks this object as pending deletion in Starfish's internal cache.
		/// 
		/// Any DataObject instances that are referred to as parts of this instance will be sent to
		/// the Starfish DOM for deletion.
		/// 
		/// Prior to deleting the DataObjects, the DataObject instances referenced by the out
		/// parameter "otherObjectsToDelete" are to be deleted by calls to <see cref="IImplAccessor.Delete(IDomainObjectImpl)"/>.
		/// </summary>
		/// <param name="otherObjectsToDelete">List of objects that are associated with this instance that needs to be deleted prior to this instance being deleted.</param>
		/// <returns>Returns true if the deletion of this instance in Starfish's cache was successful.</returns>
		protected virtual bool Delete(IDomainObjectCollection<AbstractDOGObject> otherObjectsToDelete)
		{
			// Both part lists are taken now, before anything is removed, because removals can
			// shrink the lists that derived classes build from their parts.
			return Delete(m_RootPart, otherObjectsToDelete, GetCascadeDeletedParts(), GetOtherDeletedParts());
		}

		/// <summary>
		/// Gets the parts of this instance that need deletion onlytogether with the root part.
		/// i.e. their desired delete state refers to the state of the root part they're connected to.
		/// Use this function for example if a foreign key is not manadatory when these parts are present.
		/// NOTE: The ordering of parts here does NOT matter. The root parts should not be present in the returned list.
		/// </summary>
		/// <returns>Returns the list of parts to be deleted along with the root part.</returns>
		protected virtual IList<IDictionaryObjectEx> GetCascadeDeletedParts()
		{
			return ms_EmptyParts;
		}

		/// <summary>
		/// Gets the other impl-level business objects of the same/other impl type(s) that are not referenced by the root-part
		/// (or another part for which <see cref="GetCascadeDeletedParts"/> returns entities), but need to be deleted when this
		/// impl-level instance is deleted. If the order of deletion is important, derived classes should take care to make this
		/// list in the right order. If the order is not critical, it can be made more efficient, based on the ordering of <see cref="GetCascadeDeletedParts"/>
		/// which is known to be effective for database updates.
		/// NOTE: The root parts should not be present in the returned list.
		/// </summary>
		/// <returns>Returns the list of parts to be deleted along with the root part.</returns>
		protected virtual IList<IDictionaryObjectEx> GetOtherDeletedParts()
		{
			return ms_EmptyParts;
		}


		/// <summary>
		/// Implementation of the <see cref="Delete"/> method that is used to add a callback
		/// to the passed entity. This is done so that any time it is deleted
		/// (which can happen in a cross domain scenario with the datapropagator or instore with the 
		/// StarfishCache or some other mediator) we will know it has been deleted and can uncache ourself.
		/// </summary>
		/// <param name="entity">The <see cref="DataObject"/> entity which is being deleted.</param>
		/// <param name="otherObjectsToDelete">The other objects related to this object which also need to be deleted.</param>
		/// <param name="cascadeDeletedEntities">The entities which are considered part of this object which will be cascade deleted.</param>
		/// <param name="otherDeletedEntities">The entities which are do not belong to this object, but need to be deleted when this object is deleted.</param>
		/// <returns><code>True</code> if the entity was successfully deleted, otherwise <code>False</code>.</returns>
		protected virtual bool Delete(DataObject entity,
			IDomainObjectCollection<AbstractDOGObject> otherObjectsToDelete,
			IList<IDictionaryObjectEx> cascadeDeletedEntities, IList<IDictionaryObjectEx> otherDeletedEntities)
		{
			// add our handler to the entity so we know when it has been removed
			AddDeleteCallback(entity, cascadeDeletedEntities);
			
			// its ok to delete those too
			foreach (IDomainObjectImpl doInterface in otherObjectsToDelete)
			{
				// call the accessor Delete method (for public use only) to
				// do the actual physical deletion
				( (AbstractImplAccessor)doInterface.Accessor).DeleteImpl(doInterface);
			}

			//the enable DeletionSorting option will mark any existing objects associated with the current
			//entity as deleted, thus allowing the cascading deletion of these objects to be handled.
			if (OdtDataAccessor.EnableDeletionSorting)
			{
				// Order of deletion: the callback is attached first, so a later DataStoreDeleted
				// on the root still reaches every cascade part. Other objects are then deleted
				// through their own accessors before this root. Cascade parts and other parts
				// leave the cache only when deletion sorting is on, and the root goes last.
				// otherObjectsToDelete must not be null.
				foreach (IDictionaryObjectEx dobj in cascadeDeletedEntities)
				{
					if (dobj != null)
					{
						// Cascade parts are removed before the other parts and before the root,
						// each list in its own order.
						m_CacheApi.RemoveObject(dobj as DataObject);
					}
				}
			}

			if (OdtDataAccessor.EnableDeletionSorting)
			{
				foreach (IDictionaryObjectEx dobj in otherDeletedEntities)
				{
					if (dobj != null)
					{
						m_CacheApi.RemoveObject(dobj as DataObject);
					}
				}
			}

			// call Uncache now that we are physically deleting from the Database
			OnUncache();

			// The result reflects only the removal of the root part; the removals of cascade and
			// other parts are not checked. OnUncache runs before this removal, so an override
			// still sees the root attached.
			return (m_CacheApi.RemoveObject(entity));
		}

		/// <summary>
		/// Creates the delete callback that will be called when 
		/// the data object is physically deleted.
		/// </summary>
		/// <param name="rootPart">The root part of the impl object which is to be deleted</param>
		/// <param name="cascadeDeletedParts">The list of objects contained in this class which are considered part of the same business object and will be cascade deleted.</param>
		protected void AddDeleteCallback(DataObject rootPart, IList<IDictionaryObjectEx> cascadeDeletedParts)
		{
			// A null root throws before any handler is created or stored.
			if (rootPart == null)
			{
				throw new ArgumentNullException("rootPart");
			}

			// Note: it is important that the passed list is a snapshot taken before any deletion
			// occurs, because in many cases it will be reduced by deletions
			List<DataObject> cascadeDeletedDataParts = new List<DataObject>(cascadeDeletedParts.Count);
			// Null entries and parts that are not DataObject are dropped. For example, a list of
			// three with one null gives a two-part snapshot.
			foreach (IDictionaryObjectEx obj in cascadeDeletedParts)
			{
				if (obj != null && (obj is DataObject))
				{
					cascadeDeletedDataParts.Add(obj as DataObject);
				}
			}

			// Only the latest handler is kept here, and only that one is moved by AttachRootPart.
			// Each call also subscribes one more handler to rootPart.
			m_StateChangeHandler =
				delegate(object sender, EventArgs e)
				{
					DataObject thisObj = (DataObject) sender;

					// Only the DataStoreDeleted flag triggers the cascade. DeletePending alone
					// does not.
					if ((thisObj.State & DataObjectStates.DataStoreDeleted) ==
					    DataObjectStates.DataStoreDeleted)
					{
						foreach (DataObject obj in cascadeDeletedDataParts)
						{
							// OR keeps the part's other state flags. A part that is already
							// DataStoreDeleted is set again with an unchanged state.
							obj.SetState(obj.State | DataObjectStates.DataStoreDeleted);
						}
					}
				};

			rootPart.StateChanged += m_StateChangeHandler;
		}

		/// <summary>
		/// Deletes all entities matching a delete query
		/// </summary>
		/// <param name="query">The query used to select entities to delete</param>
		/// <param name="pmVals">The constraint values for the delete query</param>
		/// <returns><code>True</code> if any objects have been deleted from the Database, otherwise <code>False</code></returns>
		protected bool DeleteEntities(IDeleteQuery query, IValueOperand[] pmVals)
		{
			if (query == null)
			{
				throw new ArgumentNullException("query");
			}

			return m_CacheApi.RemoveObjects(
				new StringDataModelType(query.EntityDefinition.Name), this.m_DataSource, query, pmVals);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the query factory shared by all instances.
		/// </summary>
		public static IStructuredQueryFactory StarfishQueryFactory
		{
			get
			{
				return ms_QueryFactory;
			}
		}

		/// <summary>
		/// Gets the data accessor of the data source.
		/// </summary>
		private IStructuredDataAccessor DataAccessor
		{
			get
			{
				return m_DataSource.DataAccessor;
			}
		}

		/// <summary>
		/// Gets the connection of the data accessor.
		/// </summary>
		private AbstractDataSourceConnection DataAccessorConnection
		{
			get
			{
				return DataAccessor.Connection;
			}
		}

		/// <summary>
		/// Gets or sets the version information of this instance.
		/// </summary>
		public string VersionInfo
		{
			get
			{
				return m_VersionInfo;
			}
			set
			{
				m_VersionInfo = value;
			}
		}

		/// <summary>
		/// Gets the accessor for this instance
		/// </summary>
		public AbstractImplAccessor Accessor
		{
			get
			{
				return m_ImplAccessor;
			}
		}

		IImplAccessor IDomainObjectImpl.Accessor
		{
			get { return m_ImplAccessor; }
		}

		/// <summary>
		/// Gets the data source for this instance
		/// </summary>
		public INuDataSource DataSource
		{
			get
			{
				return m_DataSource;
			}
		}

		/// <summary>
		/// Gets the <see cref="OdtDataSource"/> for this instance
		/// </summary>
		protected OdtDataSource OdtDataSource
		{
			get
			{
				return m_DataSource;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="DurableId"/> of this instance
		/// </summary>
		public DurableId DurableId
		{
			get
			{
				return m_Droid;
			}
		}

		/// <summary>
		/// A unique identifier string for this object, assuming 1-1 mapping from
		/// object to identifier. Totally unique across Domains
		///
		/// We can't return the real unique Id (a Guid or Droid working for Uncache method),
		/// because a lot of code depend on this for testing method. 
		/// This should be changed to the normal one, after all test code is ready.
		/// </summary>
		public object UniqueId
		{
			get
			{
				// Built once and then cached. The verbatim string inserts two backslashes, so type
				// Ns.Impl with id D gives "Ns.Impl\\D". If first read while DurableId is null, the
				// cached value ends in the two backslashes and keeps that form.
				return this.m_UniqueId ?? (m_UniqueId = this.GetType().FullName + @"\\" + DurableId?.ToString());
			}
		}

		/// <summary>
		/// A boolean to indicate if the object has enough data to be committed
		/// For example, if all mandatory attributes have been set.
		/// </summary>
		public bool IsCommittable
		{
			get
			{
				//we need to be part of a transaction to call this method
				INuTransaction current = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
				// Throws outside a transaction rather than returning false, so callers must be
				// inside one.
				if (current == null)
				{
					throw new InvalidOperationException(ResourceHelper.NotInsideATransaction);
				}

				return GetIsCommittable();
			}
		}
		
		/// <summary>
		/// Gets the missing mandatory properties.
		/// </summary>
		/// <value>A list of missing mandatory properties.</value>
		public IList<string> MissingMandatoryProperties
		{
			get
			{
				List<string> missingMandatoryProperties = new List<string>();
				GetMissingMandatoryProperties(missingMandatoryProperties);
				// A new list on each read, in the order parts and attributes are visited.
				return missingMandatoryProperties;
			}
		}

		/// <summary>
		/// A boolean to indicate if this object is in a good state(ie not deleted)
		/// </summary>
		public bool IsGood
		{
			get
			{
				// All four checks are needed. A root must be attached, and the data source must
				// still resolve its durable id to this very instance, so a reloaded row held
				// elsewhere makes this false. The row itself must be good and neither pending
				// deletion nor deleted in the store.
				return (m_RootPart != null &&
					DataSource.Resolve(m_RootPart.DurableId) == m_RootPart &&
					m_RootPart.IsGood &&
					(m_RootPart.State & (DataObjectStates.DeletePending | DataObjectStates.DataStoreDeleted)) == 0);
			}
		}

		/// <summary>
		/// Occurs when this instance is changed.
		/// </summary>
		public event EventHandler<ImplChangeEventArgs> Changed;

		/// <summary>
		/// Occurs when this instance is in the process of changing.
		/// </summary>
		public event EventHandler<ImplChangeEventArgs> Changing;
		#endregion
		#region Internal Sealed Methods

		/// <summary>
		/// Destroys the root object.
		/// All parts that will make up the root object will be destroyed.
		/// </summary>
		protected internal void DestroyRoot()
		{
			// Detaching first unsubscribes the value and state handlers from the old root, while
			// DurableId is kept.
			AttachRootPart(null);

			// Free the list of attached event handlers.
			this.Changed = null;
			this.Changing = null;
		}
		#endregion

		#region Data Accessors
		/// <summary>
		/// Reads the value in Int32 format from the provided <paramref name="dataObject"/> pointing to the specified
		/// <paramref name="col"/> column.
		/// </summary>
		/// <returns>
		/// Returns Int.MinValue if the <paramref name="col"/> does not exist in the given
		/// <paramref name="dataObject"/> or the value type is not convertible to Int32
		/// </returns>
		protected virtual int GetInt(IDictionaryObject dataObject, string col)
		{
			object value = this.GetColumn(dataObject, col);
			// Null and DBNull map to int.MinValue, the same sentinel that PutInt(int) turns back
			// into NULL. Other values go through Convert.ToInt32: 42L or "42" give 42, 2.5 gives 2
			// and 3.5 gives 4 because of rounding to even, and a value outside the Int32 range
			// throws OverflowException.
			return null == value
				|| value is DBNull
				? int.MinValue
				: value is int
					? (int)value
					: global::System.Convert.ToInt32(value);
		}

		/// <summary>
		/// Reads the given <paramref name="col"/> column of the specified <paramref name="dataObject"/> for a nullable value type.
		/// </summary>
		/// <typeparam name="T">The <see cref="ValueType"/> that the value is to be extracted from the <paramref name="col"/> column.</typeparam>
		/// <param name="dataObject">The data object to be used</param>
		/// <param name="col">The desired data column.</param>
		/// <returns>The <see cref="Nullable&lt;<see cref="ValueType"/>&gt;"/> instance holding the requested value.</returns>
		protected virtual Nullable<T> GetNullable<T>(IDictionaryObject dataObject, string col) where T : struct
		{
			object value = this.GetColumn(dataObject, col);
			// Null and DBNull both give an empty nullable.
			if (value is DBNull || null == value)
			{
				return null;
			}
			else if (typeof(T) == typeof(Int32))
			{
				// Int32 is converted, so a long or decimal column still reads as int?. The
				// converted value is boxed and unboxed into T, which is Int32 here.
				return new Nullable<T>((T)(IConvertible) global::System.Convert.ToInt32(value));
			}

			// For all other types, just cast to the type we need. Allows the call
			// to fail and the caller to catch the exception. Type is unknown to us
			// so we can't catch it.
			return new Nullable<T>((T) value);
		}

		/// <summary>
		/// Reads the value in <see cref="Single"/> format from the provided <paramref name="dataObject"/>
		/// pointing to the specified <paramref name="col"/> column.
		/// </summary>
		/// <returns>
		/// Returns <see cref="Single.NaN"/> if the <paramref name="col"/> does not exist in the given
		/// <paramref name="dataObject"/> or the value type is not convertible to Single
		/// </returns>
		protected virtual float GetFloat(IDictionaryObject dataObject, string col)
		{
			float returnValue;

			// TryGetColumn does not convert. If the cache does not hand back a float this throws
			// instead of returning NaN, and NaN is returned only for null, DBNull or a null row.
			// The other typed getters follow the same rule.
			if (TryGetColumn(dataObject, col, out returnValue))
			{
				return returnValue;
			}

			return float.NaN;
		}

		/// <summary>
		/// Reads the value in <see cref="Double"/> format from the provided <paramref name="dataObject"/>
		/// pointing to the specified <paramref name="col"/> column.
		/// </summary>
		/// <returns>
		/// Returns <see cref="Double.NaN"/> if the <paramref name="col"/> does not exist in the given
		/// <paramref name="dataObject"/> or the value type is not convertible to Double
		/// </returns>
		protected virtual double GetDouble(IDictionaryObject dataObject, string col)
		{
			double returnValue;

			if (TryGetColumn(dataObject, col, out returnValue))
			{
				return returnValue;
			}

			return double.NaN;
		}

		/// <summary>
		/// Reads the value in <see cref="String"/> format from the provided <paramref name="dataObject"/>
		/// pointing to the specified <paramref name="col"/> column. 
		/// </summary>
		/// <returns>Returns null configured if the <paramref name="col"/> does not exist 
		/// in the given <paramref name="dataObject"/> or the value is of type <see cref="DBNull"/>
		/// </returns>
		protected virtual string GetString(IDictionaryObject dataObject, string col)
		{
			string returnValue;

			if (TryGetColumn(dataObject, col, out returnValue))
			{
				return returnValue;
			}

			return null;
		}

		/// <summary>
		/// Reads he value in <see cref="Byte"/> Array format from the provided <paramref name="dataObject"/>
		/// pointing to the specified <paramref name="col"/> column.
		/// </summary>
		/// <returns>
		/// Returns an empty Byte array if the <paramref name="col"/> does not exist in the
		/// given <paramref name="dataObject"/> or the value type is not convertible to Byte Array.
		/// </returns>
		protected virtual byte[] GetBlob(IDictionaryObject dataObject, string col)
		{
			byte[] returnValue;

			if (TryGetColumn(dataObject, col, out returnValue))
			{
				return returnValue;
			}

			// A new empty array is returned each call rather than the shared m_DefaultBlob, so
			// callers may keep it.
			return new byte[0];
		}

		/// <summary>
		/// Reads the value in <see cref="Stream"/> format from the provided <paramref name="dataObject"/>
		/// pointing to the specified <paramref name="col"/> column. 
		/// </summary>
		/// <returns>
		/// Returns null if the <paramref name="col"/> does not exist in the given
		/// <paramref name="dataObject"/> or the value is of type <see cref="DBNull"/>
		/// </returns>
		protected virtual Stream GetStream(IDictionaryObject dataObject, string col)
		{
			Stream returnValue;

			if (TryGetColumn(dataObject, col, out returnValue))
			{
				return returnValue;
			}

			return null;
		}

		/// <summary>
		/// Reads the value in <see cref="DateTime"/> format from the provided
		/// <paramref name="dataObject"/> pointing to the specified <paramref name="col"/>
		/// column. 
		/// </summary>
		/// <returns>
		/// Returns DateTime.MinValue if the <paramref name="col"/> does not exist in
		/// the given <paramref name="dataObject"/> or the value type is not
		/// convertible to DateTime
		/// </returns>
		protected virtual DateTime GetDate(IDictionaryObject dataObject, string col)
		{
			DateTime returnValue;

			if (TryGetColumn(dataObject, col, out returnValue))
			{
				return returnValue;
			}

			return DateTime.MinValue;
		}

		/// <summary>
		/// Gets the given column from the specified <paramref name="dataObject"/>.
		/// This method returns the column object as is as it is stored in the DataObject. 
		/// Unlike other type safe GetXXX methods this method does not impose any type restriction on the return value.
		/// </summary>
		/// <param name="dataObject">The DataObject from which to read the value from.</param>
		/// <param name="col">The column name whose value is to be returned.</param>
		/// <returns>Returns null if dataObject is null. Returns the column value if the return value can be cast to <see cref="Object"/> type.  </returns>
		protected virtual object GetColumn(IDictionaryObject dataObject, string col)
		{
			// A null row reads as null, so each typed getter returns its unset value for a missing
			// part: int.MinValue, NaN, null, an empty array or DateTime.MinValue.
			if (dataObject == null)
			{
				return null;
			}

			// An empty or null column name throws instead of reading as null.
			if (string.IsNullOrEmpty(col))
			{
				// previous implementation returned a possibly null value
				// but how are callers to distinguish ill-defined column names
				// from frequently null values?
				throw new DomainObjectImplException("Exception_NullColumnName");
			}

			try
			{
				return m_CacheApi.Get(dataObject, col);
			}
			catch (Exception ex)
			{
				// Any cache failure is wrapped so callers handle one exception type, with the
				// original failure as the inner exception.
				throw new DomainObjectImplException("Exception_DataAccessException", ex);
			}
		}

		/// <summary>
		/// Gets the given column from the specified <paramref name="dataObject"/>.
		/// This method returns the column object as is as it is stored in the DataObject. 
		/// Unlike other type safe GetXXX methods this method does not impose any type restriction on the return value.
		/// </summary>
		/// <param name="dataObject">The <see cref="IDictionaryObject"/> from which to read the value from.</param>
		/// <param name="col">The column name whose value is to be returned.</param>
		/// <param name="columnType">The type the column value is expected to have.</param>
		/// <returns>Returns null if dataObject is null. Returns the column value if the return value can be cast to <see cref="Object"/> type.</returns>
		protected virtual object GetColumn(IDictionaryObject dataObject, string col, Type columnType)
		{
			if (dataObject == null)
			{
				return null;
			}

			if (string.IsNullOrEmpty(col))
			{
				// previous implementation returned a possibly null value
				// but how are callers to distinguish ill-defined column names
				// from frequently null values?
				throw new DomainObjectImplException("Exception_NullColumnName");
			}

			try
			{
				return m_CacheApi.Get(dataObject, col, columnType);
			}
			catch (Exception ex)
			{
				throw new DomainObjectImplException("Exception_DataAccessException", ex);
			}
		}

		/// <summary>
		/// Gets the given column from the specified <paramref name="dataObject"/> if the column type matches.
		/// </summary>
		/// <typeparam name="ColType">The specified type for the column type to be retrieved.</typeparam>
		/// <param name="dataObject">The data object from which we need to get the value from. </param>
		/// <param name="col">The column to be read.</param>
		/// <param name="value">Out parameter that will hold the value read off the column. </param>
		/// <returns>True if the attribute value wasn't null, false otherwise. </returns>
		protected virtual bool TryGetColumn<ColType>(IDictionaryObject dataObject, string col, out ColType value)
		{
			object rawValue = this.GetColumn(dataObject, col, typeof(ColType));

			// Null and DBNull both mean unset, and value becomes default(ColType).
			if (rawValue != null && rawValue != DBNull.Value)
			{
				if (rawValue is ColType)
				{
					value = (ColType)rawValue;
					return true;
				}
				else
				{
					// A value of another type throws instead of being converted.
					throw new DomainObjectImplException(ResourceHelper.Exception_WrongType(col, typeof(ColType).Name, rawValue.GetType().Name));
				}
			}
			else
			{
				value = default(ColType);
				return false;
			}
		}
		#endregion

		#region Data Setters
		/// <summary>
		/// Sets the data object with the Int32 value indicated by the <paramref name="inputValue"/>
		/// parameter and assumes false for Mandatory Check.
		/// </summary>
		protected virtual void PutInt(IDictionaryObjectEx dataObject, string col,
			int inputValue, bool isMandatory)
		{
			// int.MinValue means unset, so it is stored as NULL or throws when mandatory. The
			// value int.MinValue itself therefore cannot be stored, which matches GetInt.
			PutInt(dataObject, col, inputValue == int.MinValue ? (int?)null : inputValue,
				isMandatory);
		}

		/// <summary>
		/// Sets the data object with the Int32 value indicated by the <paramref name="inputValue"/>
		/// parameter and assumes false for Mandatory Check.
		/// </summary>
		protected virtual void PutInt(IDictionaryObjectEx dataObject, string col,
			int? inputValue, bool isMandatory)
		{
			if (dataObject != null)
			{
				// A null value throws InvalidOperationException when mandatory; otherwise DBNull
				// is written.
				if (Object.Equals(inputValue, null))
				{
					//check to see that the attribute is mandatory
					if (isMandatory)
					{
						throw new InvalidOperationException(
							ResourceHelper.Exception_MandatoryAttribute(
								dataObject.Type.ToString(), col));
					}
					else
					{
						PutColumn(dataObject, col, DBNull.Value);
					}
				}
				else
				{
					PutColumn(dataObject, col, inputValue);
				}
			}
		}

		/// <summary>
		/// Sets the data object with the Single value indicated by the <paramref name="inputValue"/>
		/// parameter and assumes false for Mandatory Check.
		/// </summary>
		protected virtual void PutFloat(IDictionaryObjectEx dataObject, string col,
			float inputValue, bool isMandatory)
		{
			// NaN means unset, which matches GetFloat.
			PutFloat(dataObject, col, float.IsNaN(inputValue) ? (float?)null : inputValue,
				isMandatory);
		}

		/// <summary>
		/// Sets the data object with the Single value indicated by the <paramref name="inputValue"/>
		/// and <paramref name="isMandatory"/> parameter values.
		/// </summary>
		protected virtual void PutFloat(IDictionaryObjectEx dataObject, string col,
			float? inputValue, bool isMandatory)
		{
			if (dataObject != null)
			{
				// Null and NaN both count as unset, including a NaN passed directly to this
				// overload.
				if (Object.Equals(inputValue, null) || !inputValue.HasValue || float.IsNaN(inputValue.Value))
				{
					//check to see that the attribute is mandatory
					if (isMandatory)
					{
						throw new InvalidOperationException(
							ResourceHelper.Exception_MandatoryAttribute(
								dataObject.Type.ToString(), col));
					}
					else
					{
						PutColumn(dataObject, col, DBNull.Value);
					}
				}
				else
				{
					PutColumn(dataObject, col, inputValue);
				}
			}
		}

		/// <summary>
		/// Sets the data object with the String value indicated by the <paramref name="inputValue"/>
		/// parameter. If the value is null it is set to NULL.
		/// </summary>
		protected virtual void PutString(IDictionaryObjectEx dataObject, string col,
			string inputValue, bool isMandatory, int maxLen)
		{
			if (dataObject != null)
			{
				string value = inputValue;
				// Truncates only when maxLen is positive; zero or less means no limit. "ABCDEF"
				// with maxLen 4 stores "ABCD". An empty string is not null, so it is stored as
				// given even for a mandatory attribute.
				if (value != null && value.Length > maxLen && maxLen > 0)
				{
					value = value.Substring(0, maxLen);
				}
				if (value == null)
				{
					if (isMandatory)
					{
						throw new InvalidOperationException(
							ResourceHelper.Exception_MandatoryAttribute(dataObject.Type.ToString(), col));
					}
					else
					{
						PutColumn(dataObject, col, DBNull.Value);
					}
				}
				else
				{
					PutColumn(dataObject, col, value);
				}
			}
		}

		/// <summary>
		/// Sets the data object with the Blob value indicated by the <paramref name="inputValue"/>
		/// parameter.
		/// </summary>
		protected virtual void PutBlob(IDictionaryObjectEx dataObject, string col,
			byte[] inputValue, bool isMandatory)
		{
			if (dataObject != null)
			{
				// Only null is replaced. A mandatory null becomes the shared zero-length array,
				// while a non-mandatory null is passed on as null rather than DBNull. An empty
				// array is stored as given.
				byte[] defValue = (inputValue == null && isMandatory ? m_DefaultBlob : inputValue);
				PutColumn(dataObject, col, defValue);
			}
		}

		/// <summary>
		/// Sets the data object with the DateTime value indicated by the
		/// <paramref name="inputValue"/> and <paramref name="isMandatory"/> parameter values.
		/// </summary>
		protected virtual void PutDate(IDictionaryObjectEx dataObject, string col,
			DateTime inputValue, bool isMandatory)
		{
			// DateTime.MinValue is the unset value that GetDate returns, so it is stored as NULL
			// or throws when mandatory.
			PutDate(dataObject, col,
				// If value is not set, set it to DBNull
				(inputValue == DateTime.MinValue ? (DateTime?)null : inputValue),
				isMandatory);
		}

		/// <summary>
		/// Sets the data object with the Nullable&lt;DateTime&gt; value indicated by the
		/// <paramref name="inputValue"/> and <paramref name="isMandatory"/> parameter values.
		/// </summary>
		protected virtual void PutDate(IDictionaryObjectEx dataObject, string col,
			DateTime? inputValue, bool isMandatory)
		{
			if (dataObject != null)
			{
				if (!inputValue.HasValue)
				{
					//check to see that the attribute is mandatory
					if (isMandatory)
					{
						throw new InvalidOperationException(
							ResourceHelper.Exception_MandatoryAttribute(
								dataObject.Type.ToString(), col));
					}
					else
					{
						PutColumn(dataObject, col, DBNull.Value);
					}
				}
				else
				{
					PutColumn(dataObject, col, inputValue);
				}
			}
		}

		/// <summary>
		/// Sets the data object with the Double value indicated by the <paramref name="inputValue"/>
		/// parameter and assumes false for Mandatory Check.
		/// </summary>
		protected virtual void PutDouble(IDictionaryObjectEx dataObject, string col,
			double inputValue, bool isMandatory)
		{
			// NaN means unset, which matches GetDouble.
			PutDouble(dataObject, col, double.IsNaN(inputValue) ? (double?)null : inputValue,
				isMandatory);
		}

		/// <summary>
		/// Sets the data object with the Double value indicated by the <paramref name="inputValue"/>
		/// and <paramref name="isMandatory"/> parameter values.
		/// </summary>
		protected virtual void PutDouble(IDictionaryObjectEx dataObject, string col,
			double? inputValue, bool isMandatory)
		{
			if (dataObject != null)
			{
				if (Object.Equals(inputValue, null) || !inputValue.HasValue || double.IsNaN(inputValue.Value))
				{
					//check to see that the attribute is mandatory
					if (isMandatory)
					{
						throw new InvalidOperationException(
							ResourceHelper.Exception_MandatoryAttribute(
								dataObject.Type.ToString(), col));
					}
					else
					{
						PutColumn(dataObject, col, DBNull.Value);
					}
				}
				else
				{
					PutColumn(dataObject, col, inputValue);
				}
			}
		}

		/// <summary>
		/// Sets the value of the <paramref name="col"/> column of the 
		/// <paramref name="dataObject"/> with the value indicated by the
		/// <paramref name="inputValue"/> parameter.
		/// </summary>
		protected virtual void PutColumn(IDictionaryObjectEx dataObject, string col,
			object inputValue)
		{
			if (dataObject != null)
			{
				// A write to a part that is not good is skipped without an exception, and a null
				// part is ignored as well.
				if (dataObject.IsGood)
				{
					try
					{
						m_CacheApi.Set(dataObject, col, inputValue);
					}
					catch (Exception ex)
					{
						// The message names the column and the source of the part's durable id,
						// and the cache error is the inner exception.
						throw new DomainObjectImplException(
							ResourceHelper.Exception_FailedToSetColumn(col, dataObject.DurableId.Source),
							ex);
					}
				}
			}
		}

		#endregion

		#region IDomainObjectImpl Members

		/// <summary>
		/// Determines whether the source entity can be deleted.
		/// </summary>
		/// <param name="objectsToDelete">The objects to delete.</param>
		/// <returns><code>true</code> if the source entity can be deleted.</returns>
		protected virtual bool CanDeleteSource(IDomainObjectCollection<AbstractDOGObject> objectsToDelete)
		{
			// Deletion is allowed by default; derived types override this to refuse it.
			return true;
		}

		#endregion

		#region Private functionality

		/// <summary>The root part as it stands; every constructed implementation has one.</summary>
		public DataObject GetRootPart()
		{
			return GetRootPart(EntityCreateOption.Never);
		}

		/// <summary>
		/// Gets the root object which is the main data object around which
		/// all other access is built.
		/// Different implementation can set the <paramref name="createOption"/>
		/// to change the root part-creation behaviour.
		/// </summary>
		/// <param name="createOption">The create option to choose creating root part always.</param>
		/// <returns>Returns an <see cref="DataObject"/></returns>
		public DataObject GetRootPart(EntityCreateOption createOption)
		{
			DataObject oldRootPart = m_RootPart;
			DataObject rootPart = oldRootPart;

			// Without a cache API the current part is returned unchanged, whatever the option.
			if (m_CacheApi != null)
			{
				// Always creates and attaches a new row on every call, replacing the current root.
				// IfMissing creates one only when none is attached.
				if (createOption == EntityCreateOption.Always ||
					(createOption == EntityCreateOption.IfMissing && rootPart == null))
				{
					rootPart = AttachRootPart((DataObject) m_CacheApi.CreateObject(
						RootModelType, DataSource, InitNameValuePairs));
				}
				else if (rootPart != null && rootPart.State.HasFlag(DataObjectStates.Expired))
				{
					// Other options keep the current part unless it has expired. An expired root
					// is looked up again by its durable id and attached again, which moves all
					// handlers.
					rootPart = AttachRootPart((DataObject) m_CacheApi.FindObject(RootModelType, this.m_Droid));
				}
			}
			return rootPart;
		}

		/// <summary>
		/// Gets all parts of this business object.
		/// NOTE: This call is only representative of a typical Impl object containing only part of data
		/// It would need to be overriden if all parts howsoever it would be stored need to be abstracted.
		/// </summary>
		/// <param name="fromCacheOnly">Indicates whether to take the parts from the cache only.</param>
		/// <returns>List of <see cref="IDictionaryObjectEx"/>, represented as a multimap (key is type of data model type [blank if root part], value is collection of parts).</returns>
		public virtual IMultimap<string, IDictionaryObjectEx> GetParts(bool fromCacheOnly)
		{
			// 11 is only a capacity hint.
			Multimap<string, IDictionaryObjectEx> partMappings = new Multimap<string, IDictionaryObjectEx>(11 /* arbitrary */);
			this.GetParts(fromCacheOnly, partMappings);
			return partMappings;
		}

		/// <summary>
		/// Gets the parts of the business object used for actualizing and returns it as a multimap.
		/// </summary>
		/// <param name="fromCacheOnly">Indicates whether to take the parts from the cache only.</param>
		/// <returns>The parts, keyed by part name.</returns>
		public virtual IMultimap<string, IDictionaryObjectEx> GetPartsForActualize(bool fromCacheOnly)
		{
			Multimap<string, IDictionaryObjectEx> partMappings = new Multimap<string, IDictionaryObjectEx>(11 /* arbitrary */);
			this.GetPartsForActualize(fromCacheOnly, partMappings);
			return partMappings;
		}

		/// <summary>
		///Gets all parts of the business object. Loading them when necessary.
		/// </summary>
		/// <param name="fromCacheOnly">Indicates whether to update the data from the cache-only
		/// or from the persistent store too.</param>
		protected virtual void GetPartsForActualize(bool fromCacheOnly, IMultimap<string, IDictionaryObjectEx> partMappings)
		{
			partMappings.Add(string.Empty, m_RootPart);
		}

		/// <summary>
		///	Gets all parts of the business object. Loading them when necessary.
		/// </summary>
		/// <param name="fromCacheOnly">Indicates whether to update the data from the cache-only
		/// or from the persistent store too.</param>
		protected virtual void GetParts(bool fromCacheOnly, IMultimap<string, IDictionaryObjectEx> partMappings)
		{
			// The base class reports only the root part, under the empty key, and ignores
			// fromCacheOnly. Types with more parts override this.
			partMappings.Add(string.Empty, m_RootPart);
		}

		/// <summary>
		/// Returns the given part as a <see cref="DataObject"/> if it is one and is in a good state; otherwise null.
		/// </summary>
		/// <param name="dictionaryObj">The part to filter.</param>
		/// <returns>The part as a good <see cref="DataObject"/>, or null.</returns>
		protected static DataObject FilterDataObject(IDictionaryObjectEx dictionaryObj)
		{
			DataObject dataObject = dictionaryObj as DataObject;
			// Parts that are not DataObject and parts that are not good both give null.
			return null != dataObject && dataObject.IsGood ? dataObject : null;
		}

		#endregion

		/// <summary>
		/// Gets the initialization name-value pairs.
		/// </summary>
		/// <value>The initialization name-value pairs.</value>
		protected virtual object[] InitNameValuePairs
		{
			get
			{
				return m_InitNameValuePairs;
			}
		}

		/// <summary>
		/// Dumps the values onto the next array.
		/// </summary>
		/// <param name="basePairs">The base pairs.</param>
		/// <param name="additionalPairs">The additional pairs.</param>
		/// <returns>The combined pairs.</returns>
		protected object[] CombineInitNameValuePairs(object[] basePairs, params object[] additionalPairs)
		{
			// When basePairs is null the additional array itself is returned, not a copy.
			if (basePairs == null)
			{
				return additionalPairs;
			}

			// Example: ["Name", "A"] and ["Type", 3] give ["Name", "A", "Type", 3]. Both halves
			// must keep strict name and value alternation.
			object[] newPairs = new object[basePairs.Length + additionalPairs.Length];
			basePairs.CopyTo(newPairs, 0);
			additionalPairs.CopyTo(newPairs, basePairs.Length);

			return newPairs;
		}

		#region String <-> Enum conversion

		/// <summary>
		/// Converts a Name in String to an Enum
		/// </summary>
		/// <typeparam name="T">The enum type.</typeparam>
		/// <param name="nameValue">The name of the enum value.</param>
		/// <returns>The parsed enum value.</returns>
		public virtual T Convert<T>(string nameValue)
		{
			// Enum.Parse is case-sensitive here, so an unknown name or one in another case throws
			// ArgumentException. A numeric string such as "2" parses to 2 even if no member has
			// that value.
			if (typeof (Enum).IsAssignableFrom(typeof (T)))
				return (T) Enum.Parse(typeof (T), nameValue);

			throw new DomainObjectImplException(ResourceHelper.Exception_NotEnum(typeof (T).Name));
		}

		/// <summary>
		/// Converts an Enum to a string
		/// </summary>
		/// <typeparam name="T">The enum type.</typeparam>
		/// <param name="enumValue">The enum value.</param>
		/// <returns>The name of the enum value.</returns>
		public virtual string Convert<T>(T enumValue)
		{
			// Yields the member name, or the number when no member matches.
			if (typeof (Enum).IsAssignableFrom(typeof (T)))
				return enumValue.ToString();

			throw new DomainObjectImplException(ResourceHelper.Exception_NotEnum(typeof (T).Name));
		}

		#endregion


		#region IsCommittable

		/// <summary>
		/// Gets a value indicating whether the entity has enough data to be committed.
		/// </summary>
		/// <returns><code>True</code> if the entity can be committed, otherwise <code>False</code>.</returns>
		protected virtual bool GetIsCommittable()
		{
			//by default, we assume all the data validation to be done on the server
			return GetIsCommittable(CommitValidationOptions.All);
		}

		/// <summary>
		/// Gets a value indicating whether the entity has enough data to be committed
		/// </summary>
		/// <param name="options">Indicates which checks are to be performed for the check for deciding if the object can be committed.</param>
		/// <returns><code>True</code> if the entity can be committed, otherwise <code>False</code>.</returns>
		public virtual bool GetIsCommittable(CommitValidationOptions options)
		{
			// Only ValidatePersistentData triggers any check; with other flags this returns true.
			if ((options & CommitValidationOptions.ValidatePersistentData) != 0)
			{
				// Parts come from the cache only, and nothing is loaded.
				IMultimap<string, IDictionaryObjectEx> partMappings = this.GetParts(fromCacheOnly: true);

				foreach (KeyValuePair<string, IEnumerable<IDictionaryObjectEx>> kvpMapping in partMappings)
				{
					foreach (var dictObject in kvpMapping.Value)
					{
						DataObject dataObject = dictObject as DataObject; // different interpretation than OdtDataObject
						// Only new parts are checked; rows that are already stored are not.
						if (dataObject != null && dataObject.IsNew)
						{
							IList<string> missingMandatoryAttrs = dataObject.GetMissingMandatoryAttributes();
							if (missingMandatoryAttrs.Count > 0)
							{
								// Stops at the first part with a missing attribute.
								return false;
							}
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Gets a list of missing mandatory properties from the first part object under each part name of this business object instance.
		/// </summary>
		protected virtual void GetMissingMandatoryProperties(IList<string> missingMandatoryProperties)
		{
			IMultimap<string, IDictionaryObjectEx> partMappings = this.GetParts(fromCacheOnly: true);

			// we need to be part of a transaction to call this method
			INuTransaction current = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
			// Throws outside a transaction, after the parts have been collected.
			if (current == null)
			{
				throw new InvalidOperationException(ResourceHelper.NotInsideATransaction);
			}
			foreach (KeyValuePair<string, IEnumerable<IDictionaryObjectEx>> kvpPair in partMappings)
			{
				string partName = kvpPair.Key;
				// Only the first part under each name is checked, so further parts under the same
				// name add nothing.
				IDictionaryObjectEx dictionaryObj = kvpPair.Value.FirstOrDefault();
				DataObject dataObject = dictionaryObj as DataObject; // different interpretation than OdtDataObject
				if (dataObject != null)
				{
					IList<string> missingMandatoryAttrs = dataObject.GetMissingMandatoryAttributes();
					if (missingMandatoryAttrs.Count > 0)
					{
						foreach (string missingAttr in missingMandatoryAttrs)
						{
							// Attributes with no mapped property add nothing, so the list can be
							// empty even when a part is incomplete.
							IList<string> missingProperties = this.GetPropertyNamesForPartField(partName, missingAttr);
							foreach (string missingProperty in missingProperties)
							{
								// Each property appears once, even when several parts or
								// attributes point to it.
								if (!missingMandatoryProperties.Contains(missingProperty))
								{
									missingMandatoryProperties.Add(missingProperty);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		///	Do not call this. For internal use by concrete dog infrastructure only.
		/// </summary>
		/// <param name="partName">The name.</param>
		/// <param name="part">The part.</param>
		/// <returns>Returns a value indicating whether part is stored as a part in the impl, or if it is considered extra and discarded.</returns>
		internal bool SetInternalPartByName(string partName, IDictionaryObjectEx part)
		{
			// Internal gateway so infrastructure code can reach the protected abstract setter.
			return this.SetPartByName(partName, part);
		}

		/// <summary>
		/// Sets the part by name.
		/// DOGs implement this by storing and appropriately assigning the incoming <paramref name="part"/> to
		/// the <paramref name="partName"/>, if appropriate. If the <paramref name="partName"/>, or part of the type specified
		/// is not appropriate to this instance, implementation returns false, and optionally logs the stray data in the implementation.
		/// Do not call this. For internal use by infrastructure library only.
		/// </summary>
		/// <param name="partName">Name of the part.</param>
		/// <param name="part">The part.</param>
		/// <returns>Returns a value indicating whether part is stored as a part in the impl, or if it is considered extra and discarded.</returns>
		protected abstract bool SetPartByName(string partName, IDictionaryObjectEx part);

		/// <summary>
		/// Return a multimap of part names to the field names (e.g. basic_d).
		/// <para />
		/// Different implementations use different keys for part names. <see cref="OdtDataAccessor"/>, for example, uses the Entity's Qualified Table name for part names.
		/// The result of this method, and implementations should have similar behavior to <see cref="GetPartToAttributePropertyPairsMap"/> as the returned value of
		/// this should contain everything <see cref="GetPartToAttributePropertyPairsMap"/>'s return value.
		/// </summary>
		/// <returns>A multimap of part names to the field names in lower case.</returns>
		/// <remarks>
		/// This is only used in validating mandatory fields for data integrity.
		/// This is a special method to call whenever a mandatory field is not filled.
		/// This will indicate all of the property candidates that will fill that mandatory field.
		/// Therefore, generated code should also provide a multimap with the part names as keys as well, and apply this to those.
		/// Please also note that just because there is a mandatory field on any property, that doesn't mean this *should* return it's own part name. This may also 
		/// return another part name because it's business logic indicates that property should do it. This is important for some, but not all business logic generated code remains
		/// the same still. For example, in some cases, a mandatory field indicates an issue with one part, but the property that is setting this could be on another.
		/// <example>For being able to commit type property, whose code is set to 8P, there are required fields: jobtypeinterp_perf and engtime_perf. In this method, it is determined that setting type property to 8P implies that property also needs a part that sets jobtypeinterp_perf and engtime_perf, and this value pair returns those attributes that are used by multiple parts.</example>
		/// </remarks>
		protected abstract IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap();

		/// <summary>
		/// Gets information about mappings from each part's field name (the separation by underscore) to each
		/// simulation property names. The value side of the dictionary is the collection of all simulation property names
		/// that have to set the value stored on the part.
		/// </summary>
		/// <param name="partName">the table name of the element as the key for the dictionary</param>
		/// <returns>The dictionary of all part fields mapped to all simulation properties that share that part field value.</returns>
		protected IDictionary<string, IList<string>> GetAttributePropertyPairs(string partName)
		{
			IDictionary<string, IDictionary<string, IList<string>>> partsToFields =
				this.GetPartToAttributePropertyPairsMap();

			IDictionary<string, IList<string>> attrToProps;
			// The empty entry is written into the map that the override returns, so that map must
			// be writable. If the override returns the same instance each time, later lookups find
			// the entry.
			if (!partsToFields.TryGetValue(partName, out attrToProps))
			{
				// Avoid repeated null-checks later on.
				attrToProps =
					new Dictionary<string, IList<string>>();

				partsToFields[partName] = attrToProps;
			}

			return attrToProps;
		}

		/// <summary>
		/// Having the details of the <paramref name="partName"/> and <paramref name="partFieldName"/>, this method finds the list
		/// of all simulation properties to be set in order to get the mandatory field in the given part,
		/// <paramref name="partName"/> is the unambiguous part name (like: FactValue-GeohistoryV2_fv) or database table name (FactValue)
		/// </summary>
		/// <param name="partName">Unambiguous part name or table name.</param>
		/// <param name="partFieldName">complete field name including the data block name like: act_store</param>
		/// <returns>All simulation properties that can set that part field value.</returns>
		protected IList<string> GetPropertyNamesForPartField(string partName, string partFieldName)
		{
			IDictionary<string, IDictionary<string, IList<string>>> partsToFields =
				this.GetPartToAttributePropertyPairsMap();

			IDictionary<string, IList<string>> attrToProps;
			// This lookup never writes to the map. An unknown part or field gives a new empty
			// array.
			if (partsToFields.TryGetValue(partName, out attrToProps))
			{
				IList<string> candidateProps;
				if (!attrToProps.TryGetValue(partFieldName, out candidateProps))
				{
					candidateProps = new string[0];
				}

				// This may be the list held in the map itself, so callers must not change it.
				return candidateProps;
			}

			return new string[0];
		}
		#endregion

		#region Event Handling
		/// <summary>
		/// Encapsulates the data events; used to redirect data change events to changed events.
		/// </summary>
		protected class PartChangeEventArgs : EventArgs
		{
			/// <summary>
			/// The part name is empty for the root part.
			/// </summary>
			private string m_PartName;
			private DictionaryObjectEventArgs m_DataChangeArguments;

			/// <summary>
			/// Gets the the name of the element.
			/// </summary>
			public string PartName
			{
				get
				{
					return m_PartName;
				}
			}

			/// <summary>
			/// Gets the data change args.
			/// </summary>
			/// <value>The data change arguments.</value>
			public DictionaryObjectEventArgs DataChangeArguments
			{
				get
				{
					return m_DataChangeArguments;
				}
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="PartChangeEventArgs"/> class.
			/// </summary>
			/// <param name="partName">The name of the element.</param>
			/// <param name="dataArgs">The data change arguments.</param>
			public PartChangeEventArgs(string partName, DictionaryObjectEventArgs dataArgs)
			{
				m_PartName = partName;
				m_DataChangeArguments = dataArgs;
			}
		}

		/// <summary>
		/// Handles data change events for any one of the root or element data objects referred to by this object
		/// In response it will raise a corresponding property change event.
		/// </summary>
		/// <param name="caller">The caller of this method.</param>
		/// <param name="e">The <see cref="PartChangeEventArgs"/> parameters for the data event.</param>
		protected void DataPart_ValueChanged(object caller, PartChangeEventArgs e)
		{
			DictionaryObjectEventArgs dataEventArgs = e.DataChangeArguments;
			IList<string> dependentProperties;
			DomainObjectImplEventArgs dataEvent = null;

			// The transaction may be null here and is passed on as it is.
			INuTransaction transaction =
				NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);

			// A null field means the whole row changed rather than one column. Listeners get an
			// event with no property names, and this instance runs OnUncache.
			if (dataEventArgs.Field == null)
			{
				dataEvent =
					new DomainObjectImplEventArgs(this, new string[0] ,
						null, dataEventArgs.Reason, transaction);
				this.OnUncache();
			}
			else
			{
				// A column is reported under every property that maps to it.
				dependentProperties = this.GetPropertyNamesForPartField(e.PartName, dataEventArgs.Field);
				if (0 != dependentProperties.Count)
				{
					dataEvent =
						new DomainObjectImplEventArgs(this, dependentProperties,
							dataEventArgs.OriginalValue, dataEventArgs.Reason, transaction);
				}
				else
				{
					// An unmapped column is reported under its raw name so that the change still
					// reaches listeners.
					dataEvent =
						new DomainObjectImplEventArgs(this, new string[] { dataEventArgs.Field },
							dataEventArgs.OriginalValue, dataEventArgs.Reason, transaction);
				}
			}

			if (null != dataEvent)
			{
				// Fire the changed event only when a field is known
				if (this.Changed != null && dataEventArgs.Field != null)
				{
					Changed(this, dataEvent);
				}

				if (this.Changing != null)
				{
					Changing(this, dataEvent);
				}
			}

		}

		/// <summary>
		/// Handles data change events for any one of the root part referred to by this object
		/// In response it will raise a corresponding property change event.
		/// </summary>
		/// <param name="caller">The caller of this method.</param>
		/// <param name="e">The <see cref="DictionaryObjectEventArgs"/> parameters for the data event.</param>
		protected void RootPart_ValueChanged(object caller, DictionaryObjectEventArgs e)
		{
			// Root part changes use the empty part name, the same key GetParts uses for the root.
			this.DataPart_ValueChanged(caller,
				new PartChangeEventArgs(string.Empty, e));
		}

		/// <summary>
		/// Manually raises collection changed events on an IDomainObjectCollection.
		/// </summary>
		/// <param name="field">The name of the changed field.</param>
		public void RaiseCollectionChanged(string field)
		{
			INuTransaction transaction =
				NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
			// Outside a transaction nothing is raised.
			if (null != transaction)
			{
				// Reported as a Set with no original value.
				DomainObjectImplEventArgs odomEvent =
					new DomainObjectImplEventArgs(this, new string[] { field }, null, 
						DataChangeReason.Set, transaction);

				if (null != this.Changed)
				{
					this.Changed(this, odomEvent);
				}

				if (null != this.Changing)
				{
					this.Changing(this, odomEvent);
				}
			}
		}
		#endregion

		#region Association

		/// <summary>
		/// Finds associations between <paramref name="parent">parents</paramref> and <paramref name="child">children</paramref>.
		/// Pass both <paramref name="parent">parents</paramref> and <paramref name="child">children</paramref> if you want to check
		/// for an existing association between exactly two entities. If either argument is not provided then the call works as
		/// a search against all associations of the given <paramref name="relationName"/>.
		/// </summary>
		/// <param name="relationName">Name of relationship. Part postfix (_Tbl and _Id) is dropped.</param>
		/// <param name="child">The child to find associations for.</param>
		/// <param name="parent">the parent to find associations for.</param>
		protected IList<IDictionaryObjectEx> FindAssocRows(IDictionaryObjectEx child, IDictionaryObjectEx parent, string relationName)
		{
			// At least one side is required. The relation code is always part of the match,
			// together with the Id of each side that is given.
			if (child == null && parent == null)
				throw new ArgumentNullException("child and parent");
			if (string.IsNullOrEmpty(relationName))
				throw new ArgumentNullException("relationName");
			StringDataModelType dataModelType = new StringDataModelType("Assoc_");
			object[] keyValuePairs = null;
			if (child != null && parent != null)
			{
				// Ids are read with GetInt, so an unset Id becomes int.MinValue and is used as the
				// match value.
				keyValuePairs = new object[] {
					"Entity_Id", child.GetInt("Id"),
					"Property_Code", relationName,
					"Property_Id", parent.GetInt("Id") };
			}
			else if (child != null)
			{
				keyValuePairs = new object[] {
					"Entity_Id", child.GetInt("Id"),
					"Property_Code", relationName };
			}
			else if (parent != null)
			{
				keyValuePairs = new object[] {
					"Property_Id", parent.GetInt("Id"),
					"Property_Code", relationName};
			}

			// The database is consulted only when every given side is already stored. When the
			// child or the parent is new, only cached association rows are searched.
			bool queryBeyondCache = (child == null || !child.IsNew) && (parent == null || !parent.IsNew);
			// Full rows are fetched so that Property_Type, Entity_Type and Rank are available to
			// the callers. Rows pending deletion are dropped, so removals made earlier in the
			// transaction are already invisible here.
			var rs = this.SearchDataObjects(dataModelType, true, keyValuePairs, Cardinality.ZERO_OR_MORE, queryBeyondCache)
				.Where(x => (x.State & DataObjectStates.DeletePending) != DataObjectStates.DeletePending).ToList();
			return rs;
		}

		/// <summary>
		/// Remove the association between the given <paramref name="child"/> and <paramref name="parent"/>. Corresponds
		/// to deleting the association entity in Starfish.
		/// If the <paramref name="parent"/> is null, all association rows are removed.
		/// </summary>
		/// <param name="relationName">Name of relationship. Part postfix (_Tbl and _Id) is dropped.</param>
		/// <param name="child">The child to remove association for.</param>
		/// <param name="parent">the parent to remove association for.</param>
		protected void RemoveAssocParent(DataObject child, DataObject parent, string relationName)
		{
			// With a null parent this removes every row of the relation for the child. With a null
			// child it removes every row for the parent. When both are null, FindAssocRows throws.
			foreach (DataObject row in FindAssocRows(child, parent, relationName))
			{
				m_CacheApi.RemoveObject(row);
			}

			// Update IDomainObject caches by firing value changed event
			if (child != null)
				child.OnValueChange(relationName, null, DataChangeReason.Set);
		}

		/// <summary>
		/// Creates an association between the given <paramref name="child"/> and the given <paramref name="parent"/>.
		/// If the <paramref name="parent"/> is null, no association is created and null is returned.
		/// </summary>
		protected IDictionaryObject CreateAssocParent(IDictionaryObject child, IDictionaryObject parent, string relationName)
		{
			IDictionaryObject result = null;

			// With no parent no row is created and null is returned.
			if (parent != null)
			{
				// Work out rank - it's the primary key of the parent table
				string childType = (child.Type as StringDataModelType).Type;
				string parentType = (parent.Type as StringDataModelType).Type;
				// Rank is the parent's Id, so GetAssocParents returns parents by ascending parent
				// Id, not in the order they were added. Parents with Id 40 and then 12 come back
				// as 12, 40. Entity_Id is converted to int, while Property_Id is stored as read.
				result = m_CacheApi.CreateObject(new StringDataModelType("Assoc_"), OdtDataSource, new object[] {
					"Entity_Id", global::System.Convert.ToInt32(child.Get("Id")),
					"Entity_Type", childType,
					"Property_Code", relationName,
					"Property_Type", parentType,
					"Property_Id", parent.Get("Id"),
					"Rank", parent.Get("Id")});
			}

			return result;
		}

		/// <summary>
		/// Noniterator version of <see cref="CreateAssocParent"/>. Throws if <paramref name="child"/> or <paramref name="parent"/> is null.
		/// </summary>
		protected void AddAssocParent(DataObject child, DataObject parent, string relationName)
		{
			if (child == null)
				throw new ArgumentNullException("child");
			if (parent == null)
				throw new ArgumentNullException("parent");
			if (string.IsNullOrEmpty(relationName))
				throw new ArgumentNullException("relationName");

			// Unlike CreateAssocParent, a null parent is an error here. The created row is
			// discarded, and no check for an existing row is made, so the same pair should not be
			// added twice.
			CreateAssocParent(child, parent, relationName);
		}

		/// <summary>
		/// Noniterator version of <see cref="CreateAssocParent"/>. Throws if <paramref name="child"/> or <paramref name="parent"/> is null.
		/// </summary>
		protected void AddAssocParent(IDictionaryObjectEx child, IDictionaryObjectEx parent, string relationName)
		{
			if (child == null)
				throw new ArgumentNullException("child");
			if (parent == null)
				throw new ArgumentNullException("parent");
			if (string.IsNullOrEmpty(relationName))
				throw new ArgumentNullException("relationName");

			CreateAssocParent(child, parent, relationName);
		}

		/// <summary>
		/// Removes all parents of the given <paramref name="child"/> and creates a new association
		/// between this child and the given single parent.
		/// </summary>
		protected IDictionaryObjectEx SetAssocParent(IDictionaryObject child, IDictionaryObject parent, string relationName)
		{
			if (child == null)
				throw new ArgumentNullException("child");
			if (string.IsNullOrEmpty(relationName))
				throw new ArgumentNullException("relationName");

			// All existing rows for this child and relation go first, so the child ends with at
			// most one parent. The child must be a DataObject; otherwise both sides reach
			// FindAssocRows as null and it throws.
			RemoveAssocParent(child as DataObject, null, relationName);
			// A null parent leaves the child with no parent and returns null.
			return (IDictionaryObjectEx) CreateAssocParent(child, parent, relationName);
		}

		/// <summary>
		/// Sets an association between the given <paramref name="child"/> and any existing entity in the given <paramref name="parents"/> 
		/// that is not already in the association - this call deletes all existing associations before evaluating the list of
		/// provided parents. 
		/// If <paramref name="parents"/> is null or an empty array then all children associations are cleared. 
		/// </summary>
		protected void SetAssocParents(IDictionaryObject child, IDictionaryObject[] parents, string relationName)
		{
			if (child == null)
				throw new ArgumentNullException("child");
			if (string.IsNullOrEmpty(relationName))
				throw new ArgumentNullException("relationName");

			RemoveAssocParent(child as DataObject, null, relationName);

			// Empty array has the same effect as null
			if (parents != null)
			{
				// Each element is cast to DataObject, and a null element creates nothing. Parents
				// should be distinct, because GetAssocParents indexes rows by parent type and Id.
				foreach (DataObject parent in parents)
				{
					CreateAssocParent(child, parent, relationName);
				}
			}
		}

		/// <summary>
		/// Gets all parents of the given <paramref name="child"/>.
		/// </summary>
		protected IList<DataObject> GetAssocParents(IDictionaryObjectEx child, string relationName)
		{
			// For full parents, we need to do some heavy caching. The main reason is that a call to Starfish to get the parent
			// is too expensive to make whenever we need to interrogate the entity (consider for instance a check for mandatory
			// fields, happening on every commit).
			// Apart from a simple cache of parents for an entity, we may also need a cache for the relationship ranks.
			IList<IDictionaryObjectEx> rows = FindAssocRows(child, null, relationName);
			// The contents of the list will be table name: entityID, rank
			Dictionary<string, Dictionary<int, int>> unsortedOut = new Dictionary<string, Dictionary<int, int>>();

			// Sort into groups by type so we can stream out the result of the query, working all the time
			// off the cache
			foreach (IDictionaryObjectEx row in rows)
			{
				string table = row.GetString("Property_Type");
				// Rows are grouped by parent table, so all parents of one table are fetched in one
				// batch.
				Dictionary<int, int> ids = null;
				if (!unsortedOut.TryGetValue(table, out ids))
				{
					ids = new Dictionary<int, int>();
					unsortedOut.Add(table, ids);
				}
				// The key is the parent's Id. The same parent appearing twice for one relation
				// makes Dictionary.Add throw ArgumentException.
				ids.Add(row.GetInt("Property_Id"), row.GetInt("Rank"));
			}

			int current = 0;
			int[] ranks = new int[rows.Count];
			DataObject[] result = new DataObject[rows.Count];
			// Iterate over the grouped IDs and retrieve the "half parents" for each group in turn
			foreach (KeyValuePair<string, Dictionary<int, int>> pair in unsortedOut)
			{
				Dictionary<int, int> keyAndRank = pair.Value;
				// A single key uses the direct lookup and a missing parent is skipped. Several
				// keys use the batch loader, which leaves out parents pending deletion.
				if (keyAndRank.Count == 1)
				{
					//optimization for result set containing single row
					int primaryKey = pair.Value.Keys.First();
					DataObject parent = this.GetHalfAssocParent(pair.Key, primaryKey, true);
					if (parent != null)
					{
						result[current] = parent;
						ranks[current] = pair.Value[primaryKey];
						current++;
					}
				}
				else
				{
					int[] primaryKeys = new int[keyAndRank.Count];
					pair.Value.Keys.CopyTo(primaryKeys, 0);
					IList<IDictionaryObjectEx> parents =
						this.GetHalfAssocParents(dataModelTypeName: pair.Key, primaryKeys: primaryKeys);
					foreach (DataObject parent in parents)
					{
						result[current] = parent;
						// The rank is looked up by the parent's "Id" column, so parent entities
						// must use Id as their key attribute. Otherwise the lookup throws
						// KeyNotFoundException.
						ranks[current] = keyAndRank[parent.GetInt("Id")];
						current++;
					}
				}
			}

			// Sort results by rank before returning them.
			Array.Sort(ranks, result, 0, current);

			// Worked example: rows (Well 5, rank 5), (Zone 9, rank 9) and (Well 2, rank 2) give a
			// Well batch for keys 5 and 2 and a single Zone lookup, and after sorting the order is
			// 2, 5, 9. Array.Sort is not stable, so equal ranks come back in no set order. When
			// parents are missing or pending deletion the array is cut down, so 3 rows with 1
			// missing give 2 results.
			if (current < result.Length)
			{
				// We need to reshape the array to exclude nulls
				return result.Take(current).ToArray();
			}
			return result;
		}

		/// <summary>
		/// Gets all parents of the given type out of the 'parent' part of association rows for the given <paramref name="child"/>.
		/// All returned objects are guaranteed to be compatible with the RootModelType of the given accessor.
		/// </summary>
		protected DomainObjectCollection<BridgeInterfaceType> GetAssocParents<BridgeInterfaceType>(
			IDictionaryObjectEx child, string relationName)
				where BridgeInterfaceType:
					class, IDomainObjectImpl, INuIdentifiable, IEquatable<BridgeInterfaceType>
		{
			IList<DataObject> parents = this.GetAssocParents(child, relationName);
			ImplAccessor< BridgeInterfaceType > accessor =
				this.GetImplAccessor<BridgeInterfaceType>( this.DataSource );

			DomainObjectCollection<BridgeInterfaceType> result =
				new DomainObjectCollection<BridgeInterfaceType>();
			
			foreach (IDictionaryObjectEx parent in parents)
			{
				// Parents of other types are dropped, and the rank order is kept.
				if (accessor.IsCompatibleRootPart(parent))
				{
					result.Add(this.GetMatchedDomainObject<BridgeInterfaceType>(parent));
				}
			}

			return result;
		}

		/// <summary>
		/// Gets all children of the given <paramref name="parentObj"/> as specified by the association constraint.
		/// </summary>
		protected IList<DataObject> GetAssocChildren(IDictionaryObject parentObj, string relationName)
		{
			// A parent that is not an IDictionaryObjectEx becomes null here, and FindAssocRows
			// then throws.
			IDictionaryObjectEx parent = parentObj as IDictionaryObjectEx;

			// known issue: if parent is not persisted but in non-complete cache, this will only see expired child associations,
			// yet potentially also fail to see existing associations to foreign children not in the cache
			IList<IDictionaryObjectEx> rows = FindAssocRows(null, parent, relationName);

			// Note, each element of the list has the form <Table name, <Entity Id, Rank>>
			Dictionary<string, Dictionary<int, int>> unsortedOut = new Dictionary<string, Dictionary<int, int>>( rows.Count );

			// Sort into groups by type so we can stream out a query, working all the time
			// off the cache
			foreach (IDictionaryObjectEx row in rows)
			{
				// Rows are grouped by child table, keyed by child Id with its rank, following the
				// same rules as GetAssocParents.
				string table = row.GetString("Entity_Type");
				Dictionary<int, int> ids = null;
				if (!unsortedOut.TryGetValue(table, out ids))
				{
					ids = new Dictionary<int, int>();
					unsortedOut.Add(table, ids);
				}
				ids.Add(row.GetInt("Entity_Id"), row.GetInt("Rank"));
			}

			int current = 0;
			int[] ranks = new int[rows.Count];
			DataObject[] result = new DataObject[rows.Count];
			// Iterate over the grouped IDs and retrieve the "half parents" for each group in turn
			foreach (KeyValuePair<string, Dictionary<int, int>> pair in unsortedOut)
			{
				Dictionary<int, int> keyAndRank = pair.Value;
				if (keyAndRank.Count != 1)
				{
					int[] primaryKeys = new int[keyAndRank.Count];
					keyAndRank.Keys.CopyTo(primaryKeys, 0);
	
					// The batch parent loader is reused to load the children of one table by their
					// keys, and children pending deletion are left out.
					foreach (DataObject child in this.GetHalfAssocParents(dataModelTypeName: pair.Key, primaryKeys: primaryKeys))
					{
						// We don't want nulls in this case
						result[current] = child;
						ranks[current] = keyAndRank[child.GetInt("Id")];
						current++;
					}
				}
				else
				{
					int primaryKey = keyAndRank.Keys.First();
					DataObject child = this.GetHalfAssocParent(pair.Key, primaryKey, true);
					if (child != null)
					{
						// We don't want nulls in this case
						result[current] = child;
						ranks[current] = keyAndRank[primaryKey];
						current++;
					}
				}
			}

			// With zero or one result there is nothing to sort.
			if (current > 1)
			{
				Array.Sort(ranks, result, 0, current);
			}

			if (current < result.Length)
			{
				// We need to reshape the array to exclude nulls
				return result.Take(current).ToArray();
			}

			return result;
		}
		
		/// <summary>
		/// Gets all children of the given <paramref name="parent"/> as specified by the association constraint.
		/// Returns a <see cref="IList"/> of objects of interface type
		/// of the same type as the given accessor. Objects of other types than that of the interface type
		/// will be silently dropped from the results.
		/// </summary>
		protected IDomainObjectCollection<BridgeInterfaceType> GetAssocChildren<BridgeInterfaceType>(
			IDictionaryObject parent, string relationName)
				where BridgeInterfaceType:
					class, IDomainObjectImpl, INuIdentifiable, IEquatable< BridgeInterfaceType>

		{
			IList<DataObject> children = this.GetAssocChildren(parent, relationName);
			ImplAccessor<BridgeInterfaceType> accessor = this.GetImplAccessor<BridgeInterfaceType>(this.DataSource);

			DomainObjectCollection<BridgeInterfaceType> result =
				new DomainObjectCollection<BridgeInterfaceType>();
			
			foreach (IDictionaryObjectEx child in children)
			{
				// Children of other types are dropped, and the rank order is kept.
				if (accessor.IsCompatibleRootPart(child))
				{
					result.Add(this.GetMatchedDomainObject<BridgeInterfaceType>(child));
				}
			}

			return result;
		}

		/// <summary>
		/// Uncaches the <see cref="DataObject"/>'s in this domain object only (not
		/// discarding beyond-cache objects or association objects)
		/// </summary>
		public virtual void Uncache()
		{
			//uncache all DataObject instances
			foreach (var pair in this.GetParts(fromCacheOnly: true))
			{
				// Only cached parts are uncached. Parts that are not DataObject are skipped, and
				// association rows and half parents are left alone.
				foreach (IDictionaryObjectEx part in pair.Value)
				{
					DataObject dataObject = part as DataObject;
					if (dataObject != null)
					{
						dataObject.Uncache();
					}
				}
			}
		}

		/// <summary>
		/// Invoked after this instance is deleted.
		/// Restore any state that needs restoring.
		/// </summary>
		protected virtual void OnUncache()
		{
		}
		#endregion

		#region Private Helpers - Association Table

		/// <summary>
		/// Given a list of <see cref="IDictionaryObjectEx"/> that all represent the "child" or "source" in
		/// an association, of the given <paramref name="relationName"/>, this method gets all their
		/// parents, that is, all the target entities of the directed association represented by the relation name.
		/// </summary>
		/// <param name="children">All children as <see cref="IDictionaryObjectEx"/> for whose association
		/// the parents are to be retrieved. All children must be of the same type.</param>
		/// <param name="relationName">The relation name upon which the association hinges, e.g. PRESSURE_PARAM1 etc.</param>
		protected IList<IDictionaryObjectEx> GetHalfAssocParents(IList<IDictionaryObjectEx> children, string relationName)
		{
			// The column names are derived from the relation: "PRESSURE_PARAM1" reads
			// "PRESSURE_PARAM1_Tbl" and "PRESSURE_PARAM1_Id".
			string tableForeignKey = relationName + "_Tbl";
			string primaryKeyForeignKey = relationName + "_Id";
			Dictionary<string, List<int>> tblNameToPrimaryKeys = new Dictionary<string, List<int>>();

			// Each child is cast to DataObject.
			foreach (DataObject child in children)
			{
				string foreignTableName = child.Get(tableForeignKey) as string;
				// Children with no table name are skipped.
				if (foreignTableName != null)
				{
					List<int> primaryKeys;
					if (!tblNameToPrimaryKeys.ContainsKey(foreignTableName))
					{
						tblNameToPrimaryKeys.Add(foreignTableName, primaryKeys = new List<int>());
					}
					else
					{
						primaryKeys = tblNameToPrimaryKeys[foreignTableName];
					}
					// GetInt gives int.MinValue for an unset id, and that value is still looked
					// up.
					primaryKeys.Add(child.GetInt(primaryKeyForeignKey));
				}
			}

			List<IDictionaryObjectEx> returnList = new List<IDictionaryObjectEx>(children.Count);
			// Results are grouped by table in dictionary order, not in child order, and there may
			// be fewer results than children.
			foreach (KeyValuePair<string, List<int>> foreignKeyEntry in tblNameToPrimaryKeys)
			{
				returnList.AddRange(
					GetHalfAssocParents(foreignKeyEntry.Key, foreignKeyEntry.Value.ToArray()));
			}
			
			return returnList;
		}
		
		/// <summary>
		/// Given a list of <see cref="IDictionaryObjectEx"/> that all represent the "child" or "source" in
		/// an association, of the given <paramref name="relationName"/>, this method gets all their
		/// parents, that is, all the target entities of the directed association represented by the relation name,
		/// casting all of them to return the specified <typeparamref name="BridgeInterfaceType"/> type.
		/// </summary>
		/// <param name="children">All children as <see cref="IDictionaryObjectEx"/> for whose association
		/// the parents are to be retrieved. All children must be of the same type.</param>
		/// <param name="relationName">The relation name upon which the association hinges, e.g. PRESSURE_PARAM1 etc.</param>
		protected IDomainObjectCollection<BridgeInterfaceType> GetHalfAssocParents<BridgeInterfaceType>(
			IList<IDictionaryObjectEx> children, string relationName)
				where BridgeInterfaceType:
					class, IDomainObjectImpl, INuIdentifiable, IEquatable<BridgeInterfaceType>
		{
			// Each parent is mapped through the accessor without the compatibility filter that
			// GetAssocParents<T> applies.
			return DomainObjectCollectionFactory<BridgeInterfaceType>.NewCollection(
				this.GetHalfAssocParents(children, relationName)
					.Select(this.GetMatchedDomainObject<BridgeInterfaceType>));
		}

		/// <summary>
		/// Gets the half association row parents of a group of children that all refer to the same entity type.
		/// </summary>
		/// <param name="dataModelTypeName">Type name of the parents to be returned.</param>
		/// <param name="primaryKeys">The primary keys of the parents.</param>
		protected IList<IDictionaryObjectEx> GetHalfAssocParents(string dataModelTypeName, int[] primaryKeys)
		{
			// The shared empty array has a fixed size, so callers must not add to it.
			if (String.IsNullOrEmpty(dataModelTypeName) || primaryKeys == null)
			{
				return ms_EmptyResults;
			}

			IEntityDefinition entity = this.OdtDataSource.StarfishMetaModel.GetEntity( dataModelTypeName );
			IDataModelType dataModelType = new StringDataModelType( dataModelTypeName );
			
			IDataCache cache = this.m_CacheApi.GetTransactionCache();
			// Only the first primary key attribute is used, so parents must have single-column
			// keys.
			string primaryKeyAttributeName = entity.PrimaryKey.Attributes[0].Name;
			List<IDictionaryObjectEx> returnList = new List<IDictionaryObjectEx>();

			foreach (int primaryKey in primaryKeys)
			{
				ObjectId objectId = new ObjectId(
					dataModelTypeName, primaryKeyAttributeName, primaryKey.ToString(CultureInfo.InvariantCulture));
				DurableId durableId = new DurableId(this.OdtDataSource.Id, objectId.ToString());
				int keyValueCapture = primaryKey;
				// No database query is run here. Each key is registered in the transaction cache
				// with a factory that builds a DataObject holding only the primary key.
				returnList.Add(
					cache.Register(
						durableId,
						() => new DataObject( this.m_CacheApi, dataModelType, durableId,
							new [] { new KeyValuePair<string, object>(primaryKeyAttributeName, keyValueCapture) }, false)));
			}
			// Parents pending deletion are left out, so there may be fewer results than keys.
			return returnList
				.Where( x => (x.State & DataObjectStates.DeletePending) == 0 )
				.ToList();
		}

		/// <summary>
		/// Gets the parent entity for the association of the given child.
		/// </summary>
		/// <param name="child">The entity whose parent is to be retrieved.</param>
		/// <param name="relationName">The relation name.</param>
		/// <returns>The parent, or null if there is none.</returns>
		protected DataObject GetHalfAssocParent(IDictionaryObject child, string relationName)
		{
			return this.GetHalfAssocParent(child, relationName,
				(child as IDictionaryObjectEx).IsNew);
		}

		/// <summary>
		/// Gets one parent for the given <paramref name="child"/> by constructing all necessary relationships
		/// via <paramref name="relationName"/>. If the child is not in a good state null is returned.
		/// </summary>
		/// <param name="child">The entity whose parent is to be retrieved.</param>
		/// <param name="relationName">The relation name.</param>
		protected DataObject GetHalfAssocParent(IDictionaryObject child, string relationName, bool queryBeyondCache)
		{
			if (child == null)
			{
				throw new ArgumentNullException("child");
			}

			if (relationName == null)
			{
				throw new ArgumentNullException("relationName");
			}

			DataObject dataObj = child as DataObject;
			if (dataObj != null)
			{
				// A child that is not good gives null, and so does a child that is not a
				// DataObject.
				if (!dataObj.IsGood)
				{
					return null;
				}
				// The parent is located by the relation's _Tbl and _Id columns on the child.
				return this.GetHalfAssocParent(dataObj.GetString(relationName + "_Tbl"),
					dataObj.Get(relationName + "_Id"), queryBeyondCache);
			}
			return null;
		}

		/// <summary>
		/// Gets a parent for the given child and returns it of the specified implementation type.
		/// A cast exception will occur if parent entity cannot be converted to that implementation type.
		/// </summary>
		/// <typeparam name="BridgeInterfaceType">The implementation type to return.</typeparam>
		/// <param name="child">The entity whose parent is to be retrieved.</param>
		/// <param name="relationName">The relation name.</param>
		/// <returns>The parent, or null if there is none.</returns>
		protected BridgeInterfaceType GetHalfAssocParent<BridgeInterfaceType>(IDictionaryObject child, string relationName)
			where BridgeInterfaceType:
				class, IDomainObjectImpl, INuIdentifiable, IEquatable<BridgeInterfaceType>
		{
			DataObject parent = this.GetHalfAssocParent(child, relationName, true);
			return parent != null ? this.GetMatchedDomainObject<BridgeInterfaceType>(parent) : null;
		}

		/// <summary>
		/// Gets a single association row parent.
		/// </summary>
		/// <param name="dataModelTypeName">The parent type name to look for.</param>
		/// <param name="primaryKey">The primary key of the parent.</param>
		protected DataObject GetHalfAssocParent(string dataModelTypeName, object primaryKey, bool queryBeyondCache)
		{
			// An empty type name or a null key gives null.
			if (String.IsNullOrEmpty(dataModelTypeName) || primaryKey == null)
			{
				return null;
			}
			IEntityDefinition entity = this.OdtDataSource.StarfishMetaModel.GetEntity(dataModelTypeName);
			IDataModelType dataModelType = new StringDataModelType(dataModelTypeName);

			IDataCache cache = this.m_CacheApi.GetTransactionCache();
			string primaryKeyAttributeName = entity.PrimaryKey.Attributes[0].Name;
			// primaryKey must be a boxed int. Unboxing a long, a short or a string throws
			// InvalidCastException.
			ObjectId objectId = new ObjectId(
				dataModelTypeName, primaryKeyAttributeName, ((int)primaryKey).ToString(CultureInfo.InvariantCulture));
			DurableId durableId = new DurableId(this.OdtDataSource.Id, objectId.ToString());
			// Unlike the batch overload, this result is not filtered for DeletePending.
			return (DataObject)cache.Register(
					durableId,
					() => new DataObject( this.m_CacheApi, dataModelType, durableId,
						new [] { new KeyValuePair<string, object>(primaryKeyAttributeName, (int)primaryKey) }, false));
		}

		/// <summary>
		/// Gets a single association row parent with implementation type.
		/// </summary>
		/// <param name="dataModelTypeName">Type name of the parent to be returned.</param>
		/// <param name="primaryKey">The primary key of the parent</param>
		protected BridgeInterfaceType GetHalfAssocParent<BridgeInterfaceType>(string dataModelTypeName, object primaryKey)
			where BridgeInterfaceType:
				class, IDomainObjectImpl, INuIdentifiable, IEquatable<BridgeInterfaceType>
		{
			DataObject parent = this.GetHalfAssocParent(dataModelTypeName, primaryKey, true);
			return parent != null ? this.GetMatchedDomainObject<BridgeInterfaceType>(parent) : null;
		}

		#endregion

		#region Commit/Rollback
		/// <summary>
		/// Determines whether this object is committable.
		/// A committable object suports transaction commit
		/// </summary>
		/// <param name="transaction">transaction instance</param>
		/// <returns><code>True</code> if instance supports transaction commit</returns>
		public virtual bool CanCommit(INuTransaction transaction)
		{
			IStructuredDataAccessTransaction sdka =
				transaction as IStructuredDataAccessTransaction;

			// Validation runs only for a structured data access transaction whose options include
			// Validate; any other transaction passes this check. The base GetIsCommittable then
			// acts only on ValidatePersistentData.
			bool check =
				(sdka == null ||
				(sdka.Options.CommitValidationOptions & CommitValidationOptions.Validate) == 0
				|| this.GetIsCommittable(sdka.Options.CommitValidationOptions));

			return check;
		}

		/// <summary>
		/// Does nothing
		/// </summary>
		/// <param name="transaction">The transaction being abandoned.</param>
		public virtual void Abandon(INuTransaction transaction)
		{ }

		/// <summary>
		/// Does nothing
		/// </summary>
		/// <param name="transaction">The transaction being committed.</param>
		public virtual void Commit(INuTransaction transaction)
		{ }
		#endregion

		#region Locking
		/// <summary>
		/// Locks this domain object to prevent concurrent change from another transaction. A lock
		/// can be achieved by calling <see cref="INuTransaction.LockCollection"/> with the entities
		/// to be locked, the list of whose parts might only be available after data fetching in
		/// derived classes, which is why this function-based approach is used.
		/// </summary>
		/// <param name="transaction">transaction instance</param>
		/// <returns><code>True</code> if locking the object succeeded.</returns>
		public bool Lock(INuTransaction transaction)
		{
			List<DataObject> linearParts = new List<DataObject>();
			// Not limited to the cache, so a derived class may load parts before they are locked.
			IMultimap<string, IDictionaryObjectEx> partsMap = this.GetParts(fromCacheOnly: false);
			
			foreach (var kvp in partsMap)
			{
				foreach (object part in kvp.Value)
				{
					DataObject obj = part as DataObject;
					if (obj != null)
					{
						linearParts.Add(obj);
					}
				}
			}
			
			try
			{
				transaction.LockCollection(linearParts);
			}
			catch (NuTransactionLockException)
			{
				// Only a lock conflict turns into false; other exceptions propagate.
				return false;
			}

			return true;
		}
		#endregion

		#region Cache Helpers
		/// <summary>
		/// Calls SubscribeToObjectDeleted on each object in the collection
		/// in order to be notified if the objects are removed from the cache.
		/// </summary>
		/// <typeparam name="T">The type of object in the collection</typeparam>
		/// <param name="cachedCollection">the cache collection to update</param>
		/// <param name="targetObjects">the impl objects with the data</param>
		/// <param name="targetRootDeletedDelegate">the anonymous delegate <b>(see sample)</b></param>
		protected void UpdateCollectionCache<T>(CollectionCache<T> cachedCollection, IEnumerable<T> targetObjects,
			ObjectDeletedDispatchedHandler targetRootDeletedDelegate)
				where T: class, IDomainObjectImpl, INuIdentifiable
		{
			IEnumerable<T> targets = targetObjects;
			// A null target set updates the cache to an empty collection rather than leaving the
			// old entries.
			if (targetObjects == null)
			{
				targets = new T[0];
			}
			DomainObjectCollection<T> newCollection = DomainObjectCollectionFactory<T>.NewCollection(targets);
			// Subscriptions are made before the cached collection is replaced.
			this.SubscribeToObjectDeleted<T>(
				newCollection, this, targetRootDeletedDelegate);
			cachedCollection.Update(newCollection);
		}

		/// <summary>
		/// Subscribes to the subject's underlaying impl object being deleted. When the impl
		/// object is deleted in Starfish, the callback delegate passed to <paramref name="eventDispatcher"/>
		/// will be called.
		/// </summary>
		/// <param name="subject">the subject impl object of the interest</param>
		/// <param name="subscriber">the subscribing impl object</param>
		/// <param name="eventDispatcher">the event dispatcher; an (anonymous) delegate that takes an
		/// object as an argument <b>(see sample code)</b></param>
		protected void SubscribeToObjectDeleted(IDomainObjectImpl subject, INuIdentifiable subscriber,
			ObjectDeletedDispatchedHandler eventDispatcher)
		{
			AbstractDOGObject subjectImpl = subject as AbstractDOGObject;
			// Subjects that do not derive from this class are ignored.
			if (subjectImpl == null)
			{
				return; // nothing to do
			}
			// Never keeps subscribing from creating a root, though an expired root is fetched
			// again. After DestroyRoot the null root is passed on.
			m_CacheApi.SubscribeToObjectDeleted(
				subjectImpl.GetRootPart(EntityCreateOption.Never), subscriber, eventDispatcher);
		}

		/// <summary>
		/// Subscribes to a collection of impl objects being deleted. See <see cref="SubscribeToObjectDeleted"/>.
		/// </summary>
		/// <typeparam name="T">the impl type</typeparam>
		/// <param name="subjectCollection">the subject impl objects of the interest</param>
		/// <param name="subscriber">the subscribing impl object</param>
		/// <param name="eventDispatcher">the event dispatcher</param>
		protected void SubscribeToObjectDeleted<T>(IEnumerable<T> subjectCollection,
			INuIdentifiable subscriber, ObjectDeletedDispatchedHandler eventDispatcher)
			where T: IDomainObjectImpl
		{
			// A null collection subscribes nothing.
			if (subjectCollection == null)
			{
				return;
			}
			foreach (T impl in subjectCollection)
			{
				this.SubscribeToObjectDeleted(impl, subscriber, eventDispatcher);
			}
		}
		#endregion

		#region Query Helpers
		/// <summary>
		/// Volunteers a <see cref="DataObject"/> retrieved by executing the command built from
		/// the passed SQL statement string.
		/// </summary>
		/// <param name="queryStatement">SQL statement string used to gets values in DB</param>
		/// <returns>A <see cref="DataObject"/> filled with the values that the query execution
		/// returned</returns>
		protected virtual DataObject QueryEntity(string queryStatement)
		{
			if (queryStatement != null)
			{
				using (QueryWrapper queryWrapper =
					QueryBuilder.FormQuery(queryStatement, this.DataAccessorConnection, ms_EmptyValueOperands))
				{
					IDbCommand dbCmd = queryWrapper.Command;
					using (DataAccessorConnection.GetConnection(dbCmd))
					{
						// The entity name is the text between "FROM " and " WHERE", matched
						// case-sensitively. "SELECT * FROM Well WHERE Id = 3" gives "Well", and a
						// statement without WHERE gives everything after "FROM ". Without "FROM "
						// there is no second element and indexing throws IndexOutOfRangeException.
						// The name is not trimmed here.
						string[] splitChars = { "FROM ", " WHERE" };
						string entityName =
							queryStatement.Split(splitChars, StringSplitOptions.None)[1];
						IDataModelType queryDataModelType =
							new StringDataModelType(entityName);

						//we HAVE NOT done SQL gen for queries to Starfish as yet so 
						//the queries will have identifiers without specifying a Schema.
						//this breaks in SQLServer, because tables etc are defined within Schema.
						//so unless we modify all expected table names to include .dbo. here
						//the query will fail.
						if (!string.IsNullOrEmpty(DataAccessorConnection.Schema))
						{
							// The name is matched with a space on each side, so schema "dbo" turns
							// " Well " into " dbo.Well ". string.Replace changes every such
							// occurrence in the command text.
							dbCmd.CommandText = dbCmd.CommandText.Replace(
								string.Format(" {0} ", entityName), 
								string.Format(" {0}.{1} ", DataAccessorConnection.Schema, entityName));
						}
					
						IDictionaryObject[] dataObjects = BuildDataObject(dbCmd, queryDataModelType);
						// Exactly one row is required; zero or several rows throw.
						if (dataObjects != null && dataObjects.Length == 1)
						{
							return (DataObject) dataObjects[0];
						}
						else
						{
							throw new DomainObjectImplException(string.Format("Exception_QueryFailure"));
						}
					}
				}
			}
			else
			{
				throw new DomainObjectImplException(
					string.Format("Exception_NullQueryStatement"));
			}
		}

		/// <summary>
		/// Executes the passed source entity query, from which a derived single part of interest
		/// is retrieved in form of a <see cref="IDictionaryObjectEx"/>, or which will be used to
		/// create a new instance of the derived single part of interest.
		/// Constraints are of the form of <see cref="WhereClause"/> and/or <see cref="OrderByClause"/>.
		/// </summary>
		/// <param name="tableReference">Structured result set component precising
		/// the entity type the select query is to be evaluated against</param>
		/// <param name="selQuery">The source entity query identifying the single part
		/// of interest. NOTE: It must include the where-clause for setting the foreign-key
		/// reference of the entity part to __Roof__, if it's to refer to the __Roof__.</param>
		/// <param name="pmVals">List of <see cref="IValueOperand"/> instance objects.</param>
		/// <returns>A <see cref="IDictionaryObjectEx"/>, which can be either a
		/// <see cref="DataObject"/> if there is no join in the query, or the simple result of a
		/// <see cref="JoinedDictionaryObject"/> for the passed in <paramref name="tableReference"/> if there is a join.
		/// </returns>
		protected virtual IDictionaryObjectEx QueryEntity(ISimpleTableReference tableReference,
			ISelectQuery selQuery, params IValueOperand[] pmVals)
		{
			return QueryEntity(tableReference, selQuery, true, pmVals);
		}

		/// <summary>
		/// Executes the passed source entity query, from which a derived single part of interest
		/// is retrieved in form of a <see cref="IDictionaryObjectEx"/>, or which will be used to
		/// create a new instance of the derived single part of interest.
		/// Constraints are of the form of <see cref="WhereClause"/> and/or <see cref="OrderByClause"/>.
		/// </summary>
		/// <param name="tableReference">Structured result set component precising
		/// the entity type the select query is to be evaluated against</param>
		/// <param name="selQuery">The source entity query identifying the single part
		/// of interest. NOTE: It must include the where-clause for setting the foreign-key
		/// reference of the entity part to __Roof__, if it's to refer to the __Roof__.</param>
		/// <param name="queryBeyondCache">if false then any query performed will only operate
		/// on objects already in the cache and will NOT perform any DB query.
		/// If true will perform a DB query only if:
		/// 1. there are no objects in the cache at all matching the query
		/// 2. the required objects are not flagged as being in Cache Zone = COMPLETE
		/// </param>
		/// <param name="pmVals">List of <see cref="IValueOperand"/> instance objects.</param>
		/// <returns>A <see cref="IDictionaryObjectEx"/>, which can be either a
		/// <see cref="DataObject"/> if there is no join in the query, or the simple result of a
		/// <see cref="JoinedDictionaryObject"/> for the passed in <paramref name="tableReference"/> if there is a join.</returns>
		protected virtual IDictionaryObjectEx QueryEntity(ISimpleTableReference tableReference,
			ISelectQuery selQuery, bool queryBeyondCache, params IValueOperand[] pmVals)
		{
			// Both the table reference and the query are required; otherwise this throws.
			if (selQuery != null && tableReference != null)
			{
				IDataModelType dataModelType =
					new StringDataModelType(tableReference.QueryEntity.Name);
				IList<IDictionaryObjectEx> targets =
					m_CacheApi.FindObject(dataModelType, DataSource, selQuery, pmVals,
						Cardinality.ZERO_OR_ONE, queryBeyondCache);
				// Any count other than one, including several matches, gives null.
				if (1 == targets.Count)
				{
					IDictionaryObject target = targets[0];
					if (target is DataObject)
					{
						return (DataObject) target;
					}
					// With a join, the part belonging to tableReference is taken out of the joined
					// row, and a missing part throws.
					DataObject dataObj = (DataObject)(((JoinedDictionaryObject)target).GetSimpleResult(tableReference));
					if (dataObj == null)
					{
						throw new DomainObjectImplException(
							ResourceHelper.Exception_MissingSimpleTable(tableReference.Sql));
					}
					return dataObj;
				}
				return null;
			}
			else
			{
				throw new DomainObjectImplException(
					string.Format("Exception_InvalidQueryConstraints"));
			}
		}

		/// <summary>
		/// Volunteers a arraylist of <see cref="IDictionaryObject"/> instances filled with the
		/// values of columns retrieved by executing the command built from the passed SQL query
		/// string.
		/// </summary>
		/// <param name="queryStatement">SQL query string used to query DB and retrieve values</param>
		/// <returns>
		/// An array of resulting <see cref="IDictionaryObject"/> instances filled with values
		/// retrieved from DB.
		/// </returns>
		protected virtual IDictionaryObject[] QueryEntities(string queryStatement)
		{
			if (queryStatement != null)
			{
				using (QueryWrapper queryWrapper =
					QueryBuilder.FormQuery(queryStatement, this.DataAccessorConnection, ms_EmptyValueOperands))
				{
					IDbCommand dbCmd = queryWrapper.Command;
					using (DataAccessorConnection.GetConnection(dbCmd))
					{
						string[] splitChars = { "FROM ", " WHERE" };
						string[] splitQuery = queryStatement.Split(splitChars, StringSplitOptions.None);
						// Trimmed here, so extra spaces around the name do not end up in the data
						// model type.
						string entityName = splitQuery[1].Trim();
						IDataModelType queryDataModelType =
							new StringDataModelType(entityName);

						//we HAVE NOT done SQL gen for queries to Starfish as yet so 
						//the queries will have identifiers without specifying a Schema.
						//this breaks in SQLServer, because tables etc are defined within Schema.
						//so unless we modify all expected table names to include .dbo. here
						//the query will fail.
						if (!string.IsNullOrEmpty(DataAccessorConnection.Schema))
						{
							dbCmd.CommandText = dbCmd.CommandText.Replace(
								string.Format(" {0} ", entityName), 
								string.Format(" {0}.{1} ", DataAccessorConnection.Schema, entityName));
						}

						// Returns an empty array when the query yields no rows.
						return BuildDataObject(dbCmd, queryDataModelType);
					}
				}
			}
			else
			{
				throw new DomainObjectImplException(
					string.Format("Exception_NullQueryStatement"));
			}
		}

		/// <summary>
		/// Executes the passed source entity query, from which a derived single part of interest
		/// is retrieved in form of a list of <see cref="IDictionaryObjectEx"/>, or which will
		/// be used to create a new instance of the derived single part of interest.
		/// Constraints are of the form of <see cref="WhereClause"/> and/or
		/// <see cref="OrderByClause"/>.
		/// </summary>
		/// <param name="tableReference">Structured result set component precising
		/// the entity type the select query is to be evaluated against</param>
		/// <param name="selQuery">The source entity query identifying the single part
		/// of interest. NOTE: It must include the where-clause for setting the foreign-key
		/// reference of the entity part to __Roof__, if it's to refer to the __Roof__.</param>
		/// <param name="pmVals">List of <see cref="IValueOperand"/> instance objects.</param>
		/// <returns>An <see cref="IList"/>, of <see cref="IDictionaryObjectEx"/> instances,
		/// where each instance points to a <see cref="DataObject"/> if there is no join in the
		/// query, or to the simple result of the <see cref="JoinedDictionaryObject"/> for the
		/// passed in table reference if there is a join.</returns>
		protected virtual IList<IDictionaryObjectEx> QueryEntities(ISimpleTableReference tableReference, ISelectQuery selQuery, params IValueOperand[] pmVals)
		{
			return this.QueryEntities(tableReference, selQuery, true, pmVals);
		}

		/// <summary>
		/// Executes the passed source entity query, from which a derived single part of interest
		/// is retrieved in form of a list of <see cref="IDictionaryObjectEx"/>, or which will
		/// be used to create a new instance of the derived single part of interest.
		/// Constraints are of the form of <see cref="WhereClause"/> and/or
		/// <see cref="OrderByClause"/>.
		/// </summary>
		/// <param name="tableReference">Structured result set component precising
		/// the entity type the select query is to be evaluated against</param>
		/// <param name="selQuery">The source entity query identifying the single part
		/// of interest. NOTE: It must include the where-clause for setting the foreign-key
		/// reference of the entity part to __Roof__, if it's to refer to the __Roof__.</param>
		/// <param name="queryBeyondCache">if false then any query performed will only operate
		/// on objects already in the cache and will NOT perform any DB query.
		/// If true will perform a DB query only if:
		/// 1. there are no objects in the cache at all matching the query
		/// 2. the required objects are not flagged as being in Cache Zone = COMPLETE
		/// </param>
		/// <param name="pmVals">List of <see cref="IValueOperand"/> instance objects.</param>
		/// <returns>An <see cref="IList"/>, of <see cref="IDictionaryObjectEx"/> instances,
		/// where each instance points to a <see cref="DataObject"/> if there is no join in the
		/// query, or to the simple result of the <see cref="JoinedDictionaryObject"/> for the
		/// passed in table reference if there is a join.</returns>
		protected virtual IList<IDictionaryObjectEx> QueryEntities(ISimpleTableReference tableReference,
			ISelectQuery selQuery, bool queryBeyondCache, params IValueOperand[] pmVals)
		{
			if (selQuery != null && tableReference != null)
			{
				IDataModelType dataModelType =
					new StringDataModelType(tableReference.QueryEntity.Name);

				IList<IDictionaryObjectEx> targets =
					m_CacheApi.FindObject(dataModelType, DataSource, selQuery, pmVals,
						Cardinality.ZERO_OR_MORE, queryBeyondCache);
				
				if (0 == targets.Count)
				{
					// The empty list returned here is the one produced by the cache.
					return targets; // empty
				}
				
				// Only the first element decides. All elements are then cast to
				// JoinedDictionaryObject, so joined and plain results must not be mixed.
				if (targets[0] is JoinedDictionaryObject)
				{
					List<IDictionaryObjectEx> dataObjects =
						new List<IDictionaryObjectEx>(targets.Count);
					foreach (JoinedDictionaryObject jdo in targets)
					{
						IDictionaryObjectEx dataObj = jdo.GetSimpleResult(tableReference);
						if (dataObj == null)
						{
							throw new DomainObjectImplException(
								ResourceHelper.Exception_MissingSimpleTable(tableReference.Sql));
						}
						dataObjects.Add(dataObj);
					}
					return dataObjects;
				}
				return targets;
			}
			else
			{
				throw new DomainObjectImplException(
					string.Format("Exception_InvalidQueryConstraints"));
			}
		}

		/// <summary>
		/// Executes the passed command to retrieve value(s) from Database.
		/// </summary>
		/// <param name="dbCommand">The command to be executed</param>
		/// <param name="dataModelType">The StarfishCache Type of target DataObject</param>
		/// <returns>An array of data objects filled with values read from the Database
		/// by executing the passed command.</returns>
		private IDictionaryObject[] BuildDataObject(IDbCommand dbCommand, IDataModelType dataModelType)
		{
			bool autoClosed = false;
			// The connection is opened only if it is not open and closed only if opened here, so a
			// connection the caller already opened stays open.
			if (dbCommand.Connection.State != ConnectionState.Open)
			{
				dbCommand.Connection.Open();
				autoClosed = true;
			}

			try
			{
				using (IDataReader dataReader = dbCommand.ExecuteReader())
				{
					ArrayList returnList = new ArrayList();
					while (dataReader.Read())
					{
						//Read values from DB and wrap them up in a list of properties and values
						//and then in a list of out going keyValuePairs
						ArrayList attribDetailsList = new ArrayList();
						int fieldLength = 0;
						for (int attribCount = 0; attribCount < dataReader.FieldCount; attribCount++)
						{
							//ignore any attribnames that are dbnull
							if (!dataReader.IsDBNull(attribCount))
							{
								attribDetailsList.Add(dataReader.GetName(attribCount));
								attribDetailsList.Add(dataReader.GetValue(attribCount));
								fieldLength++;
							}
						}
						object[] attribDetailsArray = new object[fieldLength * 2];
						attribDetailsList.CopyTo(attribDetailsArray);

						// Each row is matched against the cache by all of its non-null columns. A
						// row whose columns are all NULL gives an empty pair list, which adds no
						// condition.
						returnList.Add(SearchDataObject(dataModelType, attribDetailsArray));
					}
					dataReader.Close();

					// The list holds IDictionaryObjectEx items, and this typed array is returned
					// as IDictionaryObject[].
					return (IDictionaryObjectEx[]) returnList.ToArray(typeof(IDictionaryObjectEx));
				}
			}
			catch
			{
				throw;
			}
			finally
			{
				// close the connection only if it was opened here
				if (autoClosed)
				{
					dbCommand.Connection.Close();
				}
			}
		}

		/// <summary>
		/// Looks in the cache only, matching on the given pairs and fetching key attributes, and
		/// returns the first match. If none is found, a new object is created from the same pairs,
		/// so a row not yet cached becomes a new cache entry.
		/// </summary>
		private IDictionaryObjectEx SearchDataObject(IDataModelType dataModelType,
			object[] keyValuePairs)
		{
			IList<IDictionaryObjectEx> objectList =
				this.SearchDataObjects(dataModelType,
					false, keyValuePairs, Cardinality.ZERO_OR_ONE, false);
			
			if (null == objectList || 0 == objectList.Count)
			{
				return (IDictionaryObjectEx)m_CacheApi.CreateObject(dataModelType, DataSource, keyValuePairs);
			}

			return objectList[0];
		}

		/// <summary>
		/// Searches for data objects in part of the entity on the key value pairs
		/// </summary>
		/// <param name="dataModelType">The data model type to search.</param>
		/// <param name="allAttributes">if true will query the entire row instead of just key attributes</param>
		/// <param name="keyValuePairs">Attribute names at even indices, the values to match at odd indices.</param>
		/// <param name="cardinality">The desired query result cardinality</param>
		/// <param name="queryBeyondCache">if true will update cache by querying the DB when required</param>
		/// <returns>The matching data objects.</returns>
		private IList<IDictionaryObjectEx> SearchDataObjects(IDataModelType dataModelType, bool allAttributes,
			object[] keyValuePairs, Cardinality cardinality, bool queryBeyondCache)
		{
			//create the required attrOperands from the ObjectType
			//to be used in selecting the required attribs from the table
			//when querying the DB for fetching data
			IEntityDefinition entity =
				m_DataSource.StarfishMetaModel.GetEntity(
					(dataModelType as StringDataModelType).Type);

			// An unknown entity gives the shared empty result. dataModelType must be a
			// StringDataModelType.
			if (entity == null)
			{
				return ms_EmptyResults;
			}

			// We need a tableRef also in the case of no joins - so we can execute the query against
			// the correct Starfish metamodel entity.
			ISimpleTableReference tableRef = ms_QueryFactory.CreateSimpleTableReference( entity );

			// If we don't always fetch the entire attribute list, we need to fill this with the PK
			IAttributeOperand[] attrOperands = ms_EmptyAttributeOperands;

			// For a cache-only search the primary key attributes are enough to identify rows.
			if (queryBeyondCache == false)
			{
				// Fetch the key attributes only - enough for VOQ generation
				attrOperands = new IAttributeOperand[entity.PrimaryKey.Attributes.Length];
				for (int i = 0;
					i < attrOperands.Length;
					i++)
				{
					attrOperands[i] = ms_QueryFactory.CreateAttributeOperand(
						entity.PrimaryKey.Attributes[i], tableRef);
				}
			}
			else if (allAttributes == false)
			{
				// Fetch all foreign keys and primary key attribs
				Dictionary<string, IAttributeOperand> keyAttributeOperands =
					new Dictionary<string, IAttributeOperand>(entity.Attributes.Length);

				// Primary key attributes come first, then foreign key attributes. Names are
				// deduplicated, so a column used in several keys is fetched once.
				foreach (IAttributeDefinition attrib in entity.PrimaryKey.Attributes)
				{
					keyAttributeOperands.Add(attrib.Name,
						ms_QueryFactory.CreateAttributeOperand(attrib, tableRef));
				}

				foreach (IEntityKey fk in entity.ForeignKeys)
				{
					foreach (IAttributeDefinition attrib in fk.Attributes)
					{
						if (!keyAttributeOperands.ContainsKey(attrib.Name))
						{
							keyAttributeOperands.Add(attrib.Name,
								ms_QueryFactory.CreateAttributeOperand(attrib, tableRef));
						}
					}
				}

				attrOperands = new IAttributeOperand[keyAttributeOperands.Count];
				keyAttributeOperands.Values.CopyTo(attrOperands, 0);
			}

			//the attribExpression contains the list of attribs to be queried for.
			IAttributeExpression attribExp =
				ms_QueryFactory.CreateAttributeExpression(allAttributes, false, attrOperands);

			//now chip out the conditional clause by creating a binaryConditional for
			//each pair in key value pairs
			IConditional conditional = null;
			if (keyValuePairs != null)
			{
				// Pairs are read two at a time, so the array must have even length. Example:
				// ["Property_Code", "P1", "Property_Id", null, "Bogus", 3] gives Property_Code =
				// P1 AND Property_Id IS NULL, and Bogus is skipped. Conditions nest to the left,
				// as ((a AND b) AND c).
				for (int count = 0; count < keyValuePairs.Length; count += 2)
				{
					string attrName = keyValuePairs[count] as string;
					IAttributeDefinition localAttrDef = entity.GetAttribute(attrName);

					//if the attring in the keyvaluepairs is not a valid attrib name for the
					//entity then always default to returning all enteries of the entity
					//so dont bother creating a valid binaryConditional for this pair
					if (localAttrDef != null)
					{
						IAttributeOperand leftOperand =
							ms_QueryFactory.CreateAttributeOperand(localAttrDef, tableRef);
						
						IConditional tempConditional = null;
						object conditionalValue = keyValuePairs[count + 1];
						
						// A null value is matched with IS NULL, not with an equality against NULL.
						if (null == conditionalValue)
						{
							//for NULL conditionals we set the right comparison operand to be NULL
							tempConditional =
								ms_QueryFactory.CreatePredicate(
									leftOperand, PredicateOperator.IS_NULL);
						}
						else
						{
							//convert the string value to the necessary value type
							QueryDataTypes dataType = localAttrDef.DataType;
							PredicateOperator predOp;
							
							// An array value becomes an IN test. The listed scalar types switch to
							// their array type, and any other type keeps its scalar type.
							if (conditionalValue is Array)
							{
								predOp = PredicateOperator.IN;
								
								// Scalar -> Array
								if ( dataType == QueryDataTypes.INTEGER )
								{
									dataType = QueryDataTypes.INTEGER_ARRAY;
								}
								
								else if ( dataType == QueryDataTypes.BIGINT )
								{
									dataType = QueryDataTypes.BIGINT_ARRAY;
								}

								else if ( dataType == QueryDataTypes.SMALLINT )
								{
									dataType = QueryDataTypes.SMALLINT_ARRAY;
								}
								
								else if ( dataType == QueryDataTypes.FLOAT )
								{
									dataType = QueryDataTypes.FLOAT_ARRAY;
								}

								else if ( dataType == QueryDataTypes.DOUBLE )
								{
									dataType = QueryDataTypes.DOUBLE_ARRAY;
								}

								else if ( dataType == QueryDataTypes.TINYINT )
								{
									dataType = QueryDataTypes.TINYINT_ARRAY;
								}
	
								else if ( dataType == QueryDataTypes.BOOLEAN )
								{
									dataType = QueryDataTypes.BOOLEAN_ARRAY;
								}
								
								else if ( dataType == QueryDataTypes.DATE )
								{
									dataType = QueryDataTypes.DATE_ARRAY;
								}
								
								// Strings are considered to be char and are case insensitive
								else if ( dataType == QueryDataTypes.CHAR )
								{
									dataType = QueryDataTypes.CHAR_ARRAY;
								}
							}
							else
							{
								// Any non-array value, including a string, is matched with an
								// equality test.
								predOp = PredicateOperator.EQUAL_TO;
							}

							tempConditional =
								ms_QueryFactory.CreateBinaryPredicate(
									leftOperand, predOp,
									ms_QueryFactory.CreateValueOperand(
										new Query.Impl.DataValue(dataType, conditionalValue)));
						}

						// Add the new conditional to the tree, using the AND operator
						// Continue until all the key-value pairs are done

						conditional = 
							(conditional == null) ? 
							tempConditional :
							ms_QueryFactory.CreateBinaryConditional(
								conditional, LogicalOperator.AND, tempConditional );
					}
				}
			}

			// By default, we just take whatever the parent IDictionaryObjectEx we're querying in terms
			// of the database table the entity maps to - specific order-of-join semantics will have to be
			// taken care of at data access etc.
			ISelectQuery selQuery = ms_QueryFactory.CreateSelectQuery(
				attribExp, tableRef, conditional, ms_EmptyOrderSpecifications);

			// Note: we check the cache all the time, even if we don't actually want to proceed with that
			// check - this is up to the Odt cache to carry out, i.e. determine whether it has to check
			// or can bypass checking.
			return m_CacheApi.FindObject(dataModelType, DataSource, selQuery, ms_EmptyValueOperands, cardinality,
				queryBeyondCache);
		}
		#endregion

		#region Entity Query Helpers
		/// <summary>
		/// Executes the passed query string and gets the entity for the instance built from it.
		/// </summary>
		/// <typeparam name="T">Type of Entity</typeparam>
		/// <param name="queryStatement">SQL query string used to query DB and retrieve values</param>
		/// <returns>A <typeparamref name="T"/> filled with the values that the
		/// query execution return.</returns>
		protected virtual T QueryEntity<T>(string queryStatement)
			where T: class, IDomainObjectImpl, INuIdentifiable
		{
			if (queryStatement != null)
			{
				IDictionaryObject rootPart = this.QueryEntity(queryStatement);
				// The root part is turned into a domain object through this instance's accessor.
				return this.GetMatchedDomainObject<T>(rootPart);
			}
			else
			{
				throw new DomainObjectImplException(
					string.Format("Exception_NullQueryStatement"));
			}
		}

		/// <summary>
		/// Queries for an entity, extracting only the single part specified.
		/// </summary>
		/// <typeparam name="T">The DOG entity implementation type</typeparam>
		/// <param name="tableReference">The table reference the query is evaluated against.</param>
		/// <param name="selQuery">The select query.</param>
		/// <param name="pmVals">List of <see cref="IValueOperand"/> instance objects.</param>
		protected virtual T QueryEntity<T>(ISimpleTableReference tableReference,
				ISelectQuery selQuery, params IValueOperand[] pmVals)
			where T: class, IDomainObjectImpl, INuIdentifiable
		{
			return this.QueryEntity<T>(tableReference, selQuery, true, pmVals);
		}

		/// <summary>
		/// Queries for an entity, extracting only the single part specified.
		/// </summary>
		/// <typeparam name="T">The type of the to-be-returned domain object</typeparam>
		/// <param name="tableReference">The table reference the query is evaluated against.</param>
		/// <param name="selQuery">The select query.</param>
		/// <param name="queryBeyondCache">if false then any query performed will 
		/// only operate on objects already in the cache and will NOT perform any DB query.
		/// If true will perform a DB query only if:
		/// 1. there are no objects in the cache at all matching the query
		/// 2. the required objects are not flagged as being in CacheZone = COMPLETE
		/// </param>
		/// <param name="pmVals">List of <see cref="IValueOperand"/> instance objects.</param>
		protected virtual T QueryEntity<T>(ISimpleTableReference tableReference,
				ISelectQuery selQuery, bool queryBeyondCache, params IValueOperand[] pmVals)
			where T: class, IDomainObjectImpl, INuIdentifiable
		{
			IDictionaryObject rootPart = this.QueryEntity(tableReference, selQuery, queryBeyondCache, pmVals);
			return this.GetMatchedDomainObject<T>( rootPart );
		}

		/// <summary>
		/// Executes the passed SQL query string and gets an <see cref="IDomainObjectCollection{T}"/> for the
		/// instances built from the rows volunteered as a result of the query execution.
		/// </summary>
		/// <typeparam name="T">Type of Entity</typeparam>
		/// <param name="queryStatement">SQL query string used to query DB and retrieve values</param>
		/// <returns>An <see cref="IDomainObjectCollection{T}"/> object containing new instances of the given type, one for
		/// each object in the query result. These instances have
		/// root parts filled with the values that the query execution returned.</returns>
		protected virtual IDomainObjectCollection<T> QueryEntities<T>(string queryStatement)
				where T : class, IDomainObjectImpl, INuIdentifiable
		{
			if (queryStatement != null)
			{
				IDictionaryObject[] dictionaryObjects = QueryEntities(queryStatement);
				DomainObjectCollection<T> returnVal = new DomainObjectCollection<T>();
				// Each element is cast to DataObject.
				foreach (DataObject obj in dictionaryObjects)
				{
					returnVal.Add(this.GetMatchedDomainObject<T>(obj));
				}
				return returnVal;
			}
			else
			{
				throw new DomainObjectImplException(string.Format(
					"Exception_NullQueryStatement"));
			}
		}

		/// <summary>
		/// Executes the passed source entity query, from which derived single parts are
		/// retrieved in form of <see cref="IList{T}"/>, or which will
		/// be used to create new instances of the derived single part of interest.
		/// </summary>
		/// <typeparam name="T">The type of the to-be-returned domain object</typeparam>
		/// <returns>An <see cref="IDomainObjectCollection{T}"/> holding newly constructed domain object instances
		/// of the specified type.</returns>
		/// <param name="tableReference">Structured result set component precising
		/// the entity type the select query is to be evaluated against</param>
		/// <param name="selQuery">The source entity query identifying the single part
		/// of interest. NOTE: It must include the where-clause for setting the foreign-key
		/// reference of the entity part to __Roof__, if it's to refer to the __Roof__.</param>
		/// <param name="queryBeyondCache">if false queries will only run against the cache, else a db
		/// query may be run</param>
		/// <param name="pmVals">List of <see cref="IValueOperand"/> instance objects.</param>
		protected virtual DomainObjectCollection<T> QueryEntities<T>(ISimpleTableReference tableReference,
			ISelectQuery selQuery, bool queryBeyondCache, params IValueOperand[] pmVals)
				where T: class, IDomainObjectImpl, INuIdentifiable
		{
			IList<IDictionaryObjectEx> rootParts =
				this.QueryEntities(tableReference, selQuery, queryBeyondCache, pmVals);
			DomainObjectCollection<T> returnVal = new DomainObjectCollection<T>();
			foreach (IDictionaryObject rootPart in rootParts)
			{
				returnVal.Add(this.GetMatchedDomainObject<T>( rootPart ) );
			}
			// Marked BelievedComplete, so consumers treat the result as the full set.
			returnVal.CacheState = CollectionCacheState.BelievedComplete;
			return returnVal;
		}
		#endregion
		#region Utilities

		/// <summary>
		/// Gets the queried entity within the given <paramref name="rootPart"/>
		/// through the accessor of this instance.
		/// </summary>
		/// <param name="rootPart">The database row wrapper.</param>
		private T GetMatchedDomainObject<T>(IDictionaryObject rootPart)
			where T: class, IDomainObjectImpl, INuIdentifiable
		{
			return m_ImplAccessor.GetMatchedDomainObject<T>( rootPart );
		}

		/// <summary>
		/// Gets the relationship by name.
		/// </summary>
		/// <param name="entity">The entity.</param>
		/// <param name="name">The relationship name.</param>
		/// <returns>The single relationship of that name.</returns>
		protected static IRelationship GetRelationship(IEntityDefinition entity, string name)
		{
			IRelationship[] relationships =
				Array.FindAll(entity.Relationships, (IRelationship rel) =>
				{
					// Names are compared exactly, with case.
					return rel.Name == name;
				});

			// Zero matches and several matches both throw ArgumentException.
			if (relationships.Length == 1)
			{
				return relationships[0];
			}
			else
			{
				throw new ArgumentException(
					ResourceHelper.Exception_MissingOrAmbiguousRelationship(name, entity.Name), "name");
			}
		}

		/// <summary>
		/// Given an expected cardinality and the collection holding the actual retrieved result set,
		/// converts what would be a cast exception into a meaningful error that indicates what instances
		/// were found. This method never returns normally; it always throws.
		/// </summary>
		/// <param name="expectedCardinality">The cardinality that was expected in the database query</param>
		/// <param name="collection">The actual result set</param>
		/// <param name="name">The (relationship) name to query for</param>
		protected void ThrowDataStoreCardinalityError(string name, int expectedCardinality, IEnumerable collection)
		{
			// We don't know what the type of collection is, so we iterate to determine the cardinality
			int actualCardinality = 0;
			// A null collection counts as zero. Otherwise the whole collection is enumerated to
			// count it, and the method always throws.
			if (collection != null)
			{
				IEnumerator enumerator = collection.GetEnumerator();
				while (enumerator.MoveNext())
				{
					actualCardinality++;
				}
			}

			throw new DomainObjectImplException(ResourceHelper.Exception_WrongCardinality(
				this.ToString(), name, expectedCardinality, actualCardinality));
		}
		#endregion
	}
}
