/*
 * Serves read-only catalog queries over the SPAN database through Entity Framework. The
 * constructor builds an entity connection string once from the supplied string. Each query method
 * then opens a new SPANCatalogEntities context with that string, materialises the result with
 * ToList and disposes the context. Unlike the DesignPro service, there is no key and no rerouting
 * of interface types. Save and Delete throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

using Velroren.Production.Engineering.Catalogs.DesignPro;

namespace Velroren.Production.Engineering.Catalogs.SPAN
{
    public class SPANCatalogDataService : CatalogDataServiceBase
    {
        private readonly string _connectionString;
        /// <summary>
        /// Only IsTypeSupported checks this set; the query methods do not consult it.
        /// </summary>
        private readonly HashSet<Type> _supportedTypes = new HashSet<Type>
        {
            typeof (API),
            typeof (Carrier),
            typeof (GunSystem),
            typeof (Charge),
            typeof (Coefficient),
            typeof (SPANVersionInfo)
        };
        private readonly string _name;

        #region constructors

        public SPANCatalogDataService(string name, string connectionString)
        {
            if (connectionString == null) throw new ArgumentNullException("connectionString");

            // The second argument is null here, where the DesignPro service passes its decoded
            // text.
            var providerSpecificData = new SpanCatalogProviderSpecificData(connectionString, null);

            _connectionString = providerSpecificData.GetEntityConnectionStringBuilder().ToString();

            _name = name;
        }

        #endregion

        #region interface

        /// <summary>
        /// Same as the three-argument overload with backward navigation properties turned off.
        /// </summary>
        public override IEnumerable<T> Get<T>(bool includeForwardNavigationProperties = false)
        {
            // Do never return reference objects
            using (var context = new SPANCatalogEntities(GetConnectionString()))
            {
                // ToList must run before the using block disposes the context, or enumeration
                // would fail.
                return context.Set<T>(includeForwardNavigationProperties, false).ToList();
            }
        }

        public override IEnumerable<T> Get<T>(bool includeForwardNavigationProperties, bool includeBackwardNavigationProperties)
        {
            // Do never return reference objects
            using (var context = new SPANCatalogEntities(GetConnectionString()))
            {
                return context.Set<T>(includeForwardNavigationProperties, includeBackwardNavigationProperties).ToList();
            }
        }

        public override IEnumerable<T> Get<T>(Expression<Func<T, bool>> predicate, bool includeForwardNavigationProperties = false)
        {
            // Do never return reference objects
            using (var context = new SPANCatalogEntities(GetConnectionString()))
            {
                return context.Set<T>(includeForwardNavigationProperties, false).Where(predicate).ToList();
            }
        }

        public override IEnumerable<T> Get<T>(Expression<Func<T, bool>> predicate, bool includeForwardNavigationProperties, bool includeBackwardNavigationProperties)
        {
            // Do never return reference objects
            using (var context = new SPANCatalogEntities(GetConnectionString()))
            {
                return context.Set<T>(includeForwardNavigationProperties, includeBackwardNavigationProperties).Where(predicate).ToList();
            }
        }

        public override void Save<T>(T entity)
        {
            throw new NotSupportedException("No changes allowed for Gun database");
        }

        public override void Delete<T>(T entity)
        {
            throw new NotSupportedException("No changes allowed for Gun database");
        }

        public override bool Any<T>(Expression<Func<T, bool>> predicate)
        {
            // Runs Any on the plain set, with no navigation flags.
            using (var context = new SPANCatalogEntities(GetConnectionString()))
            {
                return context.Set<T>().Any(predicate);
            }
        }

        public override bool IsTypeSupported<T>()
        {
            return _supportedTypes.Contains(typeof(T));
        }

        /// <summary>
        /// Always true, in line with Save and Delete throwing.
        /// </summary>
        public override bool IsReadOnly<T>()
        {
            return true;
        }

        // this is a database user input that should never change. Technically, we could just do
        // a database lookup for this, but it would be a waste of memory since this would be
        // a single entry table in the database only used for at maximum 1x per year.
        public override string Name
        {
            get { return _name; }
        }
        #endregion

        /// <summary>
        /// Returns the string built once in the constructor; there is no per-call substitution as
        /// in the DesignPro service.
        /// </summary>
        private string GetConnectionString()
        {
            return _connectionString;
        }
    }
}
