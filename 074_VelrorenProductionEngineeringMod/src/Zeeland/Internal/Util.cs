/*
 * Turns percent-escaped text back into plain characters by walking the string with
 * Uri.HexUnescape. Each step either decodes one %XX sequence or copies one ordinary character.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Zeeland.Internal
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Text;
    using Velroren.Production.Engineering.Model.Infrastructure.System;

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class Util
    {
        /// <summary>
        /// Unescapes the specified input.
        /// </summary>
        /// <param name="input">The input.</param>
        internal static string Unescape(string input)
        {
            int index = 0;

            ArgumentValidation.CheckForNullReference(input, "input");

            StringBuilder sb = new StringBuilder(input.Length);

            // HexUnescape advances index itself, by three for a valid %XX and by one otherwise, so
            // the loop always ends. For example, "a%41" yields "aA".
            while (index < input.Length)
            {
                sb.Append(Uri.HexUnescape(input, ref index));
            }

            return sb.ToString();
        }


    }
}
