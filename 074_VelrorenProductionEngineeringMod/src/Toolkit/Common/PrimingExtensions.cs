namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    using global::System;
    using global::System.Collections.Generic;
    using Data;
    using Hosting;

    /// <summary>
    /// The facade helpers' reads and relationship priming as extensions of the data source and of the facades
    /// they prime, the form the desktop calls them in.
    /// </summary>
    public static class PrimingExtensions
    {
        public static IList<T> GetAll<T>(this INuDataSource dataSource) where T : OdtDomainObjectBase, IDomainObject
            => FacadeAccessor.GetAll<T>(dataSource);

        /// <summary>Loads the objects the facades hold under the named relationship, with the given properties.</summary>
        public static ICollection<IDomainObject> PrimeRelationship<T>(this IEnumerable<T> facadeObjects, string relationshipName, params string[] propertyNames)
            => FacadeAccessor.PrimeRelationship(facadeObjects, relationshipName, propertyNames);
    }
}
