namespace Velroren.Production.Common.Diagnostics.Ui.WinForms
{
    internal static class StringExtensions
    {
        /// <summary>The first maxLength characters of s, or s itself when it is no longer.</summary>
        internal static string Truncate(this string s, int maxLength)
        {
            return s.Length <= maxLength ? s : s.Substring(0, maxLength);
        }
    }
}
