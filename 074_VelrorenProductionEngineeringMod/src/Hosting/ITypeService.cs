using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    /// <summary>
    /// Provides information about the domain objects of the host.
    /// </summary>
    public interface ITypeService
    {
        /// <summary>
        /// Gets the property info of the specified domain object.
        /// </summary>
        /// <param name="obj">The domain object.</param>
        /// <param name="propertyName">The property of the object.</param>
        /// <returns>The property info of the specified domain object.</returns>
        PropInfo GetPropInfo(IDomainObject obj, string propertyName);

        /// <summary>
        /// Gets the property infos of the specified domain object.
        /// </summary>
        /// <param name="domainObject">The domain object.</param>
        /// <returns>The collection of property infos.</returns>
        PropInfo[] GetPropInfos(IDomainObject domainObject);

        /// <summary>
        /// Gets the domain object type by its name.
        /// </summary>
        /// <param name="typeName">The type name.</param>
        /// <returns>The domain object type.</returns>
        Type GetType(string typeName);
    }
}
