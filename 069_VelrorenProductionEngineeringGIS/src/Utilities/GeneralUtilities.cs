/*
 * Formats a message with the current culture and falls back to the raw format text when formatting
 * fails.
 */
using System.Globalization;
using System.Windows;

namespace Velroren.Production.Engineering.GISNetwork.Utilities
{
    public class GeneralUtilities
    { 
        /// <summary>
        /// Format using resource string.
        /// </summary>
        public static string GetLocalizedMessage(string format,  params object[] args)
        {
            // If string.Format throws, for example on a placeholder with no matching argument, the
            // method returns this marker-prefixed raw format instead.
            string ret = "$MACROOBJECT$" + format;
            try
            {
                ret = string.Format(System.Globalization.CultureInfo.CurrentCulture, format, args);
            }
            catch
            {
            }
            return ret;
        }
    }
}
