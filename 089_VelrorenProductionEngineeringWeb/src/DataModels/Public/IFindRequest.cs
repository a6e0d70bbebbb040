namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    using TypeSystem;

    using JetBrains.Annotations;

    /// <summary>
    /// The find request.
    /// </summary>
    public interface IFindRequest {
        /// <summary>
        /// Gets the requested types.
        /// </summary>
        [NotNull]
        IEnumerable<IWebApiType> RequestedTypes { get; }

        /// <summary>
        /// Gets the filter.
        /// </summary>
        [NotNull]
        IEnumerable<IFindInExpression> Filter { get; }

        /// <summary>
        /// Gets a value indicating whether is prefetch requested.
        /// </summary>
        bool IsPrefetchRequested { get; }

        /// <summary>
        /// Gets a value indicating whether is related nodes requested.
        /// </summary>
        bool IsRelatedNodesRequested { get; }
    }
}
