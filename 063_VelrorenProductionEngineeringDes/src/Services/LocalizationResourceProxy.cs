using System.Globalization;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>
    /// The obfuscator's lookup of the localized texts that the code names by number only. The
    /// step that hid them is not part of this build, so it decodes nothing and hands back the
    /// number it got.
    /// </summary>
    internal static class LocalizationResourceProxy
    {
        public static string GetLocalizedString(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
