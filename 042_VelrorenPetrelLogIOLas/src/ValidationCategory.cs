namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Categories of the ~ASCII section checks, numbered as the matching <see cref="ActionCategory"/>.
    /// </summary>
    internal enum ValidationCategory
    {
        SECTION_PARAMETERS = ActionCategory.WellSection,
        DATA = ActionCategory.IndexData,
        DEFINITION = ActionCategory.ChannelData
    }
}
