namespace Velroren.Production.Engineering.Model.Infrastructure.System
{
    using global::System;
    using global::System.Globalization;

    /// <summary>
    /// Shared guard helpers that throw the standard argument exceptions with invariant-culture
    /// messages.
    /// </summary>
    public static class ArgumentValidation
    {
        /// <summary>
        /// Checks that the <string>variable</string> parameter is not null, and that it's not an empty string.
        /// </summary>
        /// <param name="variable">The parameter's value</param>
        /// <param name="variableName">The name of the parameter</param>
        /// <exception cref="ArgumentException">If the <string>variable</string> is an empty string.</exception>
        /// <exception cref="ArgumentNullException">If the <string>variable</string> or <string>variableName</string> is <see langword="null" />.</exception>
        public static void CheckForEmptyString(string variable, string variableName)
        {
            // The value is checked before the name, so a null value with a null name reports
            // "variableName" from the inner check, while a null name with a non-null value fails
            // on the second call.
            CheckForNullReference(variable, variableName);
            CheckForNullReference(variableName, "variableName");

            // Only a zero-length string fails here; a string of whitespace passes.
            if (variable.Length == 0)
            {
                throw new ArgumentException(
                    string.Format(CultureInfo.InvariantCulture, ResourceStrings.ExceptionEmptyString0, variableName));
            }
        }

        /// <summary>
        /// Checks that the <paramref name="variable"/> parameter is not <see langword="null" />.
        /// </summary>
        /// <param name="variable">The parameter's value</param>
        /// <param name="variableName">The name of the parameter</param>
        /// <exception cref="ArgumentNullException">If the <paramref name="variable"/> or <paramref name="variableName"/> is <see langword="null" />.</exception>
        public static void CheckForNullReference(object variable, string variableName)
        {
            if (variableName == null)
            {
                throw new ArgumentNullException("variableName");
            }

            if (variable == null)
            {
                throw new ArgumentNullException(variableName);
            }
        }

        public static void CheckForValidPublicKeyTokenString(string publicKeyToken, string name)
        {
            // A null or empty token counts as "no token" and passes without any check.
            if (!string.IsNullOrEmpty(publicKeyToken) )
            {
                if (publicKeyToken.Length != 16)
                {
                    throw new ArgumentException(
                        string.Format(CultureInfo.InvariantCulture, 
                        ResourceStrings.ExceptionPublicKeyTokenString0MustBe16HexDigits, name));
                }

                // Walks the 16 characters as eight two-digit pairs, so a token such as
                // "0123456789abcdef" yields eight bytes; any pair that is not hex rejects the
                // whole token.
                for (int i = 0; i < 16; i += 2)
                {
                    byte tmp;
                    // AllowHexSpecifier accepts both upper and lower case digits and takes no "0x"
                    // prefix.
                    if (!byte.TryParse(publicKeyToken.Substring(i, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out tmp))
                    {
                        throw new ArgumentException(
                            string.Format(CultureInfo.InvariantCulture, 
                            ResourceStrings.ExceptionPublicKeyTokenString0MustBe16HexDigits, name));
                    }
                }
            }
        }
    }
}
