namespace Velroren.Production.Engineering.Model.Infrastructure.Query
{
    using global::System;

    /// <summary>Thrown when a query cannot be built or run.</summary>
    public class QueryException : Exception
    {
        public QueryException(string message)
            : base(message)
        {
        }

        public QueryException(string message, Exception inner)
            : base(message, inner)
        {
        }

        public QueryException(Exception inner, string message)
            : base(message, inner)
        {
        }
    }
}
