namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System;

    /// <summary>
    /// The KeywordInfo object provides references to all the entities that are pertinent
    /// to a particular input keyword. In most cases, this is the same for both Offshore
    /// and Pipesim but there are some cases where this difference can exist (e.g. Flow Arrows).
    /// </summary>
    public interface IKeywordInfo {
        /// <summary>
        /// Gets the uid which is a key to index source map.
        /// </summary>
        int Uid { get; }

        /// <summary>
        /// Gets the engine specific keyword, if the target is an aggregate then
        /// the keyword is typically empty.
        /// </summary>
        string EngineKeyword { get; }

        /// <summary>
        /// Gets the Label mapped to the property (EngineKeyword), if the target is an aggregate then
        /// the label is empty.
        /// </summary>
        string EngineLabel { get; }

        /// <summary>
        /// Gets the name of the branch, if branch related property.
        /// </summary>
        string BranchName { get; }

        /// <summary>
        /// Gets the link to the engine object that owns the keyword/property.
        /// </summary>
        Uri InvolvedEntity { get; }
    }
}
