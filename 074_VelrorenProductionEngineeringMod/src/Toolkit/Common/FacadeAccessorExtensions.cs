namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    using global::System;
    using global::System.Collections.Generic;
    using Data;
    using Hosting;

    /// <summary>
    /// Inside a facade the name FacadeAccessor is the facade's own accessor property, which hides the
    /// static <see cref="FacadeAccessor"/> helpers that the facades call under that name; these pass
    /// those calls on to the helpers.
    /// </summary>
    public static class FacadeAccessorExtensions
    {
        public static T Create<T>(this IFacadeAccessor accessor, INuDataSource dataSource) where T : OdtDomainObjectBase, IDomainObject
            => FacadeAccessor.Create<T>(dataSource);

        // A data source creates and queries the facades that it holds through the same helpers.
        public static T Create<T>(this INuDataSource dataSource) where T : OdtDomainObjectBase, IDomainObject
            => FacadeAccessor.Create<T>(dataSource);

        public static IList<T> Query<T>(this INuDataSource dataSource, AbstractQueryCriteria criteria) where T : OdtDomainObjectBase, IDomainObject
            => FacadeAccessor.Query<T>(dataSource, criteria);

        public static T Create<T>(this IFacadeAccessor accessor, INuDataSource dataSource, object[] initValuePairs) where T : OdtDomainObjectBase, IDomainObject
            => FacadeAccessor.Create<T>(dataSource, initValuePairs);

        public static IDomainObject Create(this IFacadeAccessor accessor, Type facadeType, INuDataSource dataSource)
            => FacadeAccessor.Create(facadeType, dataSource);

        public static T CreateInstance<T>(this IFacadeAccessor accessor, INuDataSource dataSource, object[] initValuePairs) where T : OdtDomainObjectBase, IDomainObject
            => FacadeAccessor.CreateInstance<T>(dataSource, initValuePairs);

        public static T CreateVersion<T>(this IFacadeAccessor accessor, T facade, string version) where T : OdtDomainObjectBase, IDomainObject
            => FacadeAccessor.CreateVersion(facade, version);

        public static T CreateVersion<T>(this IFacadeAccessor accessor, T facade, string version, INuDataSource destinationDataSource) where T : OdtDomainObjectBase, IDomainObject
            => FacadeAccessor.CreateVersion(facade, version, destinationDataSource);

        public static IDomainObject CreateVersion(this IFacadeAccessor accessor, Type facadeType, IDomainObject facade, string version, INuDataSource destinationDataSource)
            => FacadeAccessor.CreateVersion(facadeType, facade, version, destinationDataSource);

        public static AbstractQueryCriteria CreateQueryCriteria(this IFacadeAccessor accessor, Type facadeType)
            => FacadeAccessor.CreateQueryCriteria(facadeType);

        public static bool Delete(this IFacadeAccessor accessor, IDomainObject facadeObject)
            => FacadeAccessor.Delete(facadeObject);

        public static bool Delete<T>(this IFacadeAccessor accessor, T facadeObject) where T : OdtDomainObjectBase, IDomainObject
            => FacadeAccessor.Delete(facadeObject);

        public static bool DeleteAll<T>(this IFacadeAccessor accessor, IEnumerable<T> facadeObjects) where T : OdtDomainObjectBase, IDomainObject
            => FacadeAccessor.DeleteAll(facadeObjects);

        public static IList<T> Query<T>(this IFacadeAccessor accessor, INuDataSource dataSource, AbstractQueryCriteria criteria) where T : OdtDomainObjectBase, IDomainObject
            => FacadeAccessor.Query<T>(dataSource, criteria);

        public static IList<T> Query<T>(this IFacadeAccessor accessor, INuDataSource dataSource, AbstractQueryCriteria criteria, string[] propertyNames) where T : OdtDomainObjectBase, IDomainObject
            => FacadeAccessor.Query<T>(dataSource, criteria, propertyNames);

        public static IList<IDomainObject> Query(this IFacadeAccessor accessor, Type facadeType, INuDataSource dataSource, AbstractQueryCriteria criteria)
            => FacadeAccessor.Query(facadeType, dataSource, criteria);

        public static T Resolve<T>(this IFacadeAccessor accessor, DurableId durableId) where T : class, IDomainObject
            => FacadeAccessor.Resolve<T>(durableId);

        public static IDomainObject Resolve(this IFacadeAccessor accessor, DurableId durableId, Type facadeType)
            => FacadeAccessor.Resolve(durableId, facadeType);

        public static bool Actualize(this IFacadeAccessor accessor, IDomainObject facadeObject, out IList<Exception> exceptions)
            => FacadeAccessor.Actualize(facadeObject, out exceptions);

        public static IDisposable StartPriming(this IFacadeAccessor accessor)
            => FacadeAccessor.StartPriming();
    }
}
