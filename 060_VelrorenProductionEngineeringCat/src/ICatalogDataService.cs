/*
 * Generic catalog store contract. It covers typed queries with optional predicates and
 * navigation-property loading, save, delete, existence checks, per-type support and read-only
 * queries, and event scopes, and it raises CatalogChanged through its base interface.
 * Pump.GetCurvePoints uses the predicate form of Get to fetch coefficient rows.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Catalogs
{
    public interface ICatalogDataService : ICatalogChangedPublisher
    {
		System.Collections.Generic.IEnumerable<T> Get<T>(bool includeForwardNavigationProperties = false) where T : class;
        System.Collections.Generic.IEnumerable<T> Get<T>(bool includeForwardNavigationProperties, bool includeBackwardNavigationProperties) where T : class;
        /// <summary>
        /// The predicate is an expression tree rather than a delegate, so an implementation can
        /// inspect or translate it instead of only invoking it.
        /// </summary>
        System.Collections.Generic.IEnumerable<T> Get<T>(System.Linq.Expressions.Expression<System.Func<T, bool>> predicate, bool includeForwardNavigationProperties = false) where T : class;
        System.Collections.Generic.IEnumerable<T> Get<T>(System.Linq.Expressions.Expression<System.Func<T, bool>> predicate, bool includeForwardNavigationProperties, bool includeBackwardNavigationProperties) where T : class;
        
        void Save<T>(T entity) where T : class, ICatalogEntity;

        void Delete<T>(T entity) where T : class, ICatalogEntity;

        bool Any<T>(Expression<Func<T, bool>> predicate) where T : class;

        bool IsTypeSupported<T>() where T : class;

        bool IsReadOnly<T>() where T : class;

        string Name { get; }
        IDisposable NewEventScope();
        IDisposable NewEventScopeWithEntity(ICatalogEntity entity);
    }
}
