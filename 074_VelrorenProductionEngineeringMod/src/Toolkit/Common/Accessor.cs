/*
 * Maps facade domain objects of one type to their bridge implementation objects through the host's
 * admin services. Creation, deletion, versioning, casting, materialization, querying, priming and
 * actualization each fetch the impl accessor for a data source with Host.Admin.GetImplAccessor,
 * work on the impl objects, and turn the results back into facades with ToFacade. When the facade
 * type is abstract, retrieval walks the subtype tree given by ImmediateSubtypes and merges the
 * results of each concrete subtype's accessor. The explicit ITypelessFacadeAccessor members
 * forward untyped calls to the typed members. Creation and deletion first check write access
 * through Util.WriteAccess, and creation locks each new facade in the transaction that check
 * returns.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Reflection;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

    /// <summary>
    /// FacadeType is the facade class handed out to callers and BridgeInterfaceType is the impl
    /// interface it is backed by; every impl lookup below is keyed on typeof(BridgeInterfaceType).
    /// Subclasses must supply ImmediateSubtypes, Materialize(BridgeInterfaceType), and a nested
    /// class named QueryCriteria for CreateQueryCriteria to find.
    /// </summary>
    public abstract class Accessor<FacadeType, BridgeInterfaceType> : AbstractOdtFacadeAccessor,
                                                                      IFacadeAccessor,
                                                                      IFacadeFactory,
                                                                      FacadeAccessor.ITypelessFacadeAccessor
        where FacadeType : OdtDomainObjectBase, IDomainObject
        where BridgeInterfaceType : class, INuIdentifiable, IDomainObjectImpl
    {
        #region Delegate implementation

        /// <summary>
        /// Backing delegate for DomainObjectDeleting; it is kept as a field so OnFacadeDeleting can
        /// invoke it directly and then read Cancel from the shared args.
        /// </summary>
        private EventHandler<DomainObjectDeletingEventArgs<FacadeType>> m_FacadeDeleting;

        /// <summary>
        /// Cache for the nested QueryCriteria type resolved by name in CreateQueryCriteria; it
        /// stays null until the first call.
        /// </summary>
        private Type m_AbstractQueryType = null;

        #endregion

        #region Accessor<T, TImpl>

        /// <summary>
        /// Hides the base NullObject with a typed view; the as-cast gives null if the base null
        /// object is not a FacadeType.
        /// </summary>
        public new FacadeType NullObject
        {
            get { return base.NullObject as FacadeType; }
        }

        public event EventHandler<DomainObjectDeletingEventArgs<FacadeType>> DomainObjectDeleting
        {
            add { m_FacadeDeleting += value; }
            remove { m_FacadeDeleting -= value; }
        }

        /// <summary>
        /// Raised by Accessor_Deleted, once for each deletion in a group coming from the base
        /// Deleted event.
        /// </summary>
        public event EventHandler<DomainObjectDeletedEventArgs> DomainObjectDeleted;

        /// <summary>
        /// The two iterator methods are passed as delegates and are lazy, so subtype accessors are
        /// fetched from the host only when SetupEventHandlers enumerates them, not during this
        /// constructor.
        /// </summary>
        protected Accessor(IDomainObjectHost host) : base(host)
        {
            this.Deleted += this.Accessor_Deleted;

            this.SetupEventHandlers(this.GetImmediatelyInheritedChangingEvents,
                                    this.GetImmediatelyInheritedChangedEvents);
        }

        /// <summary>
        /// Raise the DomainObjectDeleted event for each of the individually-deleted instances in the given event group.
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">The group of domain object deletions</param>
        private void Accessor_Deleted(object sender, DomainObjectEventGroup e)
        {
            // With no subscribers the event group is not enumerated at all.
            if (this.DomainObjectDeleted != null)
            {
                foreach (DomainObjectDeletedEventArgs args in e)
                {
                    this.DomainObjectDeleted(this, args);
                }
            }
        }

        /// <summary>
        /// The host is asked for the accessor registered under typeof(FacadeType); if it returns an
        /// accessor of another generic shape, the cast throws InvalidCastException.
        /// </summary>
        public static Accessor<FacadeType, BridgeInterfaceType> GetFacadeAccessor(IDomainObjectHost hostingService)
        {
            if (hostingService != null)
            {
                return (Accessor<FacadeType, BridgeInterfaceType>)hostingService.GetFacadeAccessor(typeof(FacadeType));
            }

            throw new ArgumentNullException("hostingService");
        }

        public Type DomainObjectType
        {
            get { return typeof(FacadeType); }
        }

        /// <summary>
        /// The bridge interface type, used as the key for every impl accessor lookup in this class.
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof(BridgeInterfaceType); }
        }

        #endregion

        #region creation

        /// <summary>
        /// Create a new facade object instance that is mapped to a new domain object implementation instance.
        /// Create a new UUID for the instance.
        /// </summary>
        /// <param name="dataSource">The source where the new domain object belongs to.</param>
        public virtual FacadeType Create(INuDataSource dataSource)
        {
            // Forwards with an empty pair array, so the impl is created with no initial values.
            return this.Create(dataSource, new object[0]);
        }

        /// <summary>
        /// Create a new facade object instance that is mapped to a new domain object implementation instance.
        /// <para/>
        /// At first an new UUID is created. Then the domain object will be initialized using the initialization value pairs.
        /// These contains property names and value pairs. The properties must match the UUID and the new properties
        /// and relationships (navigation properties).
        /// <para/>
        /// Additionally the writeability of the entire database is checked.
        /// </summary>
        /// <param name="dataSource">The source where the new domain object belongs to.</param>
        /// <param name="initValuePairs">initialization value pairs.</param>
        public FacadeType Create(INuDataSource dataSource, object[] initValuePairs)
        {
            // Forwards with isClone set to false, the normal path for creating an object outside
            // an externally controlled clone.
            return this.Create(dataSource, initValuePairs, false);
        }

        /// <summary>
        /// Create a new facade object instance that is mapped to a new domain object implementation instance.
        /// <para/>
        /// At first an new UUID is created. Then the domain object will be initialized using the initialization value pairs.
        /// These contains property names and value pairs. The properties must match the UUID and the new properties
        /// and relationships (navigation properties).
        /// <para/>
        /// Additionally the writeability of the entire database is checked.
        /// </summary>
        /// <param name="dataSource">The source where the new domain object belongs to.</param>
        /// <param name="initValuePairs">initialization value pairs.</param>
        /// <param name="isClone">whether this is a full clone during the actualize phase that is controlled externally</param>
        public virtual FacadeType Create(INuDataSource dataSource, object[] initValuePairs, bool isClone)
        {
            // Write access is checked before any impl is created, and the transaction it returns
            // is kept so the new facade can be locked in it.
            INuTransaction transaction = Util.WriteAccess(this, false);

            // The impl factory is specific to the given data source, so the new impl belongs to
            // that source.
            IImplFactory<BridgeInterfaceType> implFactory = (IImplFactory<BridgeInterfaceType>)Host.Admin.GetImplAccessor(dataSource, typeof(BridgeInterfaceType));
            IDomainObjectImpl newImpl = (IDomainObjectImpl)implFactory.CreateImpl(initValuePairs, isClone);
            // The new impl is wrapped in its facade before locking, because the transaction locks
            // facades, not impls.
            FacadeType newFacade = (FacadeType)Host.Admin.ToFacade(newImpl);
            transaction.Lock(newFacade);

            return newFacade;
        }

        /// <summary>
        /// Create a new facade object instance that is mapped to a copy of the original domain object and assigns a new UUID to the new object. 
        /// <para/>
        /// Additionally the writeability of the entire database is checked. This is necessary to check whether a new version
        /// can be stored.
        /// </summary>
        /// <param name="dataSource">The source where the new domain object belongs to.</param>
        public virtual FacadeType CreateInstance(INuDataSource dataSource, params object[] initValuePairs)
        {
            // Same flow as Create, except the impl comes from CreateImplInstance; because
            // initValuePairs is a params array, callers may pass no pairs at all.
            INuTransaction transaction = Util.WriteAccess(this, false);

            IImplFactory<BridgeInterfaceType> implFactory = (IImplFactory<BridgeInterfaceType>)Host.Admin.GetImplAccessor(dataSource, typeof(BridgeInterfaceType));
            IDomainObjectImpl newImpl = (IDomainObjectImpl)implFactory.CreateImplInstance(initValuePairs);
            FacadeType newFacade = (FacadeType)Host.Admin.ToFacade(newImpl);
            transaction.Lock(newFacade);

            return newFacade;
        }
        #endregion

        #region versioning

        /// <summary>
        /// Create a new version with a completely cloned instancer of the object, with a clombined version number
        /// that resembles the sequence of the version number of the original object extended with the new version number
        /// for the source. This keeps the global order of version numbers intact.
        /// </summary>
        public virtual FacadeType CreateVersionWithContext(FacadeType facadeObject, string versionInfo, object cloningContext, INuDataSource targetDataSource)
        {
            // Only implementations that are IVersionableImpl are cloned into a new version; any
            // other object is returned unchanged, with no new version made.
            IVersionableImpl versionable = ((IDomainObject)facadeObject).Implementation as IVersionableImpl;
            if (versionable != null)
            {
                // This cloning supports ctx!=null, and it substitutes other facade objects with their versions
                ImplVersionVisitor cloner = new ImplVersionVisitor(versionInfo, Host, cloningContext);
                // The visitor clones the versionable impl into targetDataSource, and the resulting
                // impl is wrapped as a facade requested explicitly as FacadeType.
                return (FacadeType)Host.Admin.ToFacade((IDomainObjectImpl)cloner.Execute(versionable, targetDataSource), typeof(FacadeType));
            }
            else
            {
                return facadeObject;
            }
        }
        #endregion

        #region deletion

        /// <summary>
        /// Returns false without checks or side effects when the object is not IsGood; otherwise
        /// the result is whatever DeleteImpl reports.
        /// </summary>
        public virtual bool Delete(FacadeType obj)
        {
            bool result = false;
            if (obj.IsGood)
            {
                // Check transaction mode
                Util.WriteAccess(this, false);

                // Check transaction state
                Util.WriteAccess(obj, true);

                // The impl accessor is chosen from the object itself, so deletion goes through the
                // accessor of the data source that holds it.
                IImplFactory<BridgeInterfaceType> implAccessor = (IImplFactory<BridgeInterfaceType>)Host.Admin.GetImplAccessor(obj, typeof(BridgeInterfaceType));
                BridgeInterfaceType impl = (BridgeInterfaceType)Host.Admin.ToImpl(obj);

                result = implAccessor.DeleteImpl(impl);
            }

            return result;
        }

        /// <summary>
        /// Raises the DomainObjectDeleting event. This does not cause any implementation objects to be marked as deleted.
        /// <para/>
        /// This allows listeners that are listening for the DomainObjectDeleting event on a base type's FacadeAccessor
        /// to be notified of the deletion of one of their instances. Listeners listening on the FacadeAccessor specific
        /// to the deleted object's class will receive only those notifications specific to their type and its subtypes.
        /// </summary>
        /// <param name="obj">The facade object about to be deleted</param>
        /// <returns>True if deletion should proceed. False if it should be canceled.</returns>
        public bool OnFacadeDeleting(FacadeType obj)
        {
            // With no listeners deletion always proceeds. Otherwise every handler in the multicast
            // delegate runs with the same args, and the Cancel value left after the last one
            // decides the result.
            if (m_FacadeDeleting != null)
            {
                DomainObjectDeletingEventArgs<FacadeType> args = new DomainObjectDeletingEventArgs<FacadeType>(obj);
                m_FacadeDeleting(this, args);

                return !args.Cancel;
            }

            return true;
        }
        #endregion

        #region inheritance support

        /// <summary>
        /// Collects the Changing event of each immediate subtype's accessor, so SetupEventHandlers
        /// can tie subtype changes to this accessor.
        /// </summary>
        private IEnumerable<InheritedEventHandler<DomainObjectChangeEventArgs>> GetImmediatelyInheritedChangingEvents()
        {
            foreach (Type subType in this.ImmediateSubtypes)
            {
                yield return ((AbstractOdtFacadeAccessor)Host.Admin.GetFacadeAccessor(subType)).ChangingEvent;
            }
        }

        /// <summary>
        /// Same as the Changing variant, but yields each immediate subtype accessor's Changed
        /// event.
        /// </summary>
        private IEnumerable<InheritedEventHandler<DomainObjectChangeEventArgs>> GetImmediatelyInheritedChangedEvents()
        {
            foreach (Type subType in this.ImmediateSubtypes)
            {
                yield return ((AbstractOdtFacadeAccessor)Host.Admin.GetFacadeAccessor(subType)).ChangedEvent;
            }
        }

        /// <summary>
        /// Direct subtypes only, not deeper ones; this list feeds event wiring and is the starting
        /// queue for GetConcreteSubTypes. An empty list means the type has no subtypes.
        /// </summary>
        protected abstract IList<Type> ImmediateSubtypes
        {
            get;
        }
        #endregion

        #region Casting and materialization
        /// <summary>
        /// The impl accessor of the object's own data source decides whether its impl can be cast
        /// to BridgeInterfaceType.
        /// </summary>
        public bool CanCast(IDomainObject facadeObject)
        {
            INuDataSource exportSource = facadeObject.DataSource;

            ImplAccessor<BridgeInterfaceType> exportAccessor
                = (ImplAccessor<BridgeInterfaceType>)Host.Admin.GetImplAccessor(exportSource, typeof(BridgeInterfaceType));

            return exportAccessor.CanCast((AbstractDOGObject)Host.Admin.ToImpl(facadeObject));
        }

        /// <summary>
        /// Repeats the accessor lookup done in CanCast, converts the impl with CastImpl and wraps
        /// the result as a facade; if the cast is not allowed, an ArgumentException names the
        /// runtime type and the target type.
        /// </summary>
        public FacadeType Cast(IDomainObject facadeObject)
        {
            if (CanCast(facadeObject))
            {
                INuDataSource exportSource = facadeObject.DataSource;

                ImplAccessor<BridgeInterfaceType> exportAccessor
                    = (ImplAccessor<BridgeInterfaceType>)Host.Admin.GetImplAccessor(exportSource, typeof(BridgeInterfaceType));

                IDomainObjectImpl impl
                    = exportAccessor.CastImpl((AbstractDOGObject)Host.Admin.ToImpl(facadeObject));

                return (FacadeType)Host.Admin.ToFacade(impl);
            }
            else
            {
                throw new ArgumentException(ResourceHelper.Exception_UnexpectedRootModelType(facadeObject.GetType().ToString(),
                                                                                             typeof(FacadeType).Name),
                                                                                             "facadeObject");
            }
        }
        #endregion

        #region IFacadeFactory Members

        /// <summary>
        /// Subclasses build the concrete facade for a given impl; the host's ToFacade path calls
        /// into this factory.
        /// </summary>
        public abstract FacadeType Materialize(BridgeInterfaceType domainObjectImpl);

        /// <summary>
        /// Untyped entry point: the impl must implement BridgeInterfaceType, or an
        /// ArgumentException naming both the expected and the actual type is thrown.
        /// </summary>
        IDomainObject IFacadeFactory.Materialize(IDomainObjectImpl domainObjectImpl)
        {
            if (domainObjectImpl is BridgeInterfaceType)
            {
                return Materialize((BridgeInterfaceType)domainObjectImpl);
            }

            string message = ResourceHelper.Exception_IncorrectBridgeInterfaceImplementation(typeof(BridgeInterfaceType).FullName,
                domainObjectImpl.GetType().FullName);

            throw new ArgumentException(message);
        }
        #endregion

        #region IFacadeAccessor Members

        /// <summary>
        /// Resolves the data source from the data object's DurableId, then reuses a cached impl if
        /// the accessor has a non-null one for that id. If HasImpl is true but GetImpl returns
        /// null, or HasImpl is false, a new impl is created from the data object.
        /// </summary>
        public FacadeType Materialize(IDictionaryObjectEx dataObject)
        {
            if (dataObject == null)
            {
                throw new ArgumentNullException("dataObject");
            }

            INuDataSource dataSource = NuDataManager.DataSourceManager.GetSource(dataObject.DurableId.Source);

            ImplAccessor<BridgeInterfaceType> implAccessor = (ImplAccessor<BridgeInterfaceType>)Host.Admin.GetImplAccessor(dataSource, typeof(BridgeInterfaceType));

            BridgeInterfaceType impl;

            if (implAccessor.HasImpl(dataObject.DurableId))
            {
                impl = implAccessor.GetImpl(dataObject.DurableId);
                if (impl == null)
                {
                    impl = (BridgeInterfaceType)implAccessor.CreateImpl(dataObject);
                }
            }
            else
            {
                impl = (BridgeInterfaceType)implAccessor.CreateImpl(dataObject);
            }

            return (FacadeType)Host.Admin.ToFacade(impl);
        }

        /// <summary>
        /// ToArray enumerates the source sequence exactly once and gives the count for presizing;
        /// facades are added in the same order as the impls.
        /// </summary>
        protected ICollection<FacadeType> GetFacadesFromImpls(IEnumerable<BridgeInterfaceType> impls)
        {
            BridgeInterfaceType[] implArr = impls.ToArray();

            List<FacadeType> list = new List<FacadeType>(implArr.Count());
            foreach (BridgeInterfaceType impl in implArr)
            {
                FacadeType facade = (FacadeType)Host.Admin.ToFacade(impl);

                list.Add(facade);
            }

            return list;
        }

        /// <summary>
        /// A concrete facade type reads every impl from its own data-source factory, while an
        /// abstract type cannot have its own instances and merges the results of all concrete
        /// subtypes instead.
        /// </summary>
        public virtual ICollection<FacadeType> GetAll(INuDataSource source)
        {
            ICollection<FacadeType> items = null;

            if (!typeof(FacadeType).IsAbstract)
            {
                IImplFactory<BridgeInterfaceType> implFactory = (IImplFactory<BridgeInterfaceType>)Host.Admin.GetImplAccessor(source, typeof(BridgeInterfaceType));

                ICollection<BridgeInterfaceType> impls = implFactory.GetAllImpl();

                items = GetFacadesFromImpls(impls);
            }
            else
            {
                items = this.MultipleGetAll(source);
            }
            return items;
        }

        #endregion

        #region ITypelessFacadeAccessor Members
        IList<Type> FacadeAccessor.ITypelessFacadeAccessor.ImmediateSubTypes
        {
            get { return this.ImmediateSubtypes; }
        }

        /// <summary>
        /// Yields all the instantiable concrete subtypes of this accessor's type.
        /// </summary>
        private IList<Type> GetConcreteSubTypes()
        {
            // Breadth-first walk of the subtype tree that collects only non-abstract types; the
            // accessor's own type is never included. Example: if ImmediateSubtypes is [B, C], B is
            // abstract with subtype D, and C is concrete, the queue runs B (skipped, D queued), C
            // (added), D (added), giving [C, D].
            List<Type> result = new List<Type>();

            Queue<Type> workingSet = new Queue<Type>(this.ImmediateSubtypes);

            while (workingSet.Count > 0)
            {
                Type acc = workingSet.Dequeue();

                if (!acc.IsAbstract)
                {
                    result.Add(acc);
                }

                // The subtype's accessor is asked for its own immediate subtypes, which is how the
                // walk goes deeper than one level.
                FacadeAccessor.ITypelessFacadeAccessor fa = Host.GetFacadeAccessor(acc) as FacadeAccessor.ITypelessFacadeAccessor;

                foreach (Type subType in fa.ImmediateSubTypes)
                {
                    workingSet.Enqueue(subType);
                }
            }

            return result;
        }

        /// <summary>
        /// Collects the instances of every concrete subtype through each one's typeless GetAll;
        /// each item is converted with an as-cast to FacadeType.
        /// </summary>
        private ICollection<FacadeType> MultipleGetAll(INuDataSource source)
        {
            List<FacadeType> results = new List<FacadeType>();

            // An empty property array makes each subtype's GetAll(source, names) take its plain
            // GetAll branch, so nothing is primed.
            string[] PropertyNames = new string[] { };

            // Yield the instances of all concrete subtypes
            foreach (Type accType in this.GetConcreteSubTypes())
            {
                FacadeAccessor.ITypelessFacadeAccessor accessor = Host.GetFacadeAccessor(accType) as FacadeAccessor.ITypelessFacadeAccessor;

                foreach (object item in accessor.GetAll(source, PropertyNames))
                {
                    results.Add(item as FacadeType);
                }
            }
            return results;
        }

        /// <summary>
        /// Finds the criteria class by its CLR nested-type name, using the runtime accessor type:
        /// for an accessor X.FooAccessor it looks for "X.FooAccessor+QueryCriteria" in the same
        /// assembly. The type is cached, but a new instance is made on every call through its
        /// parameterless constructor.
        /// </summary>
        public AbstractQueryCriteria CreateQueryCriteria()
        {
            if (m_AbstractQueryType == null)
            {
                // grab it by name.
                string qtName = String.Format("{0}+QueryCriteria", GetType().FullName);
                m_AbstractQueryType = GetType().Assembly.GetType(qtName);
            }
            return Activator.CreateInstance(m_AbstractQueryType) as AbstractQueryCriteria;
        }

        /// <summary>
        /// A null or empty name list falls back to the plain GetAll. Otherwise a freshly created
        /// criteria object is queried, with the names passed as properties to prime.
        /// </summary>
        public virtual ICollection<FacadeType> GetAll(INuDataSource source, string[] propertyNames)
        {
            if (propertyNames == null || propertyNames.Length == 0)
                return this.GetAll(source);

            return this.Query(source, this.CreateQueryCriteria(), propertyNames);
        }

        /// <summary>
        /// Concrete types query their own impl accessor and pass the prime properties along;
        /// abstract types spread the query over their concrete subtypes.
        /// </summary>
        protected ICollection<FacadeType> Query(INuDataSource dataSource, AbstractQueryCriteria criteria, string[] primeProperties)
        {
            ICollection<FacadeType> items = null;

            if (!typeof(FacadeType).IsAbstract)
            {
                ImplAccessor<BridgeInterfaceType> implAccessor
                    = (ImplAccessor<BridgeInterfaceType>)Host.Admin.GetImplAccessor(dataSource, typeof(BridgeInterfaceType));

                IDomainObjectCollection<BridgeInterfaceType> impls = implAccessor.Query(criteria, primeProperties);

                items = GetFacadesFromImpls(impls);
            }
            else
            {
                items = this.MultipleQuery(dataSource, criteria, primeProperties);
            }

            return items;
        }

        /// <summary>
        /// Same as the priming overload, but it calls the impl accessor's Query without properties,
        /// and the abstract path passes null for them.
        /// </summary>
        protected ICollection<FacadeType> Query(INuDataSource dataSource, AbstractQueryCriteria criteria)
        {
            ICollection<FacadeType> items = null;

            if (!typeof(FacadeType).IsAbstract)
            {
                ImplAccessor<BridgeInterfaceType> implAccessor
                    = (ImplAccessor<BridgeInterfaceType>)Host.Admin.GetImplAccessor(dataSource, typeof(BridgeInterfaceType));
                IDomainObjectCollection<BridgeInterfaceType> impls = implAccessor.Query(criteria);

                items = GetFacadesFromImpls(impls);
            }
            else
            {
                items = this.MultipleQuery(dataSource, criteria, null);
            }

            return items;
        }

        /// <summary>
        /// For each concrete subtype, the criteria are rebuilt as that subtype's own criteria type
        /// and then run through its typeless Query, which chooses the priming overload only when
        /// names are given.
        /// </summary>
        private ICollection<FacadeType> MultipleQuery(INuDataSource dataSource, AbstractQueryCriteria criteria, string[] primeProperties)
        {
            List<FacadeType> results = new List<FacadeType>();

            foreach (Type accType in this.GetConcreteSubTypes())
            {
                FacadeAccessor.ITypelessFacadeAccessor accessor = Host.GetFacadeAccessor(accType) as FacadeAccessor.ITypelessFacadeAccessor;

                // The subtype accessor runs criteria of its own nested QueryCriteria type, so the
                // values are copied across instead of passing this accessor's criteria object as
                // it is.
                AbstractQueryCriteria promotedCriteria = this.PromoteCriteriaToSubType(accessor, criteria);

                foreach (object item in accessor.Query(dataSource, promotedCriteria, primeProperties))
                {
                    results.Add(item as FacadeType);
                }
            }

            return results;

        }

        /// <summary>
        /// Builds an empty criteria object of the subtype's type and copies the caller's values
        /// into it. Dictionary-based criteria copy only the keys whose values are not null; other
        /// criteria copy each public field by name through reflection.
        /// </summary>
        private AbstractQueryCriteria PromoteCriteriaToSubType(FacadeAccessor.ITypelessFacadeAccessor accessor,
                                                               AbstractQueryCriteria criteria)
        {
            AbstractQueryCriteria result = accessor.CreateQueryCriteria();
            AbstractQCDictionaryBase dictResult = result as AbstractQCDictionaryBase;

            if (dictResult != null)
            {
                AbstractQCDictionaryBase dictCriteria = criteria as AbstractQCDictionaryBase;
                // Entries with null values are skipped, so the subtype criteria keep their own
                // defaults for those keys.
                foreach (KeyValuePair<string, object> item in dictCriteria)
                {
                    if (item.Value != null)
                    {
                        (result as AbstractQCDictionaryBase)[item.Key] = (criteria as AbstractQCDictionaryBase)[item.Key];
                    }
                }
            }
            else // result is the r-s query object
            {
                // Each public field of the source criteria type is looked up by the same name on
                // the subtype criteria type, and its value is copied over.
                Type queryObjectType = result.GetType();
                FieldInfo[] criteriaFields = criteria.GetType().GetFields();
                foreach (var item in criteriaFields)
                {
                    queryObjectType.GetField(item.Name).SetValue(result, item.GetValue(criteria));
                }
            }
            // copy properties from source criteria to dest criteria
            return result;
        }

        /// <summary>
        /// Runs the full query and counts the facades it builds, so the cost is the same as running
        /// the query itself.
        /// </summary>
        protected int QueryCount(INuDataSource dataSource, AbstractQueryCriteria criteria)
        {
            return this.Query(dataSource, criteria).Count;
        }

        /// <summary>
        /// Builds the select query through the impl accessor of the data source without running it;
        /// the parameter bindings come back through the out argument.
        /// </summary>
        protected ISelectQuery GetQuery(INuDataSource dataSource, AbstractQueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            ImplAccessor<BridgeInterfaceType> implAccessor
                   = (ImplAccessor<BridgeInterfaceType>)Host.Admin.GetImplAccessor(dataSource, typeof(BridgeInterfaceType));

            return implAccessor.MakeQuery(criteria, out parameterBindings);
        }

        /// <summary>
        /// Null input primes nothing, but a new PrimeContext is still returned. When concrete
        /// subtypes exist, objects are grouped by runtime type: those exactly of FacadeType are
        /// primed here per data source, and each other type is handed to the host's accessor for
        /// that type. Without subtypes, grouping is by data source only.
        /// </summary>
        public IDisposable PrimeProperties(IEnumerable<FacadeType> facadeObjects, params string[] properties)
        {
            if (facadeObjects != null)
            {
                if (this.GetConcreteSubTypes().Count > 0)
                {
                    foreach (var typeGrouping in facadeObjects.GroupBy(x => x.GetType()))
                    {
                        if (typeGrouping.Key == typeof(FacadeType))
                        {
                            foreach (var sourceGrouping in typeGrouping.GroupBy(x => x.DataSource))
                            {
                                ImplAccessor<BridgeInterfaceType> implAccessor = (ImplAccessor<BridgeInterfaceType>)Host.Admin.GetImplAccessor(sourceGrouping.Key, typeof(BridgeInterfaceType));
                                implAccessor.PrimeProperties(Host.Admin.ToImpls<BridgeInterfaceType>(sourceGrouping), properties);
                            }
                            // Skips the delegation below, because objects of exactly this type
                            // have already been primed by this accessor.
                            continue;
                        }
                        FacadeAccessor.ITypelessFacadeAccessor accessor = (FacadeAccessor.ITypelessFacadeAccessor)Host.Admin.GetFacadeAccessor(typeGrouping.Key);
                        accessor.PrimeProperties(typeGrouping, properties);
                    }
                }
                else
                {
                    // Each data source has its own impl accessor, so the objects are primed in one
                    // batch per source.
                    foreach (var sourceGrouping in facadeObjects.GroupBy(x => x.DataSource))
                    {
                        ImplAccessor<BridgeInterfaceType> accessor = (ImplAccessor<BridgeInterfaceType>)Host.Admin.GetImplAccessor(sourceGrouping.Key, typeof(BridgeInterfaceType));
                        accessor.PrimeProperties(Host.Admin.ToImpls<BridgeInterfaceType>(sourceGrouping), properties);
                    }
                }
            }
            return new PrimeContext();
        }

        /// <summary>
        /// Groups the input by data source and asks each source's impl accessor to prime the named
        /// relationship for that group's impls. The related impls it returns are converted to
        /// facades; null input gives an empty list.
        /// </summary>
        public ICollection<IDomainObject> PrimeRelationship(IEnumerable<FacadeType> facadeObjects, string relationshipName, string[] propertyNames)
        {
            List<IDomainObjectImpl> primedImpls = new List<IDomainObjectImpl>();
            if (facadeObjects != null)
            {
                foreach (var sourceGrouping in facadeObjects.GroupBy(x => x.DataSource))
                {
                    ImplAccessor<BridgeInterfaceType> accessor = (ImplAccessor<BridgeInterfaceType>)Host.Admin.GetImplAccessor(sourceGrouping.Key, typeof(BridgeInterfaceType));
                    primedImpls.AddRange(accessor.PrimeRelationship(sourceGrouping.Select(x=>Host.Admin.ToImpl<BridgeInterfaceType>(x)), relationshipName, propertyNames));
                }
            }
            return primedImpls.Select(x => Host.Admin.ToFacade(x)).ToList();
        }

        /// <summary>
        /// An object that is not in a transaction counts as successfully actualized, with no
        /// exceptions. Any exception thrown along the way is caught and returned as the only entry,
        /// with a result of false.
        /// </summary>
        public bool Actualize(FacadeType facadeObject, out IList<Exception> exceptions)
        {
            try
            {
                INuTransaction transaction = NuDataManager.TransactionManager.GetTransaction(facadeObject);
                if (transaction == null)
                {
                    exceptions = new Exception[0];
                    return true;
                }

                ImplAccessor<BridgeInterfaceType> implAccessor
                    = (ImplAccessor<BridgeInterfaceType>)Host.Admin.GetImplAccessor(facadeObject, typeof(BridgeInterfaceType));

                // The impl accessor is chosen from the object itself, so actualization runs in the
                // data source that holds it.
                return implAccessor.ActualizeImpl(transaction, ((IDomainObject)facadeObject).Implementation, out exceptions);
            }
            catch (Exception ex)
            {
                exceptions = new Exception[] { ex };
                return false;
            }
        }

        public bool Actualize(IEnumerable<FacadeType> facadeObjects, out IList<Exception> exceptions)
        {
            return this.ActualizeInternal(facadeObjects, out exceptions);
        }

        /// <summary>
        /// Takes an untyped sequence, so an element that is not a FacadeType fails in the foreach
        /// cast, is caught, and is reported. Objects without a transaction are skipped. All the
        /// rest must share one transaction instance and one impl accessor by reference. Example:
        /// three facades, two in transaction T through accessor A and one in none, give one
        /// ActualizeImpl call on A in T with two impls.
        /// </summary>
        private bool ActualizeInternal(IEnumerable facadeObjects, out IList<Exception> exceptions)
        {
            // The out parameter must be assigned on every path; the catch block and the early
            // return both overwrite it, and so does ActualizeImpl.
            exceptions = null;
            try
            {
                ImplAccessor<BridgeInterfaceType> commonAccessor = null;
                INuTransaction commonTransaction = null;
                List<IDomainObjectImpl> impls = new List<IDomainObjectImpl>();

                foreach (FacadeType facadeObject in facadeObjects)
                {
                    INuTransaction transaction = NuDataManager.TransactionManager.GetTransaction(facadeObject);
                    if (transaction != null)
                    {
                        if (commonTransaction == null)
                        {
                            commonTransaction = transaction;
                        }
                        else if (!ReferenceEquals(commonTransaction, transaction))
                        {
                            throw new Exception("Inconsistent transactions for the given facadeObjects");
                        }

                        ImplAccessor<BridgeInterfaceType> accessor
                            = Host.Admin.GetImplAccessor(facadeObject, typeof(BridgeInterfaceType)) as ImplAccessor<BridgeInterfaceType>;
                        if (accessor == null)
                        {
                            throw new Exception("Missing accessors for the given facadeObjects");
                        }

                        if (commonAccessor == null)
                        {
                            commonAccessor = accessor;
                        }
                        else if (!ReferenceEquals(commonAccessor, accessor))
                        {
                            throw new Exception("Inconsistent accessors for the given facadeObjects");
                        }

                        impls.Add(((IDomainObject)facadeObject).Implementation);
                    }
                }

                // When no object was in a transaction, the call succeeds with no exceptions and
                // ActualizeImpl is not called.
                if (impls.Count <= 0)
                {
                    exceptions = new Exception[0];
                    return true;
                }

                // commonAccessor is set whenever at least one impl was added, so after the count
                // check it is not null, and the batch goes to a single ActualizeImpl call.
                return commonAccessor != null && commonAccessor.ActualizeImpl(commonTransaction, (IEnumerable)impls, out exceptions);
            }
            catch (Exception ex)
            {
                exceptions = new Exception[] { ex };
            }

            return false;
        }

        bool FacadeAccessor.ITypelessFacadeAccessor.Actualize(IDomainObject facadeObject, out IList<Exception> exceptions)
        {
            // The as-cast passes null to the typed Actualize if the object is not a FacadeType.
            return this.Actualize(facadeObject as FacadeType, out exceptions);
        }

        bool FacadeAccessor.ITypelessFacadeAccessor.Actualize(IEnumerable facadeObjects, out IList<Exception> exceptions)
        {
            // Goes straight to the untyped batch logic, whose foreach does the per-element cast to
            // FacadeType.
            return this.ActualizeInternal(facadeObjects, out exceptions);
        }

        IDomainObject FacadeAccessor.ITypelessFacadeAccessor.Create(INuDataSource dataSource)
        {
            return this.Create(dataSource);
        }

        IDomainObject FacadeAccessor.ITypelessFacadeAccessor.Create(INuDataSource dataSource, object[] initValuePairs)
        {
            return this.Create(dataSource, initValuePairs);
        }

        IDomainObject FacadeAccessor.ITypelessFacadeAccessor.CreateInstance(INuDataSource dataSource, object[] initValuePairs)
        {
            return this.CreateInstance(dataSource, initValuePairs);
        }

        IDomainObject FacadeAccessor.ITypelessFacadeAccessor.CreateVersionWithContext(IDomainObject facade, string versionInfo, object cloningContext, INuDataSource targetDataSource)
        {
            // A facade of another type becomes null through the as-cast before it reaches the
            // typed CreateVersionWithContext.
            return this.CreateVersionWithContext(facade as FacadeType, versionInfo, cloningContext, targetDataSource);
        }

        bool FacadeAccessor.ITypelessFacadeAccessor.Delete(IDomainObject facadeObject)
        {
            return this.Delete(facadeObject as FacadeType);
        }

        IEnumerable FacadeAccessor.ITypelessFacadeAccessor.GetAll(INuDataSource dataSource, string[] propertyNames)
        {
            return this.GetAll(dataSource, propertyNames);
        }

        AbstractQueryCriteria FacadeAccessor.ITypelessFacadeAccessor.CreateQueryCriteria()
        {
            return this.CreateQueryCriteria();
        }

        IEnumerable FacadeAccessor.ITypelessFacadeAccessor.Query(INuDataSource dataSource, AbstractQueryCriteria criteria, string[] propertyNames)
        {
            // Chooses the priming query overload only when property names are given; otherwise it
            // runs the plain query.
            if (propertyNames != null && propertyNames.Length != 0)
            {
                return this.Query(dataSource, criteria, propertyNames);
            }

            return this.Query(dataSource, criteria);
        }

        int FacadeAccessor.ITypelessFacadeAccessor.QueryCount(INuDataSource dataSource, AbstractQueryCriteria criteria)
        {
            return this.QueryCount(dataSource, criteria);
        }

        IDisposable FacadeAccessor.ITypelessFacadeAccessor.PrimeProperties(IEnumerable facadeObjects, params string[] properties)
        {
            // Elements that are not FacadeType are dropped without error, and the rest are copied
            // into a list, so the typed method may enumerate it more than once.
            return this.PrimeProperties(facadeObjects.OfType<FacadeType>().ToList(), properties);
        }

        ICollection<IDomainObject> FacadeAccessor.ITypelessFacadeAccessor.PrimeRelationship(IEnumerable facadeObjects, string relationshipName, string[] propertyNames)
        {
            // OfType filters lazily; elements that are not FacadeType are dropped before grouping
            // by data source.
            return this.PrimeRelationship(facadeObjects.OfType<FacadeType>(), relationshipName, propertyNames);
        }
        #endregion
    }
}
