/*
 * Keeps two lookup tables of facade factories, one keyed by domain object type and one by bridge
 * interface type. Registering adds to both tables. When a second factory arrives for an interface
 * type that is already mapped, the first one stays as the interface lookup. Lookups return null
 * when nothing is registered for the key.
 */
using System;
using System.Collections;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin.Internal
{
    internal class FacadeFactoryManager
    {
        private readonly Hashtable m_FactoriesPerBridgeInterfaceType = new Hashtable();
        private readonly Hashtable m_FactoriesPerDomainObjectType = new Hashtable();

        internal ICollection Factories
        {
            get { return m_FactoriesPerDomainObjectType.Values; }
        }

        internal void RegisterFactory(Type interfaceType, IFacadeFactory factory)
        {
            // Hashtable.Add throws if a factory for the same domain object type is already
            // registered, so duplicates fail here before the interface table is touched.
            m_FactoriesPerDomainObjectType.Add(factory.DomainObjectType, factory);
            if (m_FactoriesPerBridgeInterfaceType.Contains(interfaceType) == false)
                m_FactoriesPerBridgeInterfaceType.Add(interfaceType, factory);
        }

        internal IFacadeFactory GetFactoryFordomainObjectType(Type domainObjectType)
        {
            if (m_FactoriesPerDomainObjectType.Contains(domainObjectType))
                return m_FactoriesPerDomainObjectType[domainObjectType] as IFacadeFactory;
            return null;
        }

        internal IFacadeFactory GetFactoryForInterfaceType(Type interfaceType)
        {
            if (m_FactoriesPerBridgeInterfaceType.Contains(interfaceType))
                return m_FactoriesPerBridgeInterfaceType[interfaceType] as IFacadeFactory;
            return null;
        }

        /// <summary>
        /// The interface entry is removed whichever factory it points to, so it can drop a factory
        /// that was registered first under another domain object type.
        /// </summary>
        internal void UnregisterFactory(Type interfaceType, Type domainObjectType)
        {
            m_FactoriesPerDomainObjectType.Remove(domainObjectType);
            if (m_FactoriesPerBridgeInterfaceType.Contains(interfaceType))
                m_FactoriesPerBridgeInterfaceType.Remove(interfaceType);
        }
    }
}
