/*
 * Value that records where a proxied domain object came from: its data source manager, durable id,
 * interface type and domain object type, all set only by the constructor. The auto-resolvable null
 * bridge compares InterfaceType and DomainObjectType against a resolved object and keeps its null
 * when either differs.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin.Internal
{
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    internal struct ProxyId
    {
        INuDataSourceManager m_DataSourceManager;
        
        DurableId m_Droid;

        Type m_InterfaceType;
        Type m_DomainObjectType;

        /// <summary>
        /// A default ProxyId has both Type fields null.
        /// </summary>
        internal ProxyId(INuDataSourceManager dataSourceManager, DurableId droid, Type interfaceType, Type domainObjectType)
        {
            this.m_DataSourceManager = dataSourceManager;
            this.m_Droid = droid;
            this.m_InterfaceType = interfaceType;
            this.m_DomainObjectType = domainObjectType;
        }

        internal Type InterfaceType
        {
            get { return m_InterfaceType; }
        }

        internal Type DomainObjectType
        {
            get { return m_DomainObjectType; }
        }

        internal INuDataSourceManager DataSourceManager
        {
            get { return m_DataSourceManager; }
        }

        internal DurableId DurableId
        {
            get { return m_Droid; }
        }
    }
}
