/*
 * Builds, through one shared instance, the null implementations that stand in for missing domain
 * objects. A plain null comes from a NullFactory filled with per-interface default values. An
 * auto-resolvable null comes from a separate factory and wraps such a plain null, together with
 * the durable id and data source manager it needs to try resolving later.
 */
using System;
using System.Collections;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin.Internal;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.NullObject;
using Velroren.Production.Engineering.Model.Infrastructure.NullObject.Internal;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin
{
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal class NullDomainObjectFactory
    {
        private static NullDomainObjectFactory s_Instance = new NullDomainObjectFactory();
        /// <summary>
        /// Recreates the instance if the static field is null.
        /// </summary>
        public static NullDomainObjectFactory Instance { get { if (s_Instance == null) s_Instance = new NullDomainObjectFactory(); return s_Instance; } }
        private readonly NullFactory<NullBridgeBase> m_NullFactory;
        private readonly AutoResolvableNullFactory<AutoResolvableNullBridgeBase> m_AutoResolvableNullFactory;

        private NullDomainObjectFactory()
        {
            m_NullFactory = new NullFactory<NullBridgeBase>();
            m_AutoResolvableNullFactory = new AutoResolvableNullFactory<AutoResolvableNullBridgeBase>();
        }

        public IDomainObjectImpl CreateNullInstance(Type interfaceType)
        {
            ArgumentValidation.CheckForNullReference(interfaceType, "interfaceType");
            
            IDictionary defaults = Util.GetNullValueDefaults(interfaceType);
            // Makes the plain null answer DurableId with DurableId.Empty unless the defaults
            // already supply a value; this writes into the dictionary returned by
            // GetNullValueDefaults.
            if (!defaults.Contains("DurableId"))
                defaults["DurableId"] = DurableId.Empty;
                
            return CreateNullInstance(interfaceType, defaults);
        }

        private IDomainObjectImpl CreateNullInstance(Type interfaceType, IDictionary overrides)
        {
            var nullObject = (NullBridgeBase)m_NullFactory.CreateNullInstance(interfaceType, overrides);
            nullObject.InterfaceType = interfaceType;
            // The null object's own hash code becomes its UniqueId.
            nullObject.UniqueId = nullObject.GetHashCode();
            return nullObject;
        }

        internal IDomainObjectImpl CreateAutoResolvableNullInstance(INuDataSourceManager dataSourceMgr, Type interfaceType, DurableId droid, object uniqueId)
        {
            IDictionary defaults = Util.GetNullValueDefaults(interfaceType);
            // This inner null is built without the DurableId entry the public overload adds, and
            // it is what ResolveIfPossible returns whenever it cannot resolve.
            IDomainObjectImpl baseImpl = CreateNullInstance(interfaceType, defaults);
            var ret = (AutoResolvableNullBridgeBase)m_AutoResolvableNullFactory.CreateNullInstance(interfaceType);
            ret.SetDroid(droid);
            ret.DataSourceManager = dataSourceMgr;
            ret.NullObject = baseImpl as INullObject;
            ret.InterfaceType = interfaceType;
            // Unlike the plain null, the UniqueId comes from the caller, and ResolveIfPossible
            // later casts it to ProxyId.
            ret.UniqueId = uniqueId;
            return ret;
        }
    }
}
