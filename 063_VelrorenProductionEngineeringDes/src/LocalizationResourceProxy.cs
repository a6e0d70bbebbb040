using System.Globalization;

namespace Velroren.Production.Engineering.Desktop
{
    /// <summary>
    /// Stand-in for the lookup of the desktop's hidden texts by number: the texts are not in this
    /// build, so the number itself is given as the text.
    /// </summary>
    internal static class LocalizationResourceProxy
    {
        public static string GetLocalizedString(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
