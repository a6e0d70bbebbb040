/*
 * Groups implementation accessors by data source, where each data source owns a
 * DataSourceImplAccessorManager that holds its accessors by interface type. Registering and
 * unregistering raise AccessorAdded and AccessorRemoved, which lets listeners such as the facade
 * factory attach to and detach from each accessor. Lookups by data source id scan the data sources
 * in turn and use the first whose Id matches. Unknown sources and null arguments give null rather
 * than throwing.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Common = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Data = Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin.Internal
{
    internal class ImplAccessorManager
    {
        #region Variables
        /// <summary>
        /// A data source without an entry here has no accessors at all; entries are created lazily
        /// on first registration.
        /// </summary>
        private readonly IDictionary<Data.INuDataSource, DataSourceImplAccessorManager> m_AccessorMgrs = new Dictionary<Data.INuDataSource, DataSourceImplAccessorManager>();
        #endregion

        #region Public maintenance methods
        internal event ImplAccessorEventHandler AccessorAdded;
        internal event ImplAccessorEventHandler AccessorRemoved;

        /// <summary>
        /// Creates the per-source manager on first use. A second accessor for the exact same
        /// interface type on that source throws HostingException, while other types are added.
        /// AccessorAdded fires only after the accessor is stored.
        /// </summary>
        internal void RegisterImplAccessor(Data.INuDataSource dataSource, Type interfaceType, IImplAccessor accessor)
        {
            DataSourceImplAccessorManager accessorMgr = null;

            if (m_AccessorMgrs.ContainsKey(dataSource))
            {
                accessorMgr = m_AccessorMgrs[dataSource];
                if (accessorMgr.GetExactAccessor(interfaceType) != null)
                {
                    throw new HostingException(ResourceStrings.ImplAccessorAlreadyRegisterred);
                }
            }
            if (accessorMgr == null)
            {
                accessorMgr = new DataSourceImplAccessorManager();
                m_AccessorMgrs[dataSource] = accessorMgr;
            }
            accessorMgr.RegisterAccessor(interfaceType, accessor);
            if (AccessorAdded != null)
                AccessorAdded(accessor);
        }

        /// <summary>
        /// Maps the new data source to the same manager instance, not a copy, so both sources share
        /// one accessor set. Accessors derived from AbstractImplAccessor are repointed to the new
        /// source, which the existing source also sees. No AccessorAdded event is raised.
        /// </summary>
        internal void CopyImplAccessors(Data.INuDataSource dataSourceExisting, Data.INuDataSource newDataSource)
        {
            if (!m_AccessorMgrs.ContainsKey(dataSourceExisting)) throw new HostingException(ResourceStrings.ImplAccessorNotRegisterred);
            DataSourceImplAccessorManager impl = m_AccessorMgrs[dataSourceExisting];
            m_AccessorMgrs[newDataSource] = impl;

            foreach (var item in impl.Accessors.Values)
            {
                Toolkit.Common.AbstractImplAccessor aba = item as Toolkit.Common.AbstractImplAccessor;
                if (aba != null)
                     aba.DataSource = newDataSource;
            }
           
        }

        /// <summary>
        /// Compares Id with ==, which is string equality; the first matching data source is used.
        /// </summary>
        internal IImplAccessor GetImplAccessor(string dataSourceId, Type interfaceType)
        {
            if (dataSourceId == null) { return null; }

            foreach (Data.INuDataSource dataSource in m_AccessorMgrs.Keys)
            {
                if (dataSource.Id == dataSourceId)
                {
                    return GetImplAccessor(dataSource, interfaceType);
                }
            }
            return null;
        }

        internal IImplAccessor GetImplAccessor(Data.INuDataSource dataSource, Type interfaceType)
        {
            if (dataSource == null) { return null; }

            if (m_AccessorMgrs.ContainsKey(dataSource))
            {
                return m_AccessorMgrs[dataSource].GetAccessor(interfaceType);
            }
            return null;
        }

        /// <summary>
        /// Same id scan as GetImplAccessor, but it asks for an accessor registered under exactly
        /// interfaceType.
        /// </summary>
        internal IImplAccessor GetImplAccessorExact(string dataSourceId, Type interfaceType)
        {
            if (dataSourceId == null) { return null; }
            foreach (Data.INuDataSource dataSource in m_AccessorMgrs.Keys)
            {
                if (dataSource.Id == dataSourceId)
                {
                    return GetImplAccessorExact(dataSource, interfaceType);
                }
            }
            return null;
        }

        internal IImplAccessor GetImplAccessorExact(Data.INuDataSource dataSource, Type interfaceType)
        {
            if (dataSource == null) { return null; }

            if (m_AccessorMgrs.ContainsKey(dataSource))
            {
                return m_AccessorMgrs[dataSource].GetExactAccessor(interfaceType);
            }
            return null;
        }

        /// <summary>
        /// An unknown data source gives an empty list rather than null.
        /// </summary>
        internal ICollection<IImplAccessor> GetImplAccessors(Data.INuDataSource dataSource)
        {
            if (m_AccessorMgrs.ContainsKey(dataSource))
            {
                return m_AccessorMgrs[dataSource].Accessors.Values;
            }
            return new List<IImplAccessor>();
        }

        /// <summary>
        /// Raises AccessorRemoved once per accessor as each one is unregistered, then drops the
        /// data source entry.
        /// </summary>
        internal void UnregisterImplAccessors(Data.INuDataSource dataSource)
        {
            if (m_AccessorMgrs.ContainsKey(dataSource))
            {
                var accessors = m_AccessorMgrs[dataSource].Accessors;
                foreach (var accessor in accessors)
                {
                    m_AccessorMgrs[dataSource].UnregisterAccessor(accessor.Key);
                    if (AccessorRemoved != null)
                        AccessorRemoved(accessor.Value);
                }
                m_AccessorMgrs.Remove(dataSource);
            }
        }

        /// <summary>
        /// Drops the data source entry without unregistering its accessors or raising
        /// AccessorRemoved, so listeners stay attached to those accessors.
        /// </summary>
        internal void RemoveKey(Data.INuDataSource dataSource)
        {
            if (m_AccessorMgrs.ContainsKey(dataSource))
            {
                m_AccessorMgrs.Remove(dataSource);
            }
        }

        /// <summary>
        /// An unknown data source throws NotFoundException. AccessorRemoved receives whatever
        /// UnregisterAccessor returns for the type.
        /// </summary>
        internal void UnregisterImplAccessor(Data.INuDataSource dataSource, Type interfaceType)
        {
            if (m_AccessorMgrs.ContainsKey(dataSource))
            {
                IImplAccessor implAccessor = m_AccessorMgrs[dataSource].UnregisterAccessor(interfaceType);

                if (AccessorRemoved != null)
                    AccessorRemoved(implAccessor);
            }
            else
            {
                throw new NotFoundException(ResourceStrings.ImplAcecssorNotRegisterred);
            }
        }
        #endregion
    }
}
