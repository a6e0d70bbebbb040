using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Velroren.Production.Engineering.Catalogs.VPC
{
    /// <summary>
    /// Read-only catalog of the valves of the VPC database file; the file is parsed again on each
    /// query (VpcDatabaseParser).
    /// </summary>
    public class VpcCatalogDataService : CatalogDataServiceBase
    {
        public VpcCatalogDataService(string name)
        {
            Name = name;
        }

        public override string Name { get; }

        public override IEnumerable<T> Get<T>(bool includeForwardNavigationProperties = false)
        {
            return VpcDatabaseParser.GetVpcValves().OfType<T>().ToList();
        }

        public override IEnumerable<T> Get<T>(bool includeForwardNavigationProperties, bool includeBackwardNavigationProperties)
        {
            return Get<T>();
        }

        public override IEnumerable<T> Get<T>(Expression<Func<T, bool>> predicate, bool includeForwardNavigationProperties = false)
        {
            return Get<T>().Where(predicate.Compile()).ToList();
        }

        public override IEnumerable<T> Get<T>(Expression<Func<T, bool>> predicate, bool includeForwardNavigationProperties, bool includeBackwardNavigationProperties)
        {
            return Get(predicate);
        }

        public override bool Any<T>(Expression<Func<T, bool>> predicate)
        {
            return Get(predicate).Any();
        }

        public override void Save<T>(T entity)
        {
            throw new NotSupportedException("No changes allowed for the VPC catalog");
        }

        public override void Delete<T>(T entity)
        {
            throw new NotSupportedException("No changes allowed for the VPC catalog");
        }

        public override bool IsTypeSupported<T>()
        {
            return typeof(T) == typeof(VpcValve);
        }

        public override bool IsReadOnly<T>()
        {
            return true;
        }
    }
}
