namespace Velroren.Production.Engineering.UI.Infrastructure
{
    /// <summary>
    /// Kind of dialog to show; Custom is the first member, so it is also this enum's default value.
    /// </summary>
    public enum DialogType
    {
        /// <summary>
        /// Specifies a dialog of type Custom
        /// </summary>
        Custom,

        /// <summary>
        /// Specifies a dialog of type Save dialog with services
        /// </summary>
        Save,

        /// <summary>
        /// Specifies a dialog of type Open dialog with services
        /// </summary>
        OpenFile,

        /// <summary>
        /// Specifies a dialog of type Choose Directory dialog with services
        /// </summary>
        OpenDirectory,

        /// <summary>
        /// Specifies a dialog of type warn dialog
        /// </summary>
        Warn,
    }
}
