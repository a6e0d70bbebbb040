namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    /// <summary>
    /// Provides fixed guids for various patch operations.
    /// </summary>
    public static class WellKnownPatchOperations {
        /// <summary>
        /// Meta patch which acts as should before/must after kind of operation someone can have the body contain verification (like/not like) kind of code.
        /// </summary>
        public const string Test = "{432AC115-4F0F-4B82-8B02-6CFAFC8C5275}";

        /// <summary>
        /// Need to specify a path, object name and value if node else the full path of the element eg. {path}[{operator}{identifier}]
        /// </summary>
        public const string Modify = "{7A84AAC0-C749-4F75-B622-0A63AC57EC10}";
    }
}
