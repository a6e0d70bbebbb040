namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    using TypeSystem;

    using JetBrains.Annotations;

    /// <summary>
    /// The find in expression.
    /// </summary>
    public interface IFindInExpression {
        /// <summary>
        /// Gets the property.
        /// </summary>
        [NotNull]
        IWebApiProperty Property { get; }

        /// <summary>
        /// Gets the value set.
        /// </summary>
        [NotNull]
        IEnumerable<DiscriminatedValue> ValueSet { get; }
    }
}
