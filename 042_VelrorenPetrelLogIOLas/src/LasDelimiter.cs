namespace Velroren.Petrel.Log.IO.Las
{
	/// <summary>
	/// Enum describing the delimiters that can be used in LAS data
	/// lines in the data section.
	/// </summary>
    public enum LasDelimiter
    {
        /// <summary>
        /// Members map one to one onto the COMMA, SPACE and TAB header names.
        /// </summary>
        Comma,
        Space,
        Tab
    }
}
