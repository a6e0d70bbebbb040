/*
 * Connects hosted domain-object facades (IDomainObject) with their implementation objects
 * (IDomainObjectImpl), and keeps the registries that this depends on. It converts in both
 * directions. Facade to implementation reads the facade's Implementation property and passes over
 * null objects. Implementation to facade is done by the injected Factory, which also holds
 * registered facades, facade caches and proxy fix-ups. Each facade accessor is registered in the
 * FacadeFactoryManager and in the TypeAdmin at once, and conversions to a type are refused until
 * the TypeAdmin knows that type. Implementation accessors are kept per data source and interface
 * type in the ImplAccessorManager. Identifiable facades are built around a ProxyId key made from a
 * data-source manager, a durable id and the types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;

using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal;
using Velroren.Production.Engineering.Model.Infrastructure.NullObject;
using Velroren.Production.Engineering.Model.Infrastructure.NullObject.Internal;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin.Internal
{
    /// <summary>
    /// Holds no state of its own beyond the four collaborators given at construction; every public
    /// operation validates its arguments and then delegates to one or more of them.
    /// </summary>
    internal sealed class DomainObjectAdmin : IDomainObjectAdmin
    {
        /// <summary>
        /// Looks up facade factories by interface type or by domain object type; registration and
        /// unregistration here are always paired with the TypeAdmin.
        /// </summary>
        private readonly FacadeFactoryManager m_FacadeFactoryMgr;
        /// <summary>
        /// Builds facades from implementations and keeps the facades registered by unique id, plus
        /// the per-data-source facade caches.
        /// </summary>
        private readonly Factory m_Factory;
        /// <summary>
        /// Stores implementation accessors per data source and interface type.
        /// </summary>
        private readonly ImplAccessorManager m_ImplAccessorMgr;
        /// <summary>
        /// Maps domain object types to interface types; its HasType answer decides which domain
        /// object types the conversion methods accept.
        /// </summary>
        private readonly TypeAdmin m_TypeAdmin;

        /// <summary>
        /// Stores the collaborators as given, without null checks, so a null argument only fails
        /// later when a method uses it.
        /// </summary>
        internal DomainObjectAdmin(
            Factory factory, 
            FacadeFactoryManager facadeFactoryManager, 
            ImplAccessorManager ImplAccessorManagerMgr, 
            TypeAdmin typeAdmin)
        {
            m_Factory = factory;
            m_FacadeFactoryMgr = facadeFactoryManager;
            m_ImplAccessorMgr = ImplAccessorManagerMgr;
            m_TypeAdmin = typeAdmin;
        }

        /// <summary>
        /// Returns the implementation behind a facade cast to TInterface, or default when the
        /// facade is null or its implementation is an INullObject. The cast goes through object and
        /// is not checked, so an implementation that does not implement TInterface throws
        /// InvalidCastException. A null Implementation comes back as null.
        /// </summary>
        private static TInterface GetBridge<TInterface>(IDomainObject obj)
        {
            if (obj != null)
            {
                if (obj.Implementation is INullObject)
                {
                    return default(TInterface);
                }
                return (TInterface)(object)obj.Implementation;
            }
            return default(TInterface);
        }

        /// <summary>
        /// Collects the non-null implementations of the given facades into a new array whose
        /// element type is interfaceType. Null facades and facades backed by null objects are
        /// dropped, so five facades with two null objects give an array of three.
        /// ArrayList.ToArray(Type) throws InvalidCastException when an element is not of
        /// interfaceType. The 'as' makes the result null when interfaceType is a value type or does
        /// not derive from IDomainObjectImpl.
        /// </summary>
        private static IDomainObjectImpl[] GetBridges(IDomainObject[] objects, Type interfaceType)
        {
            ArrayList results;
            if (objects != null)
            {
                results = new ArrayList(objects.Length);
                foreach (IDomainObject o in objects)
                {
                    IDomainObjectImpl oB = GetBridge<IDomainObjectImpl>(o);
                    if (oB != null)
                    {
                        results.Add(oB);
                    }
                }
            }
            else
            {
                results = new ArrayList(0);
            }
            return results.ToArray(interfaceType) as IDomainObjectImpl[];
        }

        /// <summary>
        /// Builds the untyped collection the same way: each element is cast to IDomainObject by the
        /// foreach, and nulls and null-object implementations are left out. A null input gives an
        /// empty ArrayList, never null.
        /// </summary>
        private static ICollection GetBridges(IEnumerable objects)
        {
            ArrayList results;
            if (objects != null)
            {
                results = new ArrayList();
                foreach (IDomainObject o in objects)
                {
                    IDomainObjectImpl oB = GetBridge<IDomainObjectImpl>(o);
                    if (oB != null)
                    {
                        results.Add(oB);
                    }
                }
            }
            else
            {
                results = new ArrayList(0);
            }
            return results;
        }

        /// <summary>
        /// Typed form of the same filter. Each element goes through GetBridge&lt;TInterface&gt;, so
        /// an implementation of the wrong type throws instead of being skipped.
        /// </summary>
        private static ICollection<TInterface> GetBridges<TInterface>(IEnumerable objects)
        {
            List<TInterface> results;
            if (objects != null)
            {
                results = new List<TInterface>();
                foreach (IDomainObject o in objects)
                {
                    TInterface oB = GetBridge<TInterface>(o);
                    if (oB != null)
                    {
                        results.Add(oB);
                    }
                }
            }
            else
            {
                results = new List<TInterface>(0);
            }
            return results;
        }

        /// <summary>
        /// Gives null for a null facade or a facade backed by a null object.
        /// </summary>
        public IDomainObjectImpl ToImpl(IDomainObject obj)
        {
            return GetBridge<IDomainObjectImpl>(obj);
        }

        /// <summary>
        /// Like the untyped ToImpl, but the cast to TInterface is unchecked and throws when the
        /// implementation is of another type.
        /// </summary>
        public TInterface ToImpl<TInterface>(
            IDomainObject obj) where TInterface : class, IDomainObjectImpl
        {
            return GetBridge<TInterface>(obj);
        }

        /// <summary>
        /// Unlike ToImpl, this tests the type and does not filter null objects. A facade backed by
        /// a null object that implements TInterface gives that null object here but null from
        /// ToImpl. An implementation of a different type gives null, not an exception.
        /// </summary>
        public TInterface GetImpl<TInterface>(IDomainObject obj) where TInterface : class, IDomainObjectImpl
        {
            if (obj == null)
            {
                return default(TInterface);
            }
            if (obj.Implementation is TInterface)
            {
                return (TInterface)obj.Implementation;
            }
            return default(TInterface);
        }

        /// <summary>
        /// Only interfaceType is checked for null here; a null objects array gives an empty array
        /// of that type.
        /// </summary>
        public IDomainObjectImpl[] ToImpls(IDomainObject[] objects, Type interfaceType)
        {
            ArgumentValidation.CheckForNullReference(interfaceType, "interfaceType");

            return GetBridges(objects, interfaceType);
        }

        /// <summary>
        /// Validates all elements before converting any of them, so a wrong element causes an
        /// exception and never a partial result. Null elements pass the check and are then dropped.
        /// The sequence is enumerated twice, once here and once in GetBridges.
        /// </summary>
        public ICollection ToImpls(IEnumerable objects)
        {
            if (objects != null)
            {
                foreach (object o in objects)
                {
                    if (o != null)
                    {
                        if (!(o is IDomainObject))
                        {
                            throw new ArgumentException("One or more object is not a hosted domain object", "objects");
                        }
                    }
                }
            }
            return GetBridges(objects);
        }

        /// <summary>
        /// Same two-pass check as the untyped overload, with the typed conversion, which casts each
        /// implementation to TInterface.
        /// </summary>
        public ICollection<TInterface> ToImpls<TInterface>(IEnumerable objects)
            where TInterface : class, IDomainObjectImpl
        {
            if (objects != null)
            {
                foreach (object o in objects)
                {
                    if (o != null)
                    {
                        if (!(o is IDomainObject))
                        {
                            throw new ArgumentException("One or more object is not a hosted domain object", "objects");
                        }
                    }
                }
            }
            return GetBridges<TInterface>(objects);
        }

        /// <summary>
        /// Asks the factory for the facade already tied to this implementation; no type check is
        /// made.
        /// </summary>
        public IDomainObject GetFacade(IDomainObjectImpl impl)
        {
            ArgumentValidation.CheckForNullReference(impl, "impl");
            return m_Factory.GetFacade(impl);
        }

        /// <summary>
        /// Public untyped entry to the checked conversion below.
        /// </summary>
        public IDomainObject ToFacade(IDomainObjectImpl impl, Type domainObjectType)
        {
            return ToFacade<IDomainObject>(impl, domainObjectType);
        }

        /// <summary>
        /// Refuses domain object types the TypeAdmin does not know, except DomainObjectBase itself,
        /// which SupportsType always allows. The factory's result is cast to TFacade, so a facade
        /// of another type throws InvalidCastException.
        /// </summary>
        private TFacade ToFacade<TFacade>(IDomainObjectImpl impl, Type domainObjectType) where TFacade : class, IDomainObject
        {
            ArgumentValidation.CheckForNullReference(domainObjectType, "domainObjectType");
            if (!SupportsType(domainObjectType))
            {
                throw new NotFoundException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.UnknownfacadeType, domainObjectType));
            }
            return (TFacade)m_Factory.ToFacade(impl, domainObjectType);
        }

        /// <summary>
        /// Lets the factory choose the facade type from the implementation alone. A null
        /// implementation gives null, but a null from the factory for a real implementation is
        /// treated as a failure. The exception message names the implementation's InterfaceType, or
        /// no type when that is null.
        /// </summary>
        public IDomainObject ToFacade(IDomainObjectImpl impl)
        {
            if (impl == null)
            {
                return null;
            }

            IDomainObject domainObject = m_Factory.ToFacade(impl);

            if (domainObject == null)
            {
                Type tType = impl.InterfaceType;
                if (tType == null)
                {
                    throw new HostingException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.UnableToMaterializeFacade, string.Empty));
                }
                throw new HostingException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.UnableToMaterializeFacade, tType));
            }
            return domainObject;
        }

        /// <summary>
        /// Goes through the private checked overload with typeof(TFacade), so TFacade must be
        /// registered or be DomainObjectBase.
        /// </summary>
        public TFacade ToFacade<TFacade>(IDomainObjectImpl impl) where TFacade : class, IDomainObject
        {
            return (TFacade)ToFacade<TFacade>(impl, typeof(TFacade));
        }

        /// <summary>
        /// ToFacades 
        /// </summary>
        /// <param name="implementations">IEnumerable</param>
        /// <param name="domainObjectType">domainObjectType</param>
        /// <returns>ICollection (of matching facade objects for the given impl)</returns>
        public ICollection ToFacades(IEnumerable implementations, Type domainObjectType)
        {
            // Validates the requested type the same way as the single-object conversion before the
            // factory converts the whole sequence.
            ArgumentValidation.CheckForNullReference(domainObjectType, "domainObjectType");
            if (!SupportsType(domainObjectType))
            {
                throw new NotFoundException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.UnknownfacadeType, domainObjectType));
            }

            return GetFacades(implementations, domainObjectType);
        }

        /// <summary>
        /// Unchecked delegation used only after ToFacades has checked the type.
        /// </summary>
        private ICollection GetFacades(IEnumerable implementations, Type domainObjectType)
        {
            return m_Factory.ToFacades(implementations, domainObjectType);
        }

        /// <summary>
        /// Unchecked typed delegation; the caller checks TFacade first.
        /// </summary>
        private ICollection<TFacade> GetFacades<TFacade>(IEnumerable implementations)
        {
            return m_Factory.ToFacades<TFacade>(implementations);
        }

        /// <summary>
        /// No null check is needed for the type here because typeof(TFacade) is never null.
        /// </summary>
        public ICollection<TFacade> ToFacades<TFacade>(IEnumerable implementations) where TFacade : class, IDomainObject
        {
            if (!SupportsType(typeof(TFacade)))
            {
                throw new NotFoundException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.UnknownfacadeType, typeof(TFacade)));
            }
            return GetFacades<TFacade>(implementations);
        }

        /// <summary>
        /// Array form of the checked bulk conversion; what happens to null implementations is up to
        /// the factory.
        /// </summary>
        public IDomainObject[] ToFacades(IDomainObjectImpl[] implementations, Type domainObjectType)
        {
            ArgumentValidation.CheckForNullReference(domainObjectType, "domainObjectType");
            if (!SupportsType(domainObjectType))
            {
                throw new NotFoundException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.UnknownfacadeType, domainObjectType));
            }

            return m_Factory.ToFacades(implementations, domainObjectType);
        }

        /// <summary>
        /// All three arguments and the data source's Id must be non-null; a null Id is reported
        /// against the dataSource parameter.
        /// </summary>
        public void RegisterImplAccessor(INuDataSource dataSource, Type interfaceType, IImplAccessor accessor)
        {
            ArgumentValidation.CheckForNullReference(dataSource, "dataSource");
            ArgumentValidation.CheckForNullReference(interfaceType, "interfaceType");
            ArgumentValidation.CheckForNullReference(accessor, "accessor");
            ArgumentValidation.CheckForNullReference(dataSource.Id, "dataSource");

            m_ImplAccessorMgr.RegisterImplAccessor(dataSource, interfaceType, accessor);
        }

        /// <summary>
        /// Delegates without argument checks, so null handling is left to the manager.
        /// </summary>
        public void CopyImplAccessors(INuDataSource dataSourceExistine, INuDataSource dataSource)
        {
            m_ImplAccessorMgr.CopyImplAccessors(dataSourceExistine, dataSource);
        }

        /// <summary>
        /// Removes the accessors registered for this data source, after the same Id check as
        /// registration.
        /// </summary>
        public void UnregisterImplAccessors(INuDataSource dataSource)
        {
            ArgumentValidation.CheckForNullReference(dataSource, "dataSource");
            ArgumentValidation.CheckForNullReference(dataSource.Id, "dataSource");

            m_ImplAccessorMgr.UnregisterImplAccessors(dataSource);
        }

        /// <summary>
        /// Hands the data source to the manager's RemoveKey instead of its UnregisterImplAccessors,
        /// after the usual null and Id checks.
        /// </summary>
        public void RemoveDataSourceOnly(INuDataSource dataSource)
        {
            ArgumentValidation.CheckForNullReference(dataSource, "dataSource");
            ArgumentValidation.CheckForNullReference(dataSource.Id, "dataSource");

            m_ImplAccessorMgr.RemoveKey(dataSource);
        }

        public void UnregisterImplAccessor(INuDataSource dataSource, Type interfaceType)
        {
            ArgumentValidation.CheckForNullReference(dataSource, "dataSource");
            ArgumentValidation.CheckForNullReference(interfaceType, "interfaceType");
            ArgumentValidation.CheckForNullReference(dataSource.Id, "dataSource");

            m_ImplAccessorMgr.UnregisterImplAccessor(dataSource, interfaceType);
        }

        /// <summary>
        /// Uses the same non-exact lookup as GetImplAccessor but answers with a bool instead of
        /// throwing NotFoundException.
        /// </summary>
        public bool HasImplAccessor(INuDataSource dataSource, Type interfaceType)
        {
            ArgumentValidation.CheckForNullReference(dataSource, "dataSource");
            ArgumentValidation.CheckForNullReference(interfaceType, "interfaceType");
            ArgumentValidation.CheckForNullReference(dataSource.Id, "dataSource");

            IImplAccessor accessor = m_ImplAccessorMgr.GetImplAccessor(dataSource, interfaceType);
            return (accessor != null);
        }

        /// <summary>
        /// Throws NotFoundException, naming the interface type, when the manager finds no accessor,
        /// so callers never get null from here.
        /// </summary>
        public IImplAccessor GetImplAccessor(INuDataSource dataSource, Type interfaceType)
        {
            ArgumentValidation.CheckForNullReference(dataSource, "dataSource");
            ArgumentValidation.CheckForNullReference(interfaceType, "interfaceType");
            ArgumentValidation.CheckForNullReference(dataSource.Id, "dataSource");

            IImplAccessor accessor = m_ImplAccessorMgr.GetImplAccessor(dataSource, interfaceType);
            if (accessor == null)
            {
                throw new NotFoundException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.UnknowninterfaceType, interfaceType));
            }
            return accessor;
        }

        /// <summary>
        /// Resolves through the facade's own DataSource, which must be set, and then follows the
        /// non-exact rules of the data-source overload.
        /// </summary>
        public IImplAccessor GetImplAccessor(IDomainObject obj, Type interfaceType)
        {
            ArgumentValidation.CheckForNullReference(obj, "obj");
            ArgumentValidation.CheckForNullReference(interfaceType, "interfaceType");
            ArgumentValidation.CheckForNullReference(obj.DataSource, "obj");

            return GetImplAccessor(obj.DataSource, interfaceType);
        }

        /// <summary>
        /// Uses the manager's exact lookup. A null Id is reported as an invalid Id through an
        /// ArgumentException, not the usual null-reference check. A failed lookup throws
        /// NotFoundException with the ImplAccessorNotFound message.
        /// </summary>
        public IImplAccessor GetImplAccessorExact(INuDataSource dataSource, Type interfaceType)
        {
            ArgumentValidation.CheckForNullReference(dataSource, "dataSource");
            ArgumentValidation.CheckForNullReference(interfaceType, "interfaceType");
            if (dataSource.Id == null)
            {
                throw new ArgumentException("dataSource has invalid Id", "dataSource");
            }

            IImplAccessor accessor = m_ImplAccessorMgr.GetImplAccessorExact(dataSource, interfaceType);
            if (accessor == null)
            {
                throw new NotFoundException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.ImplAccessorNotFound, interfaceType));
            }
            return accessor;
        }

        /// <summary>
        /// Bool form of the exact lookup, with the same Id check.
        /// </summary>
        public bool HasImplAccessorExact(INuDataSource dataSource, Type interfaceType)
        {
            ArgumentValidation.CheckForNullReference(dataSource, "dataSource");
            ArgumentValidation.CheckForNullReference(interfaceType, "interfaceType");
            if (dataSource.Id == null)
            {
                throw new ArgumentException("dataSource has invalid Id", "dataSource");
            }

            IImplAccessor accessor = m_ImplAccessorMgr.GetImplAccessorExact(dataSource, interfaceType);
            return (accessor != null);
        }

        /// <summary>
        /// Passes obj.DataSource to the exact lookup without checking it or its Id, unlike the
        /// non-exact overload for facades.
        /// </summary>
        public IImplAccessor GetImplAccessorExact(IDomainObject obj, Type interfaceType)
        {
            ArgumentValidation.CheckForNullReference(obj, "obj");
            ArgumentValidation.CheckForNullReference(interfaceType, "interfaceType");

            IImplAccessor accessor = m_ImplAccessorMgr.GetImplAccessorExact(obj.DataSource, interfaceType);
            if (accessor == null)
            {
                throw new NotFoundException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.ImplAccessorNotFound, interfaceType));
            }
            return accessor;
        }

        /// <summary>
        /// Returns whatever collection the manager keeps for the data source.
        /// </summary>
        public ICollection<IImplAccessor> GetImplAccessors(INuDataSource dataSource)
        {
            ArgumentValidation.CheckForNullReference(dataSource, "dataSource");
            ArgumentValidation.CheckForNullReference(dataSource.Id, "dataSource");

            return m_ImplAccessorMgr.GetImplAccessors(dataSource);
        }

        /// <summary>
        /// Records the accessor's domain-object-to-interface mapping in the TypeAdmin. This is what
        /// makes HasType and SupportsType accept the domain object type afterwards.
        /// </summary>
        private void TypeSetup(IFacadeFactory facadeFactory)
        {
            Type interfaceType = facadeFactory.InterfaceType;
            Type domainObjectType = facadeFactory.DomainObjectType;
            m_TypeAdmin.Register(domainObjectType, interfaceType);
        }

        /// <summary>
        /// Both types on the accessor must be set, and only one accessor may exist per domain
        /// object type. The factory is stored under the interface type first; TypeSetup then makes
        /// the domain object type known to the conversion methods. A second registration for the
        /// same domain object type throws before either registry changes.
        /// </summary>
        public void RegisterFacadeAccessor(IFacadeAccessor facadeAccessor)
        {
            ArgumentValidation.CheckForNullReference(facadeAccessor, "facadeAccessor");

            Type interfaceType = facadeAccessor.InterfaceType;
            if (interfaceType == null)
            {
                throw new ArgumentException("facadeAccessor cannot have a null InterfaceType", "facadeAccessor");
            }

            Type domainObjectType = facadeAccessor.DomainObjectType;
            if (domainObjectType == null)
            {
                throw new ArgumentException("facadeAccessor cannot have a null DomainObjectType", "facadeAccessor");
            }

            if (m_FacadeFactoryMgr.GetFactoryFordomainObjectType(domainObjectType) != null)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.FacadeAccessorAlreadyExists, TypeUtilities.TypeToString(domainObjectType)));
            }

            m_FacadeFactoryMgr.RegisterFactory(interfaceType, facadeAccessor);
            TypeSetup(facadeAccessor);
        }

        /// <summary>
        /// A FacadeAccessorStub is swapped for its RealAccessor; any other accessor, or null, is
        /// returned as it is.
        /// </summary>
        private static IFacadeAccessor GetRealFacadeAccessor(IFacadeAccessor facc)
        {
            FacadeAccessorStub stub = facc as FacadeAccessorStub;
            if (stub != null)
            {
                facc = stub.RealAccessor;
            }
            return facc;
        }

        /// <summary>
        /// Checks membership with the TypeAdmin but reads the accessor from the factory manager, so
        /// both must agree. A factory that is not an IFacadeAccessor comes back as null, because of
        /// the 'as'.
        /// </summary>
        public IFacadeAccessor GetFacadeAccessor(Type domainObjectType)
        {
            ArgumentValidation.CheckForNullReference(domainObjectType, "domainObjectType");

            if (!HasType(domainObjectType))
            {
                throw new NotFoundException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.UnknownfacadeType, domainObjectType));
            }

            return GetRealFacadeAccessor(m_FacadeFactoryMgr.GetFactoryFordomainObjectType(domainObjectType) as IFacadeAccessor);
        }

        /// <summary>
        /// Same answer as HasType: DomainObjectBase is not accepted here unless it is registered.
        /// </summary>
        public bool HasFacadeAccessor(Type domainObjectType)
        {
            ArgumentValidation.CheckForNullReference(domainObjectType, "domainObjectType");
            return HasType(domainObjectType);
        }

        /// <summary>
        /// Looks up by the implementation's interface type with no NotFound check, so an unknown
        /// interface type gives null.
        /// </summary>
        public IFacadeAccessor GetFacadeAccessor(IDomainObjectImpl impl)
        {
            ArgumentValidation.CheckForNullReference(impl, "impl");

            Type interfaceType = impl.InterfaceType;
            if (interfaceType == null)
            {
                throw new ArgumentException("impl");
            }

            return GetRealFacadeAccessor(m_FacadeFactoryMgr.GetFactoryForInterfaceType(interfaceType) as IFacadeAccessor);
        }

        /// <summary>
        /// Copies the manager's factories into a temporary list first, then fills the result with
        /// stubs replaced by their real accessors. The foreach casts each factory to
        /// IFacadeAccessor, so a factory of another kind throws InvalidCastException.
        /// </summary>
        public ICollection<IFacadeAccessor> FacadeAccessors
        {
            get
            {
                ICollection src = m_FacadeFactoryMgr.Factories;

                IList<IFacadeAccessor> result = new List<IFacadeAccessor>(src.Count);
                ArrayList temp = new ArrayList();
                foreach (IFacadeAccessor facc in src)
                {
                    temp.Add(facc);
                }
                foreach (IFacadeAccessor facc in temp)
                {
                    result.Add(GetRealFacadeAccessor(facc));
                }
                return result;
            }
        }

        /// <summary>
        /// The existence check uses only the accessor's domain object type, and removal uses its
        /// two types, not the instance passed in. The factory is unregistered before the TypeAdmin
        /// mapping, and together they undo RegisterFacadeAccessor.
        /// </summary>
        public void UnregisterFacadeAccessor(IFacadeAccessor facadeAccessor)
        {
            ArgumentValidation.CheckForNullReference(facadeAccessor, "facadeAccessor");

            Type interfaceType = facadeAccessor.InterfaceType;
            if (interfaceType == null)
            {
                throw new ArgumentException("facadeAccessor has illegal InterfaceType", "facadeAccessor");
            }

            Type domainObjectType = facadeAccessor.DomainObjectType;
            if (domainObjectType == null)
            {
                throw new ArgumentException("facadeAccessor has illegal DomainObjectType", "facadeAccessor");
            }

            if (m_FacadeFactoryMgr.GetFactoryFordomainObjectType(domainObjectType) == null)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.FacadeAccessorNotRegisterred, domainObjectType), "facadeAccessor");
            }

            m_FacadeFactoryMgr.UnregisterFactory(interfaceType, domainObjectType);
            m_TypeAdmin.Unregister(domainObjectType);
        }

        /// <summary>
        /// Finds the interface type from the stored factory, which needs the factory manager to
        /// still hold an entry for every type the TypeAdmin reports.
        /// </summary>
        public void UnregisterFacadeAccessor(Type domainObjectType)
        {
            ArgumentValidation.CheckForNullReference(domainObjectType, "domainObjectType");

            if (!HasType(domainObjectType))
            {
                throw new NotFoundException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.UnknownfacadeType, domainObjectType));
            }

            IFacadeFactory facadeFactory = m_FacadeFactoryMgr.GetFactoryFordomainObjectType(domainObjectType);

            Type interfaceType = facadeFactory.InterfaceType;
            m_FacadeFactoryMgr.UnregisterFactory(interfaceType, domainObjectType);
            m_TypeAdmin.Unregister(domainObjectType);
        }

        /// <summary>
        /// Name-based lookup, delegated to the TypeAdmin without checks.
        /// </summary>
        public Type GetRegisteredType(string typeName)
        {
            return m_TypeAdmin.GetRegisteredType(typeName);
        }

        public bool HasType(Type domainObjectType)
        {
            ArgumentValidation.CheckForNullReference(domainObjectType, "domainObjectType");
            return HasdomainObjectType(domainObjectType);
        }

        /// <summary>
        /// Example: DomainObjectBase, which is not registered, gives true here but false from
        /// HasType. So conversions to the base type work, while accessor lookup, unregistration and
        /// GetNullInstance reject it.
        /// </summary>
        private bool SupportsType(Type domainObjectType)
        {
            return (HasdomainObjectType(domainObjectType) ||
                    (domainObjectType == typeof(DomainObjectBase)));
        }

        private bool HasdomainObjectType(Type domainObjectType)
        {
            return m_TypeAdmin.HasType(domainObjectType);
        }

        /// <summary>
        /// Only registered domain object types may have a null instance; the instance itself comes
        /// from the TypeAdmin.
        /// </summary>
        public IDomainObject GetNullInstance(Type domainObjectType)
        {
            ArgumentValidation.CheckForNullReference(domainObjectType, "domainObjectType");
            if (!HasType(domainObjectType))
            {
                throw new NotFoundException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.UnknownfacadeType, domainObjectType));
            }

            return m_TypeAdmin.GetNullInstance(domainObjectType);
        }

        /// <summary>
        /// Calls FixProxy as a static member of the Factory type, not through the m_Factory
        /// instance.
        /// </summary>
        public void FixProxy(IDomainObject domainObject)
        {
            ArgumentValidation.CheckForNullReference(domainObject, "domainObject");

            Factory.FixProxy(domainObject);
        }
        public void FixProxies(INuDataSource dataSource)
        {
            ArgumentValidation.CheckForNullReference(dataSource, "dataSource");

            m_Factory.FixProxies(dataSource);
        }

        /// <summary>
        /// The facade must be non-null, but its implementation may be null, which gives false.
        /// </summary>
        public bool IsProxy(IDomainObject facade)
        {
            ArgumentValidation.CheckForNullReference(facade, "facade");
            return IsProxy(facade.Implementation);
        }

        /// <summary>
        /// A proxy is any implementation that is an IAutoResolvableNullObject.
        /// </summary>
        internal static bool IsProxy(IDomainObjectImpl impl)
        {
            return (impl is IAutoResolvableNullObject);
        }

        /// <summary>
        /// Returns false instead of throwing for each failed step, in order: no facade, no
        /// implementation, a null-object implementation, an implementation the factory has not
        /// registered. Only then does it ask the implementation's own IsGood.
        /// </summary>
        public bool IsGood(IDomainObject facade)
        {
            if (null == facade)
            {
                return false;
            }

            IDomainObjectImpl impl = facade.Implementation;
            if ((null == impl) || (impl is INullObject))
            {
                return false;
            }

            if (!m_Factory.IsRegistered(impl))
            {
                return false;
            }
            return impl.IsGood;
        }

        /// <summary>
        /// Unlike IsGood, a null facade or implementation throws here, and null objects are not
        /// excluded before the registration check.
        /// </summary>
        public bool HasFacade(IDomainObject facade)
        {
            ArgumentValidation.CheckForNullReference(facade, "facade");

            IDomainObjectImpl obj = facade.Implementation;
            if (obj == null)
            {
                throw new ArgumentException("facade cannot have a null implementation", "facade");
            }

            return m_Factory.IsRegistered(obj);
        }

        /// <summary>
        /// Keys the registration by the implementation's UniqueId, so the facade must already have
        /// an implementation.
        /// </summary>
        bool IDomainObjectAdmin.RegisterFacade(IDomainObject facade)
        {
            ArgumentValidation.CheckForNullReference(facade, "facade");
            return m_Factory.Register(facade.Implementation.UniqueId, facade);
        }

        /// <summary>
        /// Lets the caller pick the registration key, such as a ProxyId, instead of the
        /// implementation's UniqueId.
        /// </summary>
        public bool RegisterFacadeByImplId(IDomainObject facade, object uniqueId)
        {
            ArgumentValidation.CheckForNullReference(facade, "facade");
            ArgumentValidation.CheckForNullReference(uniqueId, "uniqueId");

            return m_Factory.Register(uniqueId, facade);
        }

        /// <summary>
        /// Removes by implementation; the bool reports the factory's result.
        /// </summary>
        bool IDomainObjectAdmin.UnregisterFacade(IDomainObject facade)
        {
            ArgumentValidation.CheckForNullReference(facade, "facade");
            return m_Factory.UnregisterByImpl(facade.Implementation);
        }

        public bool UnregisterFacadeByImplId(object uniqueId)
        {
            ArgumentValidation.CheckForNullReference(uniqueId, "uniqueId");
            return m_Factory.UnregisterByUniqueId(uniqueId);
        }

        /// <summary>
        /// Moves a registration from one unique id to another within a data source; the rules are
        /// left to the factory.
        /// </summary>
        internal bool ReregisterFacade(INuDataSource dataSource, object oldUniqueId, object newUniqueId)
        {
            return m_Factory.Reregister(dataSource, oldUniqueId, newUniqueId);
        }

        internal Type[] FindInterfaceTypes(Type domainObjectType)
        {
            return m_TypeAdmin.FindInterfaceTypes(domainObjectType);
        }

        internal string GetImplPropertyName(Type domainObjectType, string facadePropertyName)
        {
            return m_TypeAdmin.GetImplPropertyName(domainObjectType, facadePropertyName);
        }

        /// <summary>
        /// Removes every facade the factory holds for the data source.
        /// </summary>
        void IDomainObjectAdmin.UnregisterFacadesForDataSource(INuDataSource dataSource)
        {
            ArgumentValidation.CheckForNullReference(dataSource, "dataSource");

            m_Factory.UnregisterForDataSource(dataSource);
        }

        bool IDomainObjectAdmin.HasFacades
        {
            get
            {
                return m_Factory.HasFacades;
            }
        }

        /// <summary>
        /// Allows at most one cache per data source; adding a second throws ArgumentException and
        /// leaves the first in place.
        /// </summary>
        void IDomainObjectAdmin.AddFacadeCache(INuDataSource dataSource, IFacadeCache cache)
        {
            ArgumentValidation.CheckForNullReference(dataSource, "dataSource");
            ArgumentValidation.CheckForNullReference(cache, "cache");

            if (m_Factory.GetFacadeCache(dataSource) != null)
            {
                throw new ArgumentException(ResourceStrings.CacheAlreadyExistsForThisDataSource);
            }

            m_Factory.AddFacadeCache(dataSource, cache);
        }

        /// <summary>
        /// Throws when no cache is registered, so a successful call always returns the cache that
        /// was removed.
        /// </summary>
        IFacadeCache IDomainObjectAdmin.RemoveFacadeCache(INuDataSource dataSource)
        {
            ArgumentValidation.CheckForNullReference(dataSource, "dataSource");

            if (m_Factory.GetFacadeCache(dataSource) == null)
            {
                throw new ArgumentException(ResourceStrings.CacheDoesNotExistForThisDataSource);
            }

            return m_Factory.RemoveFacadeCache(dataSource);
        }

        /// <summary>
        /// Unlike add and remove, a missing cache is not an error; the factory's result is passed
        /// through.
        /// </summary>
        IFacadeCache IDomainObjectAdmin.GetFacadeCache(INuDataSource dataSource)
        {
            ArgumentValidation.CheckForNullReference(dataSource, "dataSource");

            return m_Factory.GetFacadeCache(dataSource);
        }

        /// <summary>
        /// Uses the global NuDataManager.DataSourceManager as the data-source manager.
        /// </summary>
        public IDomainObjectImpl CreateIdentifiableNullInstance(Type interfaceType, DurableId droid)
        {
            ArgumentValidation.CheckForNullReference(interfaceType, "interfaceType");
            ArgumentValidation.CheckForNullReference(droid, "DurableId");

            return CreateIdentifiableNullInstance(NuDataManager.DataSourceManager, interfaceType, droid);
        }

        /// <summary>
        /// The domain object type in the ProxyId is the TypeAdmin's guess from the interface type.
        /// The new null instance carries that ProxyId as its unique id, tied to the manager,
        /// durable id and both types.
        /// </summary>
        public IDomainObjectImpl CreateIdentifiableNullInstance(INuDataSourceManager dataSourceMgr, Type interfaceType, DurableId droid)
        {
            ArgumentValidation.CheckForNullReference(dataSourceMgr, "dataSourceMgr");
            ArgumentValidation.CheckForNullReference(interfaceType, "interfaceType");
            ArgumentValidation.CheckForNullReference(droid, "DurableId");

            Type domainObjectType = m_TypeAdmin.GuessdomainObjectType(interfaceType);

            object unique = new ProxyId(dataSourceMgr, droid, interfaceType, domainObjectType);

            return NullDomainObjectFactory.Instance.CreateAutoResolvableNullInstance(
                dataSourceMgr, interfaceType, droid, unique);
        }

        /// <summary>
        /// Shared creation path, also used by ToIdentifiableFacade, that passes straight through to
        /// the null-object factory.
        /// </summary>
        internal static IDomainObjectImpl CreateAutoResolvableNullInstance(INuDataSourceManager dataSourceMgr, Type interfaceType, DurableId droid, object uniqueId)
        {
            return NullDomainObjectFactory.Instance.CreateAutoResolvableNullInstance(
                dataSourceMgr, interfaceType, droid, uniqueId);
        }

        /// <summary>
        /// Gives one facade per ProxyId key: when the factory already holds a facade under that
        /// key, that facade is returned. The ProxyId here uses typeof(TFacade) itself as the domain
        /// object type, not a guessed one. Otherwise an auto-resolvable null implementation is made
        /// with the same key and converted through the checked ToFacade&lt;TFacade&gt;, so TFacade
        /// must be registered.
        /// </summary>
        public TFacade ToIdentifiableFacade<TFacade>(INuDataSourceManager dataSourceMgr, DurableId droid)
            where TFacade : class, IDomainObject
        {
            ArgumentValidation.CheckForNullReference(dataSourceMgr, "dataSourceMgr");
            ArgumentValidation.CheckForNullReference(droid, "DurableId");

            Type interfaceType = m_TypeAdmin.GetInterfaceTypeFromDomainObjectType(typeof(TFacade));

            object unique = new ProxyId(dataSourceMgr, droid, interfaceType, typeof(TFacade));

            // If a proxy exists, use it
            IDomainObject facade = m_Factory.GetFacade(unique);
            // A facade found under the key but not of type TFacade trips the debug assertion, and
            // then a null implementation is converted instead.
            if (null != facade)
            {
                TFacade result = facade as TFacade;
                if (null == result)
                {
                    Debug.Assert(false);
                    return ToFacade<TFacade>(null);
                }
                return result;
            }
            // The new implementation and the lookup share the same ProxyId instance as their key.
            IDomainObjectImpl impl = CreateAutoResolvableNullInstance(dataSourceMgr, interfaceType, droid, unique);
            TFacade aResult = ToFacade<TFacade>(impl);
            return aResult;
        }

        /// <summary>
        /// Same as the overload above, using the global NuDataManager.DataSourceManager.
        /// </summary>
        public TFacade ToIdentifiableFacade<TFacade>(DurableId droid)
            where TFacade : class, IDomainObject
        {
            return ToIdentifiableFacade<TFacade>(NuDataManager.DataSourceManager, droid);
        }
    }
}
