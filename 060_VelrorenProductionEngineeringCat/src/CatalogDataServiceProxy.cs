/*
 * Combines several named catalog services behind one ICatalogDataService. Get and Any go to each
 * registered provider that reports the type as supported, and Get concatenates their results
 * lazily. Save goes to one writable provider and Delete to all writable ones, after which the
 * proxy records the entity in its own affected list. The connection-string constructor registers
 * the main, DesignPro, SPAN and VPC services, and RegisterProvider adds more.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Velroren.Production.Engineering.Catalogs.DesignPro;
using Velroren.Production.Engineering.Catalogs.SPAN;
using Velroren.Production.Engineering.Catalogs.VPC;

namespace Velroren.Production.Engineering.Catalogs
{
    public class CatalogDataServiceProxy : CatalogDataServiceBase
    {
        /// <summary>
        /// Providers in HashSet enumeration order, which is undefined, so the provider Save and
        /// FindProvider take first does not depend on registration order.
        /// </summary>
        private readonly HashSet<ICatalogDataService> _catalogProviders;

        public CatalogDataServiceProxy()
        {
            _catalogProviders = new HashSet<ICatalogDataService>();
        }

        public CatalogDataServiceProxy(string catalogConnectionString, string designProConnectionString, string spanConnectionString)
            : this()
        {
            RegisterProvider(new CatalogDataService("Main Catalog", catalogConnectionString));
            RegisterProvider(new DesignProCatalogDataService("DesignPro Catalog", designProConnectionString));
            RegisterProvider(new SPANCatalogDataService("SPAN Catalog", spanConnectionString));
            RegisterProvider(new VpcCatalogDataService("VPC catalog"));
        }

        public void RegisterProvider(ICatalogDataService provider)
        {
            if (provider == null)
            {
                throw new InvalidOperationException("provider must not be null!");
            }
            // Names are compared with the invariant culture and are case-sensitive; two null names
            // also compare equal and count as duplicates.
            if (_catalogProviders.Any(p => String.Compare(p.Name, provider.Name, StringComparison.InvariantCulture) == 0))
            {
                throw new InvalidOperationException(String.Format("\"{0}\" is a duplicate name for a registered provider", provider.Name));
            }
            _catalogProviders.Add(provider);
        }

        public ICatalogDataService FindProvider(string name)
        {
            return _catalogProviders.FirstOrDefault(p => String.Compare(p.Name, name, StringComparison.InvariantCulture) == 0);
        }

        public override IEnumerable<T> Get<T>(bool includeForwardNavigationProperties = false)
        {
            // SelectMany is deferred: providers are queried only when the result is enumerated,
            // and the provider set is read at that moment rather than at this call.
            return _catalogProviders.Where(i => i.IsTypeSupported<T>()).
                                     SelectMany(provider => provider.Get<T>(includeForwardNavigationProperties));
        }

        public override IEnumerable<T> Get<T>(bool includeForwardNavigationProperties, bool includeBackwardNavigationProperties)
        {
            return _catalogProviders.Where(i => i.IsTypeSupported<T>()).
                                     SelectMany(provider => provider.Get<T>(includeForwardNavigationProperties, includeBackwardNavigationProperties));
        }

        public override IEnumerable<T> Get<T>(Expression<Func<T, bool>> predicate, bool includeForwardNavigationProperties = false)
        {
            return _catalogProviders.Where(i => i.IsTypeSupported<T>()).
                                     SelectMany(provider => provider.Get(predicate, includeForwardNavigationProperties));
        }

        public override IEnumerable<T> Get<T>(Expression<Func<T, bool>> predicate, bool includeForwardNavigationProperties, bool includeBackwardNavigationProperties)
        {
            return _catalogProviders.Where(i => i.IsTypeSupported<T>()).
                                    SelectMany(provider => provider.Get(predicate, includeForwardNavigationProperties, includeBackwardNavigationProperties));
        }

        public override void Save<T>(T entity)
        {
            // Example: if the main catalog is the only provider supporting T and it reports T as
            // read-only, as for IImplESPPump, nothing matches and the exception below is thrown.
            var provider = _catalogProviders.FirstOrDefault(i => i.IsTypeSupported<T>() && !i.IsReadOnly<T>());
            if (provider == null)
            {
                throw new NotSupportedException(String.Format("No catalog providers supports Save<{0}>", typeof(T).Name));
            }
            provider.Save(entity);

            // The provider already recorded the entity for its own scopes; this records it again
            // for scopes opened on the proxy.
            base.Save(entity);
        }

        public override void Delete<T>(T entity)
        {
            // Unlike Save, each writable supporting provider gets the delete; with none, nothing
            // is deleted and nothing is thrown, but the entity is still recorded below.
            List<ICatalogDataService> providers = _catalogProviders.Where(i => i.IsTypeSupported<T>() && !i.IsReadOnly<T>()).ToList();
            providers.ForEach(provider => provider.Delete(entity));

            base.Delete(entity);
        }

        public override bool Any<T>(Expression<Func<T, bool>> predicate)
        {
            // Stops at the first supporting provider whose Any returns true.
            return _catalogProviders.Where(x => x.IsTypeSupported<T>()).Any(x => x.Any(predicate));
        }

        public override bool IsTypeSupported<T>()
        {
            return _catalogProviders.Any(x => x.IsTypeSupported<T>());
        }

        public override bool IsReadOnly<T>()
        {
            // True when no supporting provider is writable, which includes the case where no
            // provider supports T at all.
            return _catalogProviders.All(x => !x.IsTypeSupported<T>() || x.IsReadOnly<T>());
        }

        public override string Name
        {
            get { return String.Empty; }
        }
    }
}
