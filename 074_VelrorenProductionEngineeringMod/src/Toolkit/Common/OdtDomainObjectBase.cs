/*
 * Provides the shared base for domain objects that wrap an implementation object. It works out
 * per-property cloning rules from a cloning context, reads commit, mandatory-field and delete
 * status from the implementation, and locks the object's data parts in a transaction. The
 * constructor subscribes to the implementation's Changed and Changing events, and
 * DestroyImplementation removes those subscriptions. Changed notices are queued on the host event
 * service, while Changing notices are raised at once. Equality is by reference only, and the hash
 * code comes from DurableId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
  public abstract class OdtDomainObjectBase : DomainObjectBase, IEquatable<OdtDomainObjectBase>, INuTransactionLockable
  {
    // The id of no object (the empty Guid); the well export opens its read-write connections under it.
    public const string EmptyObjectUUID = "00000000-0000-0000-0000-000000000000";

    #region Cloning Framework.

    /// <summary>
    /// Accepts either a flat map from property name to technique or a map keyed by type. Any other
    /// context, including null, gives DeepCopy, and so does a property with no rule. Example: with
    /// context {"Name": Nullify}, "Name" gives Nullify and "Size" gives DeepCopy.
    /// </summary>
    public virtual ChasingTechnique GetChasingTechnique(string propertyName, object cloningContext)
    {
      if (cloningContext is IDictionary<string, ChasingTechnique>)
      {
        ChasingTechnique chasingTechnique;

        if (GetChasingTechnique(propertyName, (IDictionary<string, ChasingTechnique>) cloningContext, out chasingTechnique))
        {
          return chasingTechnique;
        }
      }
      else if (cloningContext is IDictionary<Type, IDictionary<string, ChasingTechnique>>)
      {
        ChasingTechnique chasingTechnique;

        if (GetChasingTechnique(propertyName, (IDictionary<Type, IDictionary<string, ChasingTechnique>>) cloningContext, out chasingTechnique))
        {
          return chasingTechnique;
        }
      }

      return ChasingTechnique.DeepCopy;
    }

    /// <summary>
    /// TryGetValue overwrites the out value on a miss, so callers in this class read it only when
    /// the result is true.
    /// </summary>
    protected bool GetChasingTechnique(string propertyName, IDictionary<string, ChasingTechnique> typeSpecificChasingRules, out ChasingTechnique chasingTechnique)
    {
      chasingTechnique = ChasingTechnique.DeepCopy;

      if (typeSpecificChasingRules.TryGetValue(propertyName, out chasingTechnique))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Starts at the runtime type and climbs through BaseType, stopping before OdtDomainObjectBase
    /// itself. Rules keyed on that class or its ancestors are therefore never read. The most
    /// derived type that has a rule for the property wins: if Derived and its base Mid both map
    /// "Name", Derived's rule is returned. The loop ends because every instance's type derives from
    /// this class.
    /// </summary>
    protected bool GetChasingTechnique(string propertyName, IDictionary<Type, IDictionary<string, ChasingTechnique>> chasingRules, out ChasingTechnique chasingTechnique)
    {
      chasingTechnique = ChasingTechnique.DeepCopy;

      //Iterate each OdtDomainObjectBase-derived type in the hierarchy.  If a rule for the property is found, return it.
      Type type = GetType();

      while (type != typeof (OdtDomainObjectBase))
      {
        IDictionary<string, ChasingTechnique> typeSpecificParams;

        if (chasingRules.TryGetValue(type, out typeSpecificParams))
        {
          if (GetChasingTechnique(propertyName, typeSpecificParams, out chasingTechnique))
          {
            return true;
          }
        }

        //Traverse up the hierarchy.
        type = type.BaseType;
      }

      return false;
    }

    /// <summary>
    /// The nullify map is checked first, so it beats the deep-copy map for the same property. A
    /// listed property is nullified when the context is null, its type list is null, or the list
    /// holds the context's exact runtime type. In the deep-copy map, the list names the contexts
    /// that keep a deep copy. Example: with {"Parent": [TypeA]}, a TypeB context gives ShallowCopy
    /// and a TypeA context gives DeepCopy. A null list there falls through to DeepCopy.
    /// </summary>
    protected ChasingTechnique GetChasingTechniqueFromRules(string propertyName, object cloningContext, IDictionary<string, ICollection<Type>> deepCopyChasingContextMap, IDictionary<string, ICollection<Type>> nullifyChasingContextMap)
    {
      ICollection<Type> collection;

      if (nullifyChasingContextMap != null && nullifyChasingContextMap.TryGetValue(propertyName, out collection))
      {
        if (cloningContext == null || collection == null || collection.Contains(cloningContext.GetType()))
        {
          return ChasingTechnique.Nullify;
        }
      }

      if (deepCopyChasingContextMap != null && deepCopyChasingContextMap.TryGetValue(propertyName, out collection))
      {
        if (collection != null && (cloningContext == null || !collection.Contains(cloningContext.GetType())))
        {
          return ChasingTechnique.ShallowCopy;
        }
      }

      return ChasingTechnique.DeepCopy;
    }

    #endregion

    /// <summary>
    /// Returns the unequivocal (instance) identity of the domain object.
    /// </summary>
    public virtual DurableId DurableId => ((INuIdentifiable) Implementation).DurableId;
    /// <summary>
    /// Gives false when the implementation is not an AbstractDOGObject.
    /// </summary>
    public bool IsCommittable
    {
      get
      {
        var impl = Implementation as AbstractDOGObject;

        return impl != null && impl.IsCommittable;
      }
    }
    /// <summary>
    /// Gives an empty array rather than null for implementations that are not AbstractDOGObject.
    /// </summary>
    public IList<string> MissingMandatoryProperties
    {
      get
      {
        var impl = Implementation as AbstractDOGObject;

        if (impl != null)
        {
          return impl.MissingMandatoryProperties;
        }

        return new string[0];
      }
    }
    /// <summary>
    /// Both conditions are computed before they are combined. The root part is looked up with
    /// EntityCreateOption.Never. This getter casts the implementation to AbstractDOGObject
    /// directly, so it expects that implementation type.
    /// </summary>
    public bool IsDeletePending
    {
      get
      {
        INuTransactionManager txMgr = NuDataManager.TransactionManager;

        // We want to know if this object is DeletePending in the current Transaction. Hence these tests.
        // First: is this object in the current transaction?
        bool isTransInCurrent = txMgr.GetTransaction(this) == txMgr.GetCurrent(txMgr.DefaultTransactionContext);
        // Second: get the root DOG object and check
        bool isDeletePending = (((AbstractDOGObject) Implementation).GetRootPart(EntityCreateOption.Never).State & DataObjectStates.DeletePending) == DataObjectStates.DeletePending;

        return isTransInCurrent && isDeletePending;
      }
    }

    #region Constructors
    /// <summary>
    /// These subscriptions stay in place until DestroyImplementation removes them.
    /// </summary>
    protected OdtDomainObjectBase(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
      : base(accessor, domainObjectImpl)
    {
      domainObjectImpl.Changed += domainObjectImpl_Changed;
      domainObjectImpl.Changing += domainObjectImpl_Changing;
    }
    #endregion

    #region Operator ==
    /// <summary>
    /// Because T is constrained to class, == compares references here. A null operand equals the
    /// other only when the other is its own accessor's NullObject. Example: o1 null and o2 the
    /// NullObject gives true, while two distinct non-null objects give false.
    /// </summary>
    protected static bool OperatorEqualEqualHelper<T>(T o1, T o2)
      where T : class, IDomainObject
    {
      if (o1 == o2) return true;

      // if o1 IS NULL, then check if o2 is the NullObject.
      if (o1 == null)
        return o2 == GetNullObject(o2);

      // if o2 IS NULL, then check if o1 is the NullObject.
      if (o2 == null)
        return o1 == GetNullObject(o1);

      // in this case both aren't null, so we know
      // for sure that they can't be equal
      return false;
    }

    protected IDomainObject GetNullObject()
    {
      return FacadeAccessor.NullObject;
    }

    /// <summary>
    /// Reads NullObject from the object's own accessor, so the result depends on which accessor
    /// created it.
    /// </summary>
    static private T GetNullObject<T>(T forObject)
      where T : class, IDomainObject
    {
      return (T) forObject.FacadeAccessor.NullObject;
    }

    #endregion

    #region Parts
    /// <summary>
    /// Returns a collection of KVps where Key=PartNameMoniker, Value=NodeRowLevelPart.
    /// </summary>
    /// <returns>The parts collection</returns>
    public IMultimap<string, IDictionaryObjectEx> GetParts(bool fromCacheOnly)
    {
      // Gives an empty multimap when the implementation is not good or not an AbstractDOGObject,
      // in which case Lock has nothing to lock.
      if (Implementation.IsGood && Implementation is AbstractDOGObject)
        return ((AbstractDOGObject) Implementation).GetParts(fromCacheOnly);
      else
        return new Multimap<string, IDictionaryObjectEx>();
    }

    /// <summary>
    /// Subclasses clean their own caches in OnUncache, which the Changing handler calls when it
    /// sees an empty field collection.
    /// </summary>
    public virtual void Uncache()
    {
      ((AbstractDOGObject) Implementation).Uncache();
    }

    protected virtual void OnUncache()
    {
    }

    /// <summary>
    /// The handlers must be removed before Implementation is set to null, because afterwards there
    /// is no reference left to remove them from. Clearing Changed and Changing also drops all
    /// outside subscribers.
    /// </summary>
    protected internal void DestroyImplementation()
    {
      Implementation.Changed -= domainObjectImpl_Changed;
      Implementation.Changing -= domainObjectImpl_Changing;

      Implementation = null;
      Changed = null;
      Changing = null;
    }
    #endregion

    #region IDomainObject Methods
    public virtual void Initialize(bool isCreate, bool isClone)
    {
    }
    #endregion

    #region Equality Tests
    /// <summary>
    /// Delegates to the object override, so this is reference identity too.
    /// </summary>
    public bool Equals(OdtDomainObjectBase other)
    {
      if (ReferenceEquals(this, other))
        return true;

      return Equals((object) other);
    }

    public override bool Equals(object obj)
    {
      return ReferenceEquals(this, obj);
    }

    /// <summary>
    /// Reference-equal objects share a DurableId, so equal objects always get equal hash codes.
    /// </summary>
    public override int GetHashCode()
    {
      return DurableId.GetHashCode();
    }

    #endregion

    #region Events

    public event EventHandler<DomainObjectChangeEventArgs> Changed;

    public event EventHandler<DomainObjectChangeEventArgs> Changing;

    /// <summary>
    /// Only DomainObjectImplEventArgs are handled. The field names are copied into an array, and
    /// the changed value is passed along. Delivery is queued through the host event service, first
    /// to the instance's Changed handlers and then to the accessor's type-wide handler when one
    /// exists.
    /// </summary>
    private void domainObjectImpl_Changed(object sender, ImplChangeEventArgs e)
    {
      DomainObjectImplEventArgs args = e as DomainObjectImplEventArgs;
      if (args != null)
      {
        var p1 = new string[args.FieldCollection.Count];
        args.FieldCollection.CopyTo(p1, 0);
        DomainObjectChangeEventArgs evArgs = new DomainObjectChangeEventArgs(new EventSource(), (IDomainObject)this, args.Transaction, args.Value, p1);
        FacadeAccessor.Host.EventService.QueueEvent(this, Changed, evArgs);
        EventHandler<DomainObjectChangeEventArgs> typeChangedHandler = ((AbstractOdtFacadeAccessor)FacadeAccessor).GetChangedEventHandler();
        if (typeChangedHandler != null)
        {
          FacadeAccessor.Host.EventService.QueueEvent(this, typeChangedHandler, evArgs);
        }
      }
    }

    /// <summary>
    /// Unlike Changed, this runs synchronously and carries no value. An empty field collection
    /// triggers OnUncache before any listener is told. Instance listeners run before the accessor's
    /// changing event.
    /// </summary>
    private void domainObjectImpl_Changing(object sender, ImplChangeEventArgs e)
    {
      DomainObjectImplEventArgs args = e as DomainObjectImplEventArgs;
      if (args != null)
      {
        if (args.FieldCollection.Count == 0)
        {
          // Field Collection is empty indicates an uncache is about to happen
          // Therefore do any clean up on managed code caches here
          OnUncache();
        }

        var p1 = new string[args.FieldCollection.Count];
        args.FieldCollection.CopyTo(p1, 0);
        DomainObjectChangeEventArgs evArgs = new DomainObjectChangeEventArgs(new EventSource(), (IDomainObject)this, args.Transaction, p1);

        // Invoke instance event listeners before FacadeAccessor, so that listeners for legacy accessor can see the changes from new accessors
        if (Changing != null)
        {
          Changing(this, evArgs);
        }
        
        ((AbstractOdtFacadeAccessor)FacadeAccessor).RaiseChangingEvent((IDomainObject)this, evArgs);
      }
    }
    #endregion

    // Functions in this region provide basic implementation for DOG methods that are not yet implemented.
    #region Not implemented methods
    public void Abandon(INuTransaction transaction)
    {
    }

    public void Commit(INuTransaction transaction)
    {
    }

    #endregion

    #region INuTransactionLockable
    /// <summary>
    /// Reads all parts, not only cached ones, and gathers every part that is a DataObject under
    /// every part name so they are locked in one call. A lock exception turns into false, and other
    /// exceptions propagate.
    /// </summary>
    public bool Lock(INuTransaction transaction)
    {
      List<DataObject> lockCollection = new List<DataObject>();

      // get DOG objects
      var allDogParts = GetParts(false);

      // populate the DOG objects in the lock collection
      foreach (var partType in allDogParts)
      {
        foreach (var dictObject in partType.Value)
        {
          var dogObject = dictObject as DataObject;

          if (dogObject != null)
            lockCollection.Add(dogObject);
        }
      }

      // lock the target objects
      try
      {
        transaction.LockCollection(lockCollection);
      }
      catch (NuTransactionLockException)
      {
        return false;
      }

      // DOG object locked successfully, so the call succeeded
      return true;
    }
    #endregion
  }

  /// <summary>
  /// Implements IDomainObjectImpl explicitly, so its members are reached only through that
  /// interface.
  /// </summary>
  public abstract class OdtDomainObjectBaseForBridgeInterfaces : OdtDomainObjectBase, IDomainObjectImpl
  {
    protected OdtDomainObjectBaseForBridgeInterfaces(IFacadeAccessor accessor, IDomainObjectImpl impl)
      : base(accessor, impl)
    {
    }

    #region IDomainObjectImpl Members

    IImplAccessor IDomainObjectImpl.Accessor
    {
      get { throw new Exception("The method or operation is not implemented."); }
    }

    event EventHandler<ImplChangeEventArgs> IDomainObjectImpl.Changed
    {
      add { throw new Exception("The method or operation is not implemented."); }
      remove { throw new Exception("The method or operation is not implemented."); }
    }

    event EventHandler<ImplChangeEventArgs> IDomainObjectImpl.Changing
    {
      add { throw new Exception("The method or operation is not implemented."); }
      remove { throw new Exception("The method or operation is not implemented."); }
    }

    INuDataSource IDomainObjectImpl.DataSource
    {
      get { throw new Exception("The method or operation is not implemented."); }
    }

    Type IDomainObjectImpl.InterfaceType
    {
      get { throw new Exception("The method or operation is not implemented."); }
    }

    bool IDomainObjectImpl.IsGood
    {
      get { throw new Exception("The method or operation is not implemented."); }
    }

    object IDomainObjectImpl.UniqueId
    {
      get { throw new Exception("The method or operation is not implemented."); }
    }
    #endregion
  }

  /// <summary>
  /// Holds a pair of Type values, one under implemenType and one under DomainType.
  /// </summary>
  class OdtDomainAndImplementationType
  {
    public Type implemenType { get; set; }
    public Type DomainType { get; set; }
  }
}
