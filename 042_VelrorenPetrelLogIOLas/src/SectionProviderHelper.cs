/*
 * Parses the header lines of LAS sections into strings and typed values, and supplies the lookups
 * that section providers share: type codes, element sizes, delimiter and wrap settings, and unique
 * names for repeated mnemonics. The parsing methods find marker strings from the SR class, such as
 * SR.Dot, SR.SPACE, SR.Colon, the braces and SR.VerticalBar, and cut substrings between them, so
 * their results depend on those markers appearing in the expected order. GetChannelSectionInfo
 * turns one channel line into a fixed seven-field string, GetData converts raw text to a requested
 * Type, and GetParameterValue reads a parameter back by its DataType. The class holds no state;
 * ShouldWrap and GetDelimiter read LasFileInfo and LasConfiguration from the caller's
 * IServiceProvider.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;



namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Provides heper methods for Las section providers
    /// </summary>
    internal static class SectionProviderHelper
    {
        /// <summary>
        /// Method to get the version from the secion information
        /// </summary>
        /// <param name="lineInfo">section info</param>
        /// <returns>version</returns>
        public static string GetVersion(string lineInfo)
        {
            string version = string.Empty;
            // Returns null when the line has no SR.Dot; otherwise the result is the trimmed text
            // after the token that follows SR.Dot and before a colon, not the token itself.
            int startIndex = lineInfo.IndexOf(SR.Dot);
            if (startIndex >= 0)
            {
                // The token runs from just after SR.Dot to the first SR.SPACE after it; with no
                // such space IndexOf gives -1, the length goes negative and Substring throws
                // ArgumentOutOfRangeException.
                version = lineInfo.Substring(
                    startIndex + 1,
                    lineInfo.IndexOf(SR.SPACE, startIndex) - startIndex - 1);

                // Moves startIndex to the character right after the token, where the returned text
                // begins.
                startIndex = startIndex + version.Length + 1;
                // Counts colon characters as the number of split parts minus one; only the first
                // character of SR.Colon is used here and below.
                int colonCount = lineInfo.Split(SR.Colon.ToCharArray()[0]).Length - 1;

                int colonIndex;
                // With two or more colons the cut ends at the second colon: for a first part of 20
                // characters and a second of 5, the second colon sits at 20 + 1 + 5 = 26 and
                // colonIndex is 27.
                if (colonCount > 1)
                {
                    int colonIndexMin = lineInfo.Split(SR.Colon.ToCharArray()[0])[0].Length;
                    colonIndex = colonIndexMin + lineInfo.Split(SR.Colon.ToCharArray()[0])[1].Length + 2;
                }
                else
                {
                    // With one colon, colonIndex is that colon's index plus one; with none, Split
                    // yields one part, colonIndex is the line length plus one, and the text runs
                    // to the end of the line.
                    colonIndex = lineInfo.Split(SR.Colon.ToCharArray()[0])[0].Length + 1;
                }
                // Subtracting one from colonIndex makes the cut stop just before the chosen colon.
                return lineInfo.Substring(startIndex, (colonIndex - startIndex - 1)).Trim();
            }
            return null;
        }

        /// <summary>
        /// Method to get the channel information from the section information
        /// </summary>
        /// <param name="channelInfo">channel info from the las file data</param>
        /// <param name="loadErrors">load errors</param>
        /// <returns>section information</returns>
        public static string GetChannelSectionInfo(string channelInfo, ref ICollection<Exception> loadErrors)
        {
            // Builds seven fields joined by SR.VerticalBar: mnemonic, full name, data type, size,
            // units, associations and description; a field that is not found stays empty, so every
            // field keeps its position.
            StringBuilder chInfo = new StringBuilder();
            string chMnemonic, dataType, size, units;
            string description = string.Empty;
            string associations = string.Empty;
            int startIndex = channelInfo.IndexOf(SR.Dot);
            int colon = channelInfo.IndexOf(SR.Colon);
            int openBrace = channelInfo.IndexOf(SR.OpenBrace);
            int closedBrace = channelInfo.IndexOf(SR.ClosedBrace);
            int semiColon = channelInfo.IndexOf(SR.SemiColon);

            // Rejects the line unless SR.Dot exists and the markers that are present keep this
            // order: the dot before all others, the colon before both braces and SR.SemiColon, and
            // the opening brace before SR.SemiColon; the closing brace is not checked against
            // SR.SemiColon or the opening brace.
            if (startIndex == -1 || ((openBrace > semiColon) && semiColon != -1) || ((colon > openBrace) && openBrace != -1) ||
                ((colon > closedBrace) && closedBrace != -1) || ((colon > semiColon) && semiColon != -1) ||
                ((startIndex > colon) && colon != -1) || ((startIndex > openBrace) && openBrace != -1) ||
                ((startIndex > closedBrace) && closedBrace != -1) || (startIndex > semiColon && semiColon != -1))
            {
                InvalidDataException exception = new InvalidDataException(SR.ChannelNotCreated);
                // The rejected line is stored in Data under key 0, the count of a new exception's
                // Data, and the caller learns of the failure only through loadErrors.
                exception.Data.Add(exception.Data.Count, channelInfo);
                loadErrors.Add(exception);
                return null;
            }

            try
            {
                // Get Channel name
                if (startIndex >= 0)
                {
                    // The full name is everything before SR.Dot, trimmed.
                    chMnemonic = channelInfo.Substring(0, startIndex).Trim();
                    string chName = chMnemonic;
                    // The mnemonic drops everything from the first SR.OpenBracket on, but only
                    // when that bracket is not the first character.
                    if (chMnemonic.IndexOf(SR.OpenBracket.ToCharArray()[0]) > 0)
                    {
                        chMnemonic = chMnemonic.Substring(0, chMnemonic.IndexOf(SR.OpenBracket));
                    }
                    chInfo.Append(chMnemonic);
                    chInfo.Append(SR.VerticalBar);
                    chInfo.Append(chName);

                    chInfo.Append(SR.VerticalBar);

                    // Get Data type
                    dataType = channelInfo.Substring(startIndex + 1, channelInfo.IndexOf(SR.SPACE, startIndex) - startIndex - 1);
                    // The data type is the text between SR.Dot and the first SR.SPACE after it; a
                    // missing space makes Substring throw, and the catch below turns that into a
                    // null result.
                    chInfo.Append(dataType);

                    // Get Size
                    startIndex = startIndex + dataType.Length + 1;
                    chInfo.Append(SR.VerticalBar);
                    if (channelInfo.IndexOf(SR.Colon) >= 0)
                    {
                        // Size is the trimmed text from just after the data type up to the next
                        // colon; IndexOf on the remaining substring is relative to startIndex, so
                        // it serves directly as the length.
                        size = channelInfo.Substring(startIndex, channelInfo.Substring(startIndex).IndexOf(SR.Colon)).Trim();
                        chInfo.Append(size);
                    }

                    chInfo.Append(SR.VerticalBar);

                    // Units end at the first SR.VerticalBar, SR.TAB or SR.OpenBrace after the
                    // colon, so description, tabbed text or associations are not pulled into them.
                    char[] seperators = { SR.VerticalBar.ToCharArray()[0], SR.TAB.ToCharArray()[0], SR.OpenBrace.ToCharArray()[0] };
                    int endIndex;

                    // Get Units
                    if (channelInfo.IndexOf(SR.Colon) >= 0)
                    {
                        // IndexOf(SR.Colon, startIndex) finds the same colon that ended the size
                        // field.
                        endIndex = channelInfo.IndexOfAny(seperators, channelInfo.IndexOf(SR.Colon, startIndex));
                        if (endIndex != -1)
                        {
                            units = channelInfo.Substring(channelInfo.IndexOf(SR.Colon, startIndex) + 1, endIndex - channelInfo.IndexOf(SR.Colon, startIndex) - 1).Trim();
                        }
                        else
                        {
                            // With no terminator, the units run to the end of the line.
                            units = channelInfo.Substring(channelInfo.IndexOf(SR.Colon, startIndex) + 1).Trim();
                        }
                        chInfo.Append(units);
                    }

                    chInfo.Append(SR.VerticalBar);
                    // Get Associations
                    if (channelInfo.IndexOf(SR.ClosedBrace) != -1 && channelInfo.IndexOf(SR.OpenBrace) != -1 && channelInfo.IndexOf(SR.ClosedBrace) - channelInfo.IndexOf(SR.OpenBrace) > 1)
                    {
                        // Associations are taken only when at least one character lies between the
                        // first opening and the first closing brace, so an empty pair leaves the
                        // field empty.
                        associations = channelInfo.Substring(channelInfo.IndexOf(SR.OpenBrace) + 1, channelInfo.IndexOf(SR.ClosedBrace) - channelInfo.IndexOf(SR.OpenBrace) - 1).Trim();
                    }

                    chInfo.Append(associations);
                    // Get Description
                    if (channelInfo.IndexOf(SR.VerticalBar) > 0)
                    {
                        // The description is all text after the first SR.VerticalBar; a bar at
                        // index 0 is not used.
                        description = channelInfo.Substring(channelInfo.IndexOf(SR.VerticalBar) + 1).Trim();
                    }

                    chInfo.Append(SR.VerticalBar);
                    chInfo.Append(description);
                    return chInfo.ToString();
                }
            }
            catch (Exception)
            {
            }

            // Reached when extraction throws: the exception is discarded and, unlike the
            // out-of-order case above, nothing is added to loadErrors.
            return null;
        }

        /// <summary>
        /// Method to get the typecode depending on the data type of the data value
        /// </summary>
        /// <param name="type">type of data</param>
        /// <returns>type code based on the datatype</returns>
        public static TypeCode GetTypeCode(Type type)
        {
            // Scalars are matched by FullName and some arrays by Type.Equals; float, decimal and
            // float or double arrays all map to TypeCode.Double, while int, DateTime and string
            // arrays map to their element's code.
            if (type.FullName.Equals(typeof(int).FullName))
            {
                return TypeCode.Int32;
            }

            if (type.FullName.Equals(typeof(string).FullName))
            {
                return TypeCode.String;
            }

            if (type.FullName.Equals(typeof(double).FullName))
            {
                return TypeCode.Double;
            }

            if (type.FullName.Equals(typeof(float).FullName))
            {
                return TypeCode.Double;
            }

            if (type.FullName.Equals(typeof(decimal).FullName))
            {
                return TypeCode.Double;
            }

            if (type.FullName.Equals(typeof(DateTime).FullName))
            {
                return TypeCode.DateTime;
            }

            if (type.FullName.Equals(typeof(char).FullName))
            {
                return TypeCode.Char;
            }

            if (type.FullName.Equals(typeof(object).FullName))
            {
                return TypeCode.Object;
            }

            if (type.Equals(typeof(float[])))
            {
                return TypeCode.Double;
            }

            if (type.FullName.Equals(typeof(double[]).FullName))
            {
                return TypeCode.Double;
            }

            if (type.Equals(typeof(int[])))
            {
                return TypeCode.Int32;
            }

            if (type.Equals(typeof(DateTime[])))
            {
                return TypeCode.DateTime;
            }

            if (type.Equals(typeof(string[])))
            {
                return TypeCode.String;
            }

            // Any type not listed above, such as short or bool, falls back to TypeCode.String.
            return TypeCode.String;
        }

        /// <summary>
        /// Method to get the data based on the data type of a value
        /// </summary>
        /// <param name="type">type of data</param>
        /// <param name="value">value</param>
        /// <returns>an object of the type with the value</returns>
        public static object GetData(Type type, string value)
        {
            short shortValue;
            int decimalLen = 0;

            // Each branch returns a boxed value of the requested type, or null when parsing fails;
            // short is tested first, and a short that fails to parse matches none of the branches
            // below and reaches the final else, which returns the raw string.
            if (type.FullName.Equals(typeof(short).FullName) && short.TryParse(value, out shortValue))
            {
                return shortValue;
            }

            if (type.FullName.Equals(typeof(int).FullName))
            {
                int intValue;

                // int.TryParse and short.TryParse use the current culture, while the
                // floating-point branches use InvariantCulture.
                if (int.TryParse(value, out intValue))
                {
                    return intValue;
                }
            }
            else if (type.FullName.Equals(typeof(string).FullName))
            {
                return value;
            }
            else if (type.FullName.Equals(typeof(double).FullName))
            {
                if (value.Contains(SR.Dot))
                {
                    // decimalLen counts from SR.Dot to the end with the marker included: for a
                    // 6-character value with SR.Dot at index 2 it is 6 - 2 = 4, one more than the
                    // 3 characters after the marker, so rounding keeps every written digit.
                    decimalLen = value.Length - value.IndexOf(SR.Dot);
                }

                double doubleValue;
                // AllowThousands lets group separators pass; without SR.Dot, decimalLen stays 0
                // and a non-exponent value is rounded to a whole number.
                if (double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out doubleValue))
                {
                    // A value in exponent notation is returned as parsed, without rounding.
                    if (value.IndexOfAny(new[] { 'E', 'e' }) >= 0)
                    {
                        return doubleValue;
                    }

                    // Math.Round accepts at most 15 digits for double, so the count is capped there.
                    return Math.Round(doubleValue, Math.Min(decimalLen, 15));
                }
            }
            else if (type.FullName.Equals(typeof(float).FullName))
            {
                if (value.Contains(SR.Dot))
                {
                    // Counted the same way as in the double branch, marker included.
                    decimalLen = value.Length - value.IndexOf(SR.Dot);
                }

                float floatValue;
                if (float.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out floatValue))
                {
                    // The float is widened to double before rounding, so a double is returned, not
                    // a float. A value in exponent notation is not rounded.
                    if (value.IndexOfAny(new[] { 'E', 'e' }) >= 0)
                    {
                        return (double)floatValue;
                    }

                    return Math.Round(floatValue, Math.Min(decimalLen, 15));
                }
            }
            else if (type.FullName.Equals(typeof(decimal).FullName))
            {
                if (value.Contains(SR.Dot))
                {
                    decimalLen = value.Length - value.IndexOf(SR.Dot);
                }

                decimal decimalValue;
                // NumberStyles.Number allows signs, thousands separators and a decimal point but
                // no exponent, so a value in exponent notation fails here and null is returned.
                if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out decimalValue))
                {
                    return Math.Round(decimalValue, decimalLen);
                }
            }
            else if (type.FullName.Equals(typeof(DateTime).FullName))
            {
                // Every SR.ForwardSlash becomes SR.SPACE before parsing with the current culture,
                // so which layouts are accepted depends on the machine's culture settings.
                if (value.Contains(SR.ForwardSlash))
                {
                    value = value.Replace(SR.ForwardSlash, SR.SPACE);
                }

                DateTime asDateTime;
                if (DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out asDateTime))
                {
                    return asDateTime;
                }
            }
            else if (type.FullName.Equals(typeof(char).FullName))
            {
                char charValue;

                // char.TryParse succeeds only for a string of exactly one character.
                if (char.TryParse(value, out charValue))
                {
                    return charValue;
                }
            }
            else
            {
                // Any type not named above gets the raw string back unchanged.
                return value;
            }

            // Reached when an int, double, float, decimal, DateTime or char value fails to parse.
            return null;
        }

        /// <summary>
        /// Method to get the name of the section based on the section title seen in the las file.
        /// </summary>
        /// <param name="sectionTitle">title of the section</param>
        /// <returns>name of the section</returns>
        public static string GetSectionName(string sectionTitle)
        {
            // Keeps the text before the first '|', trims it and removes every SR.Tilde; a title
            // with no '|' is used whole.
            return sectionTitle.Split('|')[0].Trim().Replace(SR.Tilde, string.Empty);
        }

        /// <summary>
        /// Method to get the parameter value based on the parameter type
        /// </summary>
        /// <param name="parameter">parameter to be checked</param>
        /// <returns>value of the parameter</returns>
        public static object GetParameterValue(IParameter parameter)
        {
            // Reads the value through the GetValue overload matching its DataType; a float
            // parameter comes back as float, whereas GetData returns double for float, and null
            // comes back for a null parameter or for any DataType outside the seven listed, such
            // as decimal.
            if (parameter != null)
            {
                if (parameter.DataType.FullName.Equals(typeof(short).FullName))
                {
                    return parameter.GetValue<short>();
                }
                else if (parameter.DataType.FullName.Equals(typeof(int).FullName))
                {
                    return parameter.GetValue<int>();
                }
                else if (parameter.DataType.FullName.Equals(typeof(double).FullName))
                {
                    return parameter.GetValue<double>();
                }
                else if (parameter.DataType.FullName.Equals(typeof(float).FullName))
                {
                    return parameter.GetValue<float>();
                }
                else if (parameter.DataType.FullName.Equals(typeof(string).FullName))
                {
                    return parameter.GetValue<string>();
                }
                else if (parameter.DataType.FullName.Equals(typeof(char).FullName))
                {
                    return parameter.GetValue<char>();
                }
                else if (parameter.DataType.FullName.Equals(typeof(DateTime).FullName))
                {
                    return parameter.GetValue<DateTime>();
                }
            }

            return null;
        }

        /// <summary>
        /// Method to verify if the wrap parameter is set to yes
        /// </summary>
        /// <param name="provider">service provider to get the file info</param>
        /// <returns>returns true if wrap is set to "YES"</returns>
        public static bool ShouldWrap(IServiceProvider provider)
        {
            string wrap = string.Empty;
            // The provider must supply a LasFileInfo, because the result of the as cast is
            // dereferenced without a null check.
            LasFileInfo fileInfo = provider.GetService(typeof(LasFileInfo)) as LasFileInfo;

            if (fileInfo.VersionSectionInfo.Wrap != null)
            {
                wrap = SectionProviderHelper.GetParameterValue(fileInfo.VersionSectionInfo.Wrap) as string;
                // The match against SR.YES ignores case; when the Wrap parameter is absent, the
                // result is no wrapping.
                if (wrap.Equals(SR.YES, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Method to get the delimiter
        /// </summary>
        /// <param name="provider">provider to get the configuration</param>
        /// <returns>delimiter type</returns>
        public static char GetDelimiter(IServiceProvider provider)
        {
            string delimiter = string.Empty;
            // Unlike ShouldWrap, a missing LasConfiguration is handled here; it and any
            // unrecognised Delimiter name both fall back to a space.
            LasConfiguration configuration = provider.GetService(typeof(LasConfiguration)) as LasConfiguration;

            if (configuration != null)
            {
                // Names are compared with OrdinalIgnoreCase, so a Delimiter stored in any letter
                // case still matches.
                if (configuration.Delimiter.Equals(SR.SpaceDelimiter, StringComparison.OrdinalIgnoreCase))
                {
                    delimiter = " ";
                }
                else if (configuration.Delimiter.Equals(SR.CommaDelimiter, StringComparison.OrdinalIgnoreCase))
                {
                    delimiter = ",";
                }
                else if (configuration.Delimiter.Equals(SR.TabDelimiter, StringComparison.OrdinalIgnoreCase))
                {
                    delimiter = "\t";
                }
                else
                {
                    delimiter = " ";
                }
            }
            else
            {
                delimiter = " ";
            }

            // Each branch sets a one-character string, so taking its first character is always
            // valid.
            return delimiter.ToCharArray()[0];
        }

        /// <summary>
        /// Method to get the element size based on the datatype
        /// </summary>
        /// <param name="type">type of data</param>
        /// <returns>size of the element based on the datatype</returns>
        public static int GetElementSize(Type type)
        {
            // Gives a size in bytes per element; string is a fixed 512, and any type not listed,
            // including arrays and short, gives 0.
            if (type.FullName.Equals(typeof(int).FullName))
            {
                return 4;
            }

            if (type.FullName.Equals(typeof(string).FullName))
            {
                return 512;
            }

            if (type.FullName.Equals(typeof(double).FullName))
            {
                return 8;
            }

            if (type.FullName.Equals(typeof(float).FullName))
            {
                return 4;
            }

            if (type.FullName.Equals(typeof(decimal).FullName))
            {
                return 16;
            }

            if (type.FullName.Equals(typeof(DateTime).FullName))
            {
                return 8;
            }

            if (type.FullName.Equals(typeof(char).FullName))
            {
                return 2;
            }

            return 0;
        }

        /// <summary>
        /// Method to get the datatype based on the type code specified
        /// </summary>
        /// <param name="code">string type</param>
        /// <returns>the datatype as a string</returns>
        public static string GetStringForTypeCode(TypeCode code)
        {
            // TypeCode.Single has its own entry, but GetTypeCode maps float to Double, so a float
            // type passed through GetTypeCode gets SR.Double.
            switch (code)
            {
                case TypeCode.Double:
                    return SR.Double;
                case TypeCode.Int32:
                    return SR.I;
                case TypeCode.String:
                    return SR.S;
                case TypeCode.Single:
                    return SR.F;
                case TypeCode.DateTime:
                    // The DateTime code is spelled by joining three SR parts in the order CapsD,
                    // M, Y.
                    return SR.CapsD + SR.M + SR.Y;
                default:
                    // Codes not listed, including Char, Object and Decimal, give an empty string.
                    return string.Empty;
            }
        }

        /// <summary>
        /// Method to get the unique parameter name, used when duplicate mnemonics are found
        /// </summary>
        /// <param name="parameter">parameter to verify</param>
        /// <param name="parameterCollection">collection of all the previous parameters</param>
        /// <returns>unique parameter name</returns>
        public static string GetUniqueParameterName(IParameter parameter, NamedIndexCollection<IParameter> parameterCollection)
        {
            // Collects the Name of every earlier parameter whose DisplayName matches after
            // invariant upper-casing on both sides.
            List<string> mnemonics = new List<string>();

            for (int i = 0; i < parameterCollection.Count; i++)
            {
                if (parameterCollection[i].DisplayName.ToUpper(CultureInfo.InvariantCulture).Equals(parameter.DisplayName.ToUpper(CultureInfo.InvariantCulture)))
                {
                    mnemonics.Add(parameterCollection[i].Name);
                }
            }

            // The suffix is read only when two or more matches exist; with zero or one, the result
            // is the parameter's Name plus SR.UnderScore and 1.
            string lastValue = mnemonics.Count > 1 ? mnemonics[mnemonics.Count - 1] : string.Empty;
            if (string.IsNullOrEmpty(lastValue))
            {
                return parameter.Name + SR.UnderScore + 1;
            }
            else
            {
                int val;
                // The last match's text after its final SR.UnderScore is parsed: if it is 2, the
                // result is DisplayName, SR.UnderScore, 3; a name with no SR.UnderScore is parsed
                // whole.
                if (int.TryParse(lastValue.Substring(lastValue.LastIndexOf(SR.UnderScore) + 1), out val))
                {
                    // This branch builds on DisplayName, while the branch above builds on Name.
                    return parameter.DisplayName + SR.UnderScore + (val + 1);
                }
            }

            // An empty string comes back when the last match has no numeric suffix.
            return string.Empty;
        }

        /// <summary>
        /// Method to get the unique channel name, used when duplicate mnemonics are found
        /// </summary>
        /// <typeparam name="T">generic type of the collection</typeparam>
        /// <param name="name">parameter to verify</param>
        /// <param name="displayName">display name of the channel</param>
        /// <param name="channelCollection">collection of all previous parameters</param>
        /// <returns>unique channel name</returns>
        public static string GetUniqueChannelName<T>(string name, string displayName, NamedIndexCollection<T> channelCollection)
        {
            List<string> mnemonics = new List<string>();
            // To remove the DataArraySize in the brackets to get the display name
            if (displayName.IndexOf(SR.ClosedBracket) > displayName.IndexOf(SR.OpenBracket) && displayName.IndexOf(SR.OpenBracket) != -1)
            {
                // Removes the first span from SR.OpenBracket through SR.ClosedBracket, both
                // markers included: brackets at index 2 and 4 remove 4 - 2 + 1 = 3 characters
                // starting at index 2.
                displayName = displayName.Remove(displayName.IndexOf(SR.OpenBracket), displayName.IndexOf(SR.ClosedBracket) - displayName.IndexOf(SR.OpenBracket) + 1);
            }

            for (int i = 0; i < channelCollection.Count; i++)
            {
                // Each item is expected to be a ChannelInfo; for any other item type the as cast
                // yields null.
                ChannelInfo channelDataItem = channelCollection[i] as ChannelInfo;
                string channelDisplayCode;
                // To remove the DataArraySize in the brackets to get the display code
                if (channelDataItem.DisplayCode.IndexOf(SR.ClosedBracket) > channelDataItem.DisplayCode.IndexOf(SR.OpenBracket) && channelDataItem.DisplayCode.IndexOf(SR.OpenBracket) != -1)
                {
                    channelDisplayCode = channelDataItem.DisplayCode.Remove(channelDataItem.DisplayCode.IndexOf(SR.OpenBracket), channelDataItem.DisplayCode.IndexOf(SR.ClosedBracket) - channelDataItem.DisplayCode.IndexOf(SR.OpenBracket) + 1);
                }
                else
                {
                    channelDisplayCode = channelDataItem.DisplayCode;
                }

                // Matching is case-insensitive under the invariant culture and follows the same
                // bracket removal on both sides, so channels that differ only in their bracketed
                // array size count as the same name.
                if (string.Compare(displayName, channelDisplayCode, true, CultureInfo.InvariantCulture).Equals(0))
                {
                    mnemonics.Add((channelCollection[i] as ChannelInfo).Code);
                }
            }

            // Same suffix rule as GetUniqueParameterName, except that both results build on name.
            string lastValue = mnemonics.Count > 1 ? mnemonics[mnemonics.Count - 1] : string.Empty;
            if (string.IsNullOrEmpty(lastValue))
            {
                return name + SR.UnderScore + 1;
            }
            else
            {
                int val;
                if (int.TryParse(lastValue.Substring(lastValue.LastIndexOf(SR.UnderScore) + 1), out val))
                {
                    return name + SR.UnderScore + (val + 1);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Method to verify if the channel indices are sequential
        /// </summary>
        /// <param name="prevChannelName">previous channel name</param>
        /// <param name="newChannelName">new channel name</param>
        /// <param name="prevChannelIndex">previous index</param>
        /// <param name="newChannelIndex">new index</param>
        /// <returns>true if the channels are sequential else false</returns>
        public static bool AreChannelIndicesSequential(string prevChannelName, string newChannelName, out int prevChannelIndex, out int newChannelIndex)
        {
            // int.MinValue marks a name without a bracketed index; int.TryParse overwrites it with
            // 0 when the bracket holds non-numeric text, so such a name counts as index 0.
            prevChannelIndex = newChannelIndex = int.MinValue;

            // Extract index from name
            if (prevChannelName.IndexOf(SR.ClosedBracket) > prevChannelName.IndexOf(SR.OpenBracket) && prevChannelName.IndexOf(SR.OpenBracket) != -1)
            {
                int.TryParse(prevChannelName.Substring(prevChannelName.IndexOf(SR.OpenBracket) + 1, prevChannelName.IndexOf(SR.ClosedBracket) - prevChannelName.IndexOf(SR.OpenBracket) - 1), out prevChannelIndex);
            }

            if (newChannelName.IndexOf(SR.ClosedBracket) > newChannelName.IndexOf(SR.OpenBracket) && newChannelName.IndexOf(SR.OpenBracket) != -1)
            {
                int.TryParse(newChannelName.Substring(newChannelName.IndexOf(SR.OpenBracket) + 1, newChannelName.IndexOf(SR.ClosedBracket) - newChannelName.IndexOf(SR.OpenBracket) - 1), out newChannelIndex);
            }

            // Names without a bracketed index are not checked and count as sequential.
            if (prevChannelIndex == int.MinValue || newChannelIndex == int.MinValue)
            {
                return true;
            }

            // For example, a previous index of 3 and a new index of 4 pass here.
            if (prevChannelIndex + 1 == newChannelIndex)
            {
                return true;
            }

            // A new index of 0 or 1 counts as a restart: previous 3 and new 1 returns true, while
            // previous 3 and new 5 returns false.
            if (newChannelIndex == 1 || newChannelIndex == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether the display code for channel is repeated
        /// </summary>
        /// <param name="dataChannels">list of channels</param>
        /// <param name="displayCode">datachannel's displaycode</param>
        /// <returns>
        /// true if displays code is repeted otherwise false
        /// </returns>
        public static bool IsDisplayCodeRepeated(NamedIndexCollection<Velroren.Petrel.Log.Basics.IDataChannel> dataChannels, string displayCode)
        {
            // The foreach casts each element to ChannelInfo, so any other IDataChannel type throws
            // InvalidCastException; codes are compared whole and case-insensitively, without the
            // bracket removal that GetUniqueChannelName applies.
            foreach (ChannelInfo chInfo in dataChannels)
            {
                if (chInfo.DisplayCode.Equals(displayCode, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
