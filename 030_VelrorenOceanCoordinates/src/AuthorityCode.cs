/*
 * Holds an authority name and a code within that authority, with two textual forms and a parser
 * that accepts either of them. WellKnownText and GetTextualRepresentation write an empty or null
 * part as the word null, and TryParse turns that word back into a null part. A round trip
 * therefore keeps IsDefined false for such a value. The public constructor refuses the literal
 * "null" for either part, but TryParse fills the fields directly and does not go through that
 * check.
 */
using System;

namespace Velroren.Ocean.Coordinates
{
    /// <remarks>
    /// It is intended that only the authorities defined as string constants below be supported.
    /// </remarks>
    public struct AuthorityCode
    {
        public string Authority;
        public string Code;
        /// <summary>
        /// It is never assigned, so it holds the default struct: both fields are null and IsDefined
        /// is false. TryParse hands it out on failure.
        /// </summary>
        public static AuthorityCode Undefined;
        public AuthorityCode(string authority, string code)
        {
            // Null and empty arguments both become string.Empty. The reserved-word check below
            // tests the raw arguments after the fields are set.
            Authority = !string.IsNullOrEmpty(authority) ? authority : string.Empty;
            Code = !string.IsNullOrEmpty(code) ? code : string.Empty;


            if (authority == "null" || code == "null")
            {
                throw new FormatException(Resources.ErrorNullIsReserved);
            }
        }
        public string WellKnownText
        {
            get
            {
                string a = String.IsNullOrEmpty(Authority) ? "null" : Authority;
                string c = String.IsNullOrEmpty(Code) ? "null" : Code;

                return string.Format("AUTHORITY[\"{0}\",\"{1}\"]", a, c);
            }
        }

        public string GetTextualRepresentation()
        {
            string a = String.IsNullOrEmpty(Authority) ? "null" : Authority;
            string c = String.IsNullOrEmpty(Code) ? "null" : Code;

            return string.Format("{0},{1}", a, c);
        }

        public bool IsDefined
        {
            get
            {
                return !string.IsNullOrEmpty(Authority)
                    && !string.IsNullOrEmpty(Code);
            }
        }

        /// <summary>
        /// Example: AUTHORITY["A","1"] loses its prefix and is cut at the first ']'. Every
        /// delimiter except the colon becomes a space, giving "A   1", which splits at the first
        /// space into "A" and "1". A colon takes priority as the separator, so "A:my code" yields
        /// code "my code".
        /// </summary>
        public static bool TryParse(string magic, out AuthorityCode authorityCode)
        {
            if (!string.IsNullOrEmpty(magic))
            {
                char[] delimiters = new[] { ' ', ':', ';', ',', '"', '[', ']' };
                string trimmed = magic.Trim();

                // First get rid of well-know text, if exists
                string wellKnown = "AUTHORITY[";
                int indexOf = trimmed.IndexOf(wellKnown);
                if (indexOf >= 0)
                {
                    trimmed = trimmed.Substring(indexOf + wellKnown.Length);
                    indexOf = trimmed.IndexOf("]");
                    if (indexOf > 0)
                    {
                        trimmed = trimmed.Substring(0, indexOf);
                    }
                }

                // Try to find the key characters inside the well-known text
                // return a string with white space (comma, quote, etc.) trimmed
                foreach (char del in delimiters)
                    if (del != ':') trimmed = trimmed.Replace(del, ' ').Trim();
                trimmed = trimmed.Trim(' ', ':');
                indexOf = trimmed.IndexOf(':');
                trimmed = trimmed.Replace(':', ' ');

                if (indexOf < 0)
                {
                    indexOf = trimmed.IndexOf(' ');
                }

                int lastIndex = trimmed.Length - 1;
                // The separator must be neither the first nor the last character. "A:" is trimmed
                // to "A", finds no separator, and so fails.
                if (indexOf > 0 && indexOf < lastIndex)
                {
                    string authority = trimmed.Substring(0, indexOf).Trim();
                    string code = trimmed.Substring(indexOf + 1).Trim();

                    if (authority == "null")
                        authority = null;
                    if (code == "null")
                        code = null;
                    
                    authorityCode = new AuthorityCode { Authority = authority, Code = code };
                    return true;
                }
            }
            authorityCode = Undefined;
            return false;
        }

        public override string ToString()
        {
            return this.GetTextualRepresentation();
        }
    }

    public static class WellKnownAuthorities
    {
        public static string EPSG { get { return "EPSG"; } }
        public static string Mentor { get { return "Mentor"; } }
        public static string ESRI { get { return "ESRI"; } }
        public static string OpenSpirit { get { return "OpenSpirit"; } }
    }
}
