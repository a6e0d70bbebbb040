/*
 * Translates property names between facade types and their underlying implementations. For each
 * registered domain object type it keeps one map from underlying name to facade name and one in
 * the reverse direction. A PropertyMappingAttribute on a facade property supplies the underlying
 * name; without one, the name maps to itself. Properties declared by DomainObjectBase, or named
 * like any IDomainObject property, are left out of both maps.
 */
using System;
using System.Collections;
using System.Reflection;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin.Internal
{
    internal class PropertyMap
    {
        #region Variables
        /// <summary>
        /// Per domain object type: underlying property name to facade property name.
        /// </summary>
        private readonly Hashtable m_FacadePropertyMaps = new Hashtable();
        /// <summary>
        /// Per domain object type: facade property name to underlying property name.
        /// </summary>
        private readonly Hashtable m_InterfacePropertyMaps = new Hashtable();       
        #endregion

        /// <summary>
        /// Checks only the facade map; Register fills both maps together.
        /// </summary>
        internal bool HasPropertyMap(Type domainObjectType)
        {
            return m_FacadePropertyMaps.Contains(domainObjectType);
        }

        /// <summary>
        /// The type must have been registered, because the map is used without a null check; a name
        /// with no mapping gives null.
        /// </summary>
        internal String GetImplPropertyName(Type domainObjectType, String facadePropertyName)
        {
            Hashtable map = m_InterfacePropertyMaps[domainObjectType] as Hashtable;
            return map[facadePropertyName] as String;
        }

        /// <summary>
        /// The result runs parallel to attrNames, and names with no mapping come back as null.
        /// Example: with Total mapped to underlying Sum, {"Sum", "X"} gives {"Total", null}.
        /// </summary>
        internal String[] GetFacadePropertyNames(Type domainObjectType, String[] attrNames)
        {
            Hashtable map = m_FacadePropertyMaps[domainObjectType] as Hashtable;
            String[] propertyNames = new String[attrNames.Length];
            for (int i = 0; i < attrNames.Length; i++)
            {
                propertyNames[i] = map[attrNames[i]] as String;
            }
            return propertyNames;
        }
        #region Internal Methods
        internal void SetupInterfacePropertyMap(Type domainObjectType)
        {
            // An existing map is reused, and names already present keep their earlier entry, so a
            // repeated setup changes nothing.
            Hashtable map = m_InterfacePropertyMaps[domainObjectType] as Hashtable;
            if (map == null)
            {
                map = new Hashtable();
                m_InterfacePropertyMaps[domainObjectType] = map;
            }
            PropertyInfo[] properties = domainObjectType.GetProperties();
            foreach (PropertyInfo property in properties)
            {
                if (property.DeclaringType == typeof(DomainObjectBase)
                || typeof(IDomainObject).GetProperty(property.Name) != null)
                    continue;

                PropertyMappingAttribute attr = (PropertyMappingAttribute)Attribute.GetCustomAttribute(property, typeof(PropertyMappingAttribute));
                if (!map.Contains(property.Name))
                {
                    map.Add(property.Name, attr != null ? attr.UnderlyingPropertyName : property.Name);
                }
            }
        }

        internal void SetupFacadePropertyMap(Type domainObjectType)
        {
            Hashtable map = m_FacadePropertyMaps[domainObjectType] as Hashtable;
            if (map == null)
            {
                map = new Hashtable();
                m_FacadePropertyMaps[domainObjectType] = map;
            }
            PropertyInfo[] properties = domainObjectType.GetProperties();
            foreach (PropertyInfo property in properties)
            {
                if (property.DeclaringType == typeof(DomainObjectBase) || typeof(IDomainObject).GetProperty(property.Name) != null)
                    continue;

                PropertyMappingAttribute attr = (PropertyMappingAttribute)Attribute.GetCustomAttribute(property, typeof(PropertyMappingAttribute));
                if (attr != null)
                {
                    // Two facade properties naming the same underlying property keep only the
                    // first in this direction, while the interface map holds both.
                    if (!map.Contains(attr.UnderlyingPropertyName))
                    {
                        map.Add(attr.UnderlyingPropertyName, property.Name);
                    }
                }
                else
                {
                    if (!map.Contains(property.Name))
                    {
                        map.Add(property.Name, property.Name);
                    }
                }
            }
        }
        #endregion

        #region Internal maintenance methods
        /// <summary>
        /// Both maps must be built for the lookups above to work; HasPropertyMap reports only on
        /// the facade map.
        /// </summary>
        internal void Register(Type domainObjectType)
        {
            SetupFacadePropertyMap(domainObjectType);
            SetupInterfacePropertyMap(domainObjectType);
        }

        /// <summary>
        /// Removes whichever of the two maps exist; an unregistered type is ignored.
        /// </summary>
        internal void Unregister(Type domainObjectType)
        {
            if (m_FacadePropertyMaps.Contains(domainObjectType))
            {
                m_FacadePropertyMaps.Remove(domainObjectType);
            }
            if (m_InterfacePropertyMaps.Contains(domainObjectType))
            {
                m_InterfacePropertyMaps.Remove(domainObjectType);
            }
        }
        #endregion
    }
}
