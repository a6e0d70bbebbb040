/*
 * Resolves registered domain types by name and describes a domain object's public properties
 * through reflection. Each facade property is paired with the impl property that the object's
 * admin maps it to. Name and type come from the facade property, the description from its
 * DescriptionAttribute, and the permission from the impl property's PropertyPermissionsAttribute.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal
{
    using global::System;
    using global::System.Collections;
    using global::System.Reflection;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin.Internal;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using global::System.ComponentModel;

    internal sealed class TypeService : ITypeService
    {
        internal TypeService(IDomainObjectAdmin admin)
        {
            // The cast throws InvalidCastException unless the admin passed in is a
            // DomainObjectAdmin.
            m_Admin = (DomainObjectAdmin)admin;
        }

        #region Implementation of ITypeService

        /// <summary>
        /// A null name returns null without asking the admin; other names resolve only against
        /// registered types.
        /// </summary>
        Type ITypeService.GetType(String typeName)
        {
            String registeredTypeName = typeName;
            if (registeredTypeName == null)
                return null;
            return m_Admin.GetRegisteredType(registeredTypeName);
        }

        PropInfo ITypeService.GetPropInfo(IDomainObject obj, String propertyName)
        {
            return GetPropInfo(obj, propertyName);
        }

        static PropInfo GetPropInfo(IDomainObject obj, String propertyName)
        {
            ArgumentValidation.CheckForNullReference(obj, "obj");
            ArgumentValidation.CheckForNullReference(propertyName, "propertyName");

            PropertyInfo facadeProp;
            
            // GetProperty throws AmbiguousMatchException when more than one property has the name,
            // for example one hidden with new in a derived type; that case, like a missing
            // property, yields null.
            try
            {
                facadeProp = obj.GetType().GetProperty(propertyName);
            }
            catch (AmbiguousMatchException)
            {
                return null;
            }

            if (facadeProp == null)
            {
                return null;
            }

            return GetPropertyDescription(obj, facadeProp);
        }

        static PropInfo GetPropertyDescription(IDomainObject obj, PropertyInfo facadeProp)
        {
            // Without a facade accessor the impl property cannot be mapped, so this throws, and
            // GetPropInfos lets the exception through.
            if (obj.FacadeAccessor == null)
            {
                throw new ArgumentException(ResourceStrings.InvalidFacadeAccessor);
            }

            // The admin comes from the object's own host, not from m_Admin.
            DomainObjectAdmin admin = (DomainObjectAdmin)obj.FacadeAccessor.Host.Admin;

            // The admin maps the facade property name to the impl's name, which may differ.
            String implPropertyName = admin.GetImplPropertyName(obj.GetType(), facadeProp.Name);

            PropertyInfo implProp;
            try
            {
                implProp = obj.Implementation.GetType().GetProperty(implPropertyName);
            }
            catch (AmbiguousMatchException)
            {
                return null;
            }

            PropInfo propInfo = new PropInfo(facadeProp.Name, facadeProp.PropertyType);
            // If no impl property is found, no permission is set and the PropInfo keeps its
            // default permission.
            GetImplPropInfo(propInfo, facadeProp, implProp);
            GetFacadePropInfo(propInfo, facadeProp);

            return propInfo;
        }

        static void GetFacadePropInfo(PropInfo propInfo, PropertyInfo facadeProp)
        {
            if (facadeProp != null)
            {
                DescriptionAttribute att =
                    (DescriptionAttribute)Attribute.GetCustomAttribute(facadeProp, typeof(DescriptionAttribute));
                if (att != null)
                {
                    propInfo.SetDescription(att.Description);
                }
            }
        }

        static void GetImplPropInfo(PropInfo propInfo, PropertyInfo facadeProp, PropertyInfo implProp)
        {
            if (implProp == null && facadeProp == null)
            {
                return;
            }

            if (implProp != null)
            {
                PropertyPermissionsAttribute att =
                    (PropertyPermissionsAttribute)Attribute.GetCustomAttribute(implProp, typeof(PropertyPermissionsAttribute));
                if (att != null)
                {
                    propInfo.SetPermission(att.Permission);
                }
            }
        }

        PropInfo[] ITypeService.GetPropInfos(IDomainObject domainObject)
        {
            return GetPropInfos(domainObject);
        }

        static PropInfo[] GetPropInfos(IDomainObject domainObject)
        {
            ArgumentValidation.CheckForNullReference(domainObject, "domainObject");

            // Properties whose description comes back null, which happens only when the impl
            // property lookup is ambiguous, are left out of the array.
            ArrayList properities = new ArrayList();

            Type type = domainObject.GetType();

            var propertyInfos = type.GetProperties();
            foreach (PropertyInfo propertyInfo in propertyInfos)
            {
                // We want all of the base class properities except those defined in DomainObjectBase
                // that might not have proper impl versions.  DomainObjectBase is safe to exlude because it is
                // a dual hosted object.
                //
                if ((propertyInfo.DeclaringType != typeof(DomainObjectBase)) &&
                    (typeof(IDomainObject).GetProperty(propertyInfo.Name) == null) &&
                    (typeof(INuIdentifiable).GetProperty(propertyInfo.Name) == null))
                {
                    PropInfo property = GetPropertyDescription(domainObject, propertyInfo);
                    if (property != null)
                    {
                        properities.Add(property);
                    }
                }
            }

            PropInfo[] arr = new PropInfo[properities.Count];
            properities.CopyTo(arr, 0);
            return arr;
        }

        #endregion

        readonly DomainObjectAdmin m_Admin;
    }
}
