namespace Velroren.Production.Engineering.ModelConverter
{
    /// <summary>
    /// Interface representing a file converter.
    /// </summary>
    internal interface IFileConverter
    {
        /// <summary>
        /// Gets a value indicating whether the converter has a file to process,
        /// according to the converter's criteria.
        /// </summary>
        bool HasFileToConverter { get; }

        /// <summary>
        /// Converts a file.
        /// </summary>
        /// <param name="testMode">Whether to run the converter in test mode.</param>
        void Convert(bool testMode = false);
    }
}
