namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using JetBrains.Annotations;

    /// <summary>
    /// The find response entry.
    /// </summary>
    public interface IFindResponseEntry {
        /// <summary>
        /// Gets the link.
        /// </summary>
        [NotNull]
        IWebApiLink Link { get; }
    }
}
