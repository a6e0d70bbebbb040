using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin.Internal;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.NullObject;
using Velroren.Production.Engineering.Model.Infrastructure.NullObject.Internal;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin
{
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal abstract class AutoResolvableNullBridgeBase : NullBridgeBase, IAutoResolvableNullObject, INullObject, INuIdentifiable
    {
        private DurableId m_Droid;
        private INuDataSourceManager m_DataSourceManager;
        private INullObject m_NullObject;
        private IDomainObject m_Facade;
        public void SetFacade(object facade) { m_Facade = facade as IDomainObject; }
        public DurableId DurableId { get { return m_Droid; } }
        public INullObject NullObject { get { return m_NullObject; } set { m_NullObject = value; } }
        public void SetDroid(DurableId droid) { m_Droid = droid; }

        public INuDataSourceManager DataSourceManager { get { return m_DataSourceManager; } set { m_DataSourceManager = value; } }

        ///<summary>
        ///Resolves this Null Object to the actual object if possible.
        ///</summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public IDomainObjectImpl ResolveIfPossible()
        {
            // Requires DataSourceManager and the durable id to be set first; a null manager throws
            // here before any fallback applies.
            INuDataSource src = m_DataSourceManager.GetSource(m_Droid.Source);

            // If the source is not registered anymore, return the null
            if (src == null)
            { 
                return m_NullObject as IDomainObjectImpl;
            }

            var admin = m_Facade.FacadeAccessor.Host.Admin as DomainObjectAdmin;
            // If we don't have the admin, return the null
            if (admin == null)
            {
                return m_NullObject as IDomainObjectImpl;
            }

            IImplAccessor implAccessor = admin.GetImplAccessor(src, InterfaceType);
            // Also return the null if we don't have a valid accessor anymore
            if (implAccessor == null)
            {
                return m_NullObject as IDomainObjectImpl;
            }

            // UniqueId must hold a boxed ProxyId at this point; any other value makes this cast
            // throw rather than fall back to the null.
            ProxyId oldId = (ProxyId)UniqueId;

            // Accessors that can resolve durable ids take this path, and the data source manager
            // lookup below is skipped entirely.
            var durableIdResolver = implAccessor as IDurableIdResolver;
            if (durableIdResolver != null)
            {
                // Resolve the Droid by getting the bridge from the implementation accessor
                var impl = durableIdResolver.Resolve(m_Droid) as IDomainObjectImpl;
                // The key line resolving the DAH from an unresolved DAH:
                // if the requested object did not exist, return the existing null
                if (impl == null)
                { 
                    return m_NullObject as IDomainObjectImpl;
                }

                // If the interface type does not equal the interface type of the null object, return the same null object
                // as the interface type changed
                if (!oldId.InterfaceType.Equals(impl.InterfaceType))
                {
                    return m_NullObject as IDomainObjectImpl;
                }

                // The identity of the object changed (e.g. a well object was unassigned, another one was loaded) -> update ProxyId and the facades cache
                admin.ReregisterFacade(impl.DataSource, m_Facade.Implementation.UniqueId, impl.UniqueId);
                m_Facade.Implementation = impl;

                return impl;
            }
            
            var obj = m_DataSourceManager.Resolve(m_Droid) as IDomainObject;
            // test if the object wrapped by the DAH exists, if not and the current null object preserves the type,
            // return the same null
            if (obj == null || obj.Implementation == null)
            { 
                return m_NullObject as IDomainObjectImpl;
            }
            
            // if type of the facade obj to which this DAH points to does not have the type of the domain object
            // in the proxy id, return the same null
            if (!oldId.DomainObjectType.Equals(obj.GetType())
                // If the interface type does not equal the interface type of the null object, return the same null object
                // as the interface type changed
                || !oldId.InterfaceType.Equals(obj.Implementation.InterfaceType))
            {
                return m_NullObject as IDomainObjectImpl;
            }

            // this is the unique id of the facade object that we are soon to resolve
            object oldUniqueId = obj.Implementation.UniqueId;
            // unregister the facade for the implementation unique id of the facade 
            // which this DAH is currently pointing to...
            admin.UnregisterFacadeByImplId(oldUniqueId);
            
            // new impl must be copied into the facade that this DAH represents...
            m_Facade.Implementation = obj.Implementation;
            // unregister the facade adapter id, because this DAH is now resolved
            // so use the ProxyId, and not the reverse mapping...
            admin.UnregisterFacadeByImplId(oldId);
            // register facade of this DAH to its new implementation...
            admin.RegisterFacadeByImplId(m_Facade, oldUniqueId);
            
            // return the resolved facade uniqueId
            return obj.Implementation;
        }
    }
}
