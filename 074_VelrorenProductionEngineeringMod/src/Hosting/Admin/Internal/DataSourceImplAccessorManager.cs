/*
 * Holds one data source's implementation accessors keyed by type, in two stores kept in step: a
 * VirtualTableCollection that answers lookups and a plain dictionary behind the Accessors
 * snapshot. Register and unregister change the table first, then the dictionary.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Zeeland;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin.Internal
{
    /// <summary>
    /// Manages the implementation accessors registered for a data source.
    /// </summary>
    internal class DataSourceImplAccessorManager
    {
        private readonly IDictionary<Type, IImplAccessor> m_ImplAccessors;
        private readonly VirtualTableCollection m_ImplAccessorTable;

        #region Constructors
        internal DataSourceImplAccessorManager()
        {
            m_ImplAccessors = new Dictionary<Type, IImplAccessor>();
            m_ImplAccessorTable = new VirtualTableCollection();
        }

        #endregion

        internal IImplAccessor GetAccessor(Type type)
        {
            // Uses the table's Lookup, whereas GetExactAccessor uses LookupExact; a null result
            // goes straight back to the caller.
            IImplAccessor service = (IImplAccessor)m_ImplAccessorTable.Lookup(type, typeof(IImplAccessor));
            return service;
        }

        internal IImplAccessor GetExactAccessor(Type type)
        {
            IImplAccessor service = (IImplAccessor)m_ImplAccessorTable.LookupExact(type, typeof(IImplAccessor));
            return service;
        }

        internal void RegisterAccessor(Type type, IImplAccessor accessor)
        {
            try
            {
                m_ImplAccessorTable.Register(type, typeof(IImplAccessor), accessor);
            }
            catch (ServiceException e)
            {
                // A table failure is rethrown as HostingException wrapping the ServiceException,
                // and the dictionary is left unchanged.
                throw new HostingException(e, ResourceStrings.UnableToRegisterImplAccessor);
            }

            // Reached only after the table accepted the accessor; Dictionary.Add throws
            // ArgumentException if the type is already a key.
            m_ImplAccessors.Add(type, accessor);
        }

        internal IDictionary<Type, IImplAccessor> Accessors
        {
            get
            {
                // Returns a copy, so callers cannot alter the registered set through it.
                return new Dictionary<Type,IImplAccessor>(m_ImplAccessors);
            }
        }

        internal IImplAccessor UnregisterAccessor(Type interfaceType)
        {
            // A missing exact registration throws HostingException before either store is changed.
            IImplAccessor implAccessor = (IImplAccessor)m_ImplAccessorTable.LookupExact(interfaceType, typeof(IImplAccessor));
            if (implAccessor == null)
            {
                throw new HostingException(ResourceStrings.ImplAccessorNotRegisterred);
            }
            m_ImplAccessorTable.Unregister(interfaceType, typeof(IImplAccessor));
            m_ImplAccessors.Remove(interfaceType);
            return implAccessor;
        }
    }
}
