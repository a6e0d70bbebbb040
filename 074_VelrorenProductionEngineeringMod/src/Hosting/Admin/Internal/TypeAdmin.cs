using System;
using System.Globalization;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal;
namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin.Internal
{
  /// <summary>
  /// Keeps the domain-object-to-interface map and the property map for the hosting layer, and
  /// builds the shared null instance of each type on demand through the facade factory manager.
  /// </summary>
  class TypeAdmin
  {
    readonly TypeMap m_TypeMap;
    readonly PropertyMap m_PropertyMap;
    readonly FacadeFactoryManager m_FactoryMgr;
    /// <summary>
    /// Registers a type.
    /// </summary>
    /// <param name="domainObjectType">Type of a domain object the client is registering.</param>
    /// <param name="interfaceType">Type of an interface to the domain object.</param>
    internal void Register(Type domainObjectType, Type interfaceType)
    {
      m_TypeMap.Register(domainObjectType, interfaceType);
      // The property map is built once per domain object type, so registering the same type again
      // under another interface keeps the existing property map.
      if (!m_PropertyMap.HasPropertyMap(domainObjectType)) {
        m_PropertyMap.Register(domainObjectType);
      }
    }
    /// <summary>
    /// Unregisters a type and its data model type.
    /// </summary>
    /// <param name="domainObjectType">Type of a domain object the client is registering.</param>
    internal void Unregister(Type domainObjectType)
    {
      // The type map and the property map are both cleared for this type, so a later Register
      // starts from empty maps on both sides.
      m_TypeMap.Unregister(domainObjectType);
      m_PropertyMap.Unregister(domainObjectType);
    }
    /// <summary>
    /// Constructor.
    /// </summary>
    internal TypeAdmin(FacadeFactoryManager factoryMgr)
    {
      m_TypeMap = new TypeMap();
      m_PropertyMap = new PropertyMap();
      m_FactoryMgr = factoryMgr;
    }
    /// <summary>
    /// Tells what are the interface types for a domain object
    /// </summary>
    /// <param name="domainObjectType"></param>
    /// <returns></returns>
    internal Type[] FindInterfaceTypes(Type domainObjectType)
    {
      return m_TypeMap.FindInterfaceTypes(domainObjectType);
    }
    /// <summary>
    /// Given a domain object type, returns the interface type.
    /// </summary>
    /// <param name="domainObjectType"></param>
    /// <returns></returns>
    internal Type GetInterfaceTypeFromDomainObjectType(Type domainObjectType)
    {
     return  m_TypeMap.GetInterfaceTypeFromDomainObjectType(domainObjectType);
    }
    /// <summary>
    /// Given an interface type for any domain class, returns the corresponding domain object
    /// type, or null if it is not found.
    /// </summary>
    /// <param name="interfaceType"></param>
    /// <returns></returns>
    internal Type GuessdomainObjectType(Type interfaceType)
    {
      return m_TypeMap.GuessDomainObjectType(interfaceType);
    }
    /// <summary>
    /// Gets the 'null' counterpart of an interface type.
    /// <para/>
    /// For instance, if the interface type passed is an interface 'IMeasurement', this
    /// function will return the 'null' instance of IMeasurement corresponding to a null
    /// instance of 'Measurement', which implements the IMeasurement interface.
    /// </summary>
    /// <param name="interfaceType"></param>
    /// <returns></returns>
    public IDomainObject GetNullInstanceByInterfaceType(Type interfaceType)
    {
      //get the domainClassType
      Type domainObjectType = m_TypeMap.GuessDomainObjectType(interfaceType);
      // The domain object type lookup returns null for an unknown interface, and that null is
      // passed straight on to GetNullInstance.
      IDomainObject result = GetNullInstance(domainObjectType);
      // An interface with no null object is treated as a hard error, so callers never receive null
      // from this method.
      if (result == null) {
        throw new HostingException(
          string.Format(
          CultureInfo.InvariantCulture,
          ResourceStrings.NoNullObjectFound,
          interfaceType));
      }
      return result;
    }
    /// <summary>
    /// Returns the names of all properties that can be read/written from/to the domain object
    /// </summary>
    /// <param name="domainObject"></param>
    /// <param name="attrNames"></param>
    /// <returns></returns>
    public string[] GetFacadePropertyNames(IDomainObject domainObject, string[] attrNames)
    {
      // Properties are looked up by the runtime type of the instance, not by its interface, so a
      // subclass gets its own property map.
      return m_PropertyMap.GetFacadePropertyNames(domainObject.GetType(), attrNames);
    }
    /// <summary>
    /// Gets the underlying domain object property name for a given facade property name
    /// </summary>
    /// <param name="domainObjectType"></param>
    /// <param name="facadePropertyName"></param>
    /// <returns></returns>
    public string GetImplPropertyName(Type domainObjectType, string facadePropertyName)
    {
      return m_PropertyMap.GetImplPropertyName(domainObjectType, facadePropertyName);
    }
    internal Type GetRegisteredType(string typeName)
    {
      return m_TypeMap.GetType(typeName);
    }
    /// <summary>
    /// Returns true if and only if the domain object type is known by the type admin
    /// </summary>
    /// <param name="domainObjectType"></param>
    /// <returns></returns>
    internal bool HasType(Type domainObjectType)
    {
      return m_TypeMap.HasDomainObjectType(domainObjectType);
    }
    #region Null Objects
    /// <summary>
    /// Gets the 'null' counterpart of a domain object type.
    /// <para/>
    /// For instance, if the domain object type is 'Measurement', this
    /// function will return the 'null' instance of IMeasurement corresponding to a null
    /// instance of 'Measurement'.
    /// </summary>
    /// <param name="domainObjectType"></param>
    /// <returns></returns>
    internal IDomainObject GetNullInstance(Type domainObjectType)
    {
      // Null instances are created lazily on first request and cached, so every caller shares the
      // same null object for a given type.
      IDomainObject result = m_TypeMap.GetNullInstance(domainObjectType);
      if (result == null) {
        result = MakeNullObject(domainObjectType);
        // Register stores a null entry for each type, so RegisterNullObject replaces that
        // placeholder here instead of adding a duplicate key.
        m_TypeMap.RegisterNullObject(domainObjectType, result);
      }
      return result;
    }
    /// <summary>
    /// Materializes the null instance of a domain object type through its facade factory.
    /// </summary>
    /// <param name="domainObjectType"></param>
    /// <returns></returns>
    IDomainObject MakeNullObject(Type domainObjectType)
    {
      // The null instance is created for the interface type and then wrapped by the factory of the
      // domain object type, so both have to be registered.
      Type interfaceType = m_TypeMap.GetInterfaceTypeFromDomainObjectType(domainObjectType);
      IFacadeFactory factory = m_FactoryMgr.GetFactoryFordomainObjectType(domainObjectType);
      // This will materialize a null instance of this type
      IDomainObjectImpl impl = NullDomainObjectFactory.Instance.CreateNullInstance(interfaceType);
      return (IDomainObject)factory.Materialize(impl);
    }
    #endregion
  }
}
