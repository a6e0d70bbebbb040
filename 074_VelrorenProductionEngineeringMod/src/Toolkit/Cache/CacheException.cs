namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache
{
    using global::System;

    /// <summary>Thrown when a query on the cache fails; holds the query.</summary>
    public class CacheException : Exception
    {
        public CacheException(string message, Exception inner, object query)
            : base(message, inner)
        {
            Query = query;
        }

        public object Query { get; }
    }
}
