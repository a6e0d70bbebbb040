using System;
using System.Collections;
using System.Globalization;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal;
namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin.Internal
{
	/// <summary>
	/// Holds the registry of domain object types, their interfaces, their cached null instances and
	/// a base-to-subclass tree, all in Hashtables keyed by Type or by type name.
	/// </summary>
	class TypeMap
	{
		#region Null Objects
		/// <summary>
		/// Gets the 'null' counterpart of a domain objecttype.
		/// <para/>
		/// For instance, if the domain object type is 'Measurement', this
		/// function will return the 'null' instance of Measurement corresponding to a null
		/// instance of 'Measurement'.
		/// </summary>
		/// <param name="domainObjectType"></param>
		/// <returns></returns>
		internal IDomainObject GetNullInstance(Type domainObjectType)
		{
			// Returns null both for an unregistered type and for a registered type whose null
			// instance has not been built yet.
			return m_NullFacades[domainObjectType] as IDomainObject;
		}
    /// <summary>
    /// Returns true if and only if the domain object type is known by the type admin
    /// </summary>
    /// <param name="domainObjectType"></param>
    /// <returns></returns>
    internal bool HasDomainObjectType(Type domainObjectType)
    {
      if (!m_InterfacesTypes.ContainsKey(domainObjectType))
        return false;
      return true;
    }
		#endregion
		/// <summary>
		/// Given an interface type for any domain class, returns the corresponding
		/// domain object type, or null if it is not found.
		/// </summary>
		/// <param name="interfaceType"></param>
		/// <returns></returns>
		internal Type GuessDomainObjectType(Type interfaceType)
		{
			if (interfaceType == null) {
				if (interfaceType == null)
					throw new HostingException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.DomainObjectInterface, TypeUtilities.TypeToString(interfaceType)));
			}
			// Hashtable indexing returns null for a missing key, so an unregistered interface
			// gives null rather than an exception.
			Type result = (Type)m_DomainObjectTypes[interfaceType];
			return result;
		}
		internal Type GetType(string typeName)
		{
			if (typeName == null) {
				return null;
			}
			return (Type)m_Types[typeName];
		}
    internal Type GetInterfaceTypeFromDomainObjectType(Type domainObjectType)
    {
      Type result = (Type)m_InterfacesTypes[domainObjectType];
      return result;
    }
    /// <summary>
    /// Walks the subclass tree depth-first and adds every type with a registered interface, the
    /// starting type first; types without an interface are skipped but their subclasses are still
    /// visited.
    /// </summary>
    private void PopulateTypeList(IList result, Type domainObjectType)
    {
      //does current node have a valid interface registered?
      Type interfaceType = GetInterfaceTypeFromDomainObjectType(domainObjectType);
      if (interfaceType != null)
        result.Add(domainObjectType);
      // Only types that some registered type names as its base have an entry in the tree, so leaf
      // types end the recursion here.
      if (m_DomainObjectdomainObjectTypeTree.ContainsKey(domainObjectType)) {
        //get list of direct subclasses
        ArrayList childTypes = (ArrayList)m_DomainObjectdomainObjectTypeTree[domainObjectType];
        foreach(Type childType in childTypes){
          //recurse, fetching children from that domain object type
          PopulateTypeList(result, childType);
        }
      }
    }
    internal Type[] FinddomainObjectTypes(Type type)
    {
      ArrayList result = new ArrayList();
      PopulateTypeList(result, type);
      Type[] resultArray = new Type[result.Count];
      result.CopyTo(resultArray);
      return resultArray;
    }
    internal Type[] FindInterfaceTypes(Type domainObjectType)
    {
      //first get a list of  all the domain object types related to the given domain 
      //object type (i.e. hierachy types)
      Type[] domainObjectTypes = FinddomainObjectTypes(domainObjectType);
      ArrayList result = new ArrayList();
      foreach (Type roidomainObjectType in domainObjectTypes) {
        Type roiInterfaceType = GetInterfaceTypeFromDomainObjectType(roidomainObjectType);
        // Two domain types can share one interface, so duplicates are dropped while keeping the
        // order of first appearance.
        if (roiInterfaceType != null)
          if (!result.Contains(roiInterfaceType)) {
            result.Add(roiInterfaceType);
          }
      }
      Type[] resultArray = new Type[result.Count];
      result.CopyTo(resultArray, 0);
      return resultArray;
    }
	/// <summary>
	/// Registers an instance and an interface.
	/// The interface must be loaded into memory.
	/// </summary>
	/// <param name="domainObjectType"></param>
	/// <param name="interfaceType"></param>
	internal void Register(Type domainObjectType, Type interfaceType)
	{
      //non-null types are the actual types to translate from/to
      if (!m_Types.Contains(TypeUtilities.TypeToString(domainObjectType)))
        m_Types.Add(TypeUtilities.TypeToString(domainObjectType), domainObjectType);
      if (!m_Types.Contains(TypeUtilities.TypeToString(interfaceType)))
        m_Types.Add(TypeUtilities.TypeToString(interfaceType), interfaceType);

			// The first registration wins in both directions; registering the same domain type
			// with another interface leaves the original pairing in place.
			if (!m_InterfacesTypes.Contains(domainObjectType))
				m_InterfacesTypes.Add(domainObjectType, interfaceType);

			if (!m_DomainObjectTypes.Contains(interfaceType))
				m_DomainObjectTypes.Add(interfaceType, domainObjectType);

      //create null instance, if any is supported
      RegisterNullObject(domainObjectType, null);

      // Each Register call appends to the base type's child list without a duplicate check, so
      // registering a type twice lists it twice as a subclass.
      MakedomainObjectTypeTree(domainObjectType);
	}

    /// <summary>
    /// Registers the Null instance of a Hierarchy For a given domain object type
    /// </summary>
    /// <param name="domainObjectType"></param>
    /// <param name="nullObject"></param>
    internal void RegisterNullObject(Type domainObjectType, IDomainObject nullObject)
    {
      if (m_NullFacades.Contains(domainObjectType))
        m_NullFacades.Remove(domainObjectType);
      m_NullFacades.Add(domainObjectType, nullObject);
    }
    
    /// <summary>
    /// Unregister a domainObjectType from the factory
    /// </summary>
    /// <param name="domainObjectType"></param>
		internal void Unregister(Type domainObjectType)
		{
      if (m_Types.Contains(TypeUtilities.TypeToString(domainObjectType)))
        m_Types.Remove(TypeUtilities.TypeToString(domainObjectType));

			Type interfaceType = (Type)m_InterfacesTypes[domainObjectType];
			if (interfaceType != null && domainObjectType.Equals(m_DomainObjectTypes[interfaceType]))
				m_DomainObjectTypes.Remove(interfaceType);

			if (m_InterfacesTypes.Contains(domainObjectType))
				m_InterfacesTypes.Remove(domainObjectType);
    
      if (m_NullFacades.Contains(domainObjectType))
        m_NullFacades.Remove(domainObjectType);    
		}
    private void MakedomainObjectTypeTree(Type domainObjectType)
    {
      // The key is the direct base type; an object type's BaseType is null, and a Hashtable
      // rejects null keys, so only class types should reach this.
      object key = domainObjectType.BaseType;
      if (!m_DomainObjectdomainObjectTypeTree.Contains(key))
        m_DomainObjectdomainObjectTypeTree.Add(key, new ArrayList());

      ((ArrayList)m_DomainObjectdomainObjectTypeTree[key]).Add(domainObjectType);
    }

    private readonly Hashtable m_DomainObjectTypes = new Hashtable();
    private readonly Hashtable m_InterfacesTypes = new Hashtable();
    private readonly Hashtable m_NullFacades = new Hashtable();
    // To get the derived domain objecttypes for a given domain object type
    private readonly Hashtable m_DomainObjectdomainObjectTypeTree = new Hashtable();
    private readonly Hashtable m_Types = new Hashtable();

	}
}
