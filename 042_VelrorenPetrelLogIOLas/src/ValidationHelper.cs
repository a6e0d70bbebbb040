/*
 * Reads and checks the header text of a log file held as one metadata string. Section headers are
 * lines that start with a caller-given token: GetSectionHeaderLines collects them, GetSections and
 * GetAllSections turn them into name tables, and GenerateDataSets pairs each data section with its
 * definition and parameter sections through HasSection. HasSection compares names by the root and
 * index that GetRootName splits out. GetParameterLines gathers the parameter lines of a section,
 * and GetParameterInfo cuts each line into name, unit, value, description and braced text;
 * GetParamValue and GetFormat build on it. IdenticalIndexedNameChecks groups names by root and
 * applies one naming rule per check mode, while IsDataInCorrectFormat hands each data value to a
 * checker chosen by its format code. The only convention shared between calls is the
 * SR.ChannelDifferentiator suffix, which GetParameterLines appends and GetParameterInfo and
 * GetActualDataLine remove.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Holds no state. Every member is static and works only on its arguments, so the methods can
    /// be called in any order.
    /// </summary>
    internal static class ValidationHelper
    {
        /// <summary>
        /// Gets the parameter lines.
        /// </summary>
        /// <param name="metaData">The meta data.</param>
        /// <param name="sectionNames">The section names.</param>
        /// <param name="token">The token.</param>
        /// <param name="forAll">if set to <c>true</c> [for all].</param>
        /// <returns></returns>
        public static IList GetParameterLines(string metaData, string[] sectionNames, string token, bool forAll)
        {

            // Passes an empty channel-section list, so no returned line gets the
            // SR.ChannelDifferentiator suffix.
            return GetParameterLines(metaData, sectionNames, token, forAll, new List<string>());
        }

        /// <summary>
        /// Gets the parameter lines.
        /// </summary>
        /// <param name="metaData">The meta data.</param>
        /// <param name="sectionNames">The section names.</param>
        /// <param name="token">The token.</param>
        /// <param name="forAll">if set to <c>true</c> [for all].</param>
        /// <returns></returns>
        public static IList GetParameterLines(string metaData, string[] sectionNames, string token, bool forAll, List<string> channelSections)
        {
            // Splitting on both CR and LF with RemoveEmptyEntries handles CRLF endings without
            // producing blank entries, so empty lines never reach the parameter list.
            string[] lines = metaData.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            string sectionName = string.Empty;
            IList paramLines = new List<string>();
            foreach (string line in lines)
            {
                // A trimmed line that starts with the token is a section header. It always ends
                // the current section, even when its own name matches nothing.
                if (line.Trim().StartsWith(token))
                {
                    // When forAll is false, the scan stops at the first header that follows a
                    // matched section, so only the first matching section's lines come back. For
                    // example, with sectionNames holding only the name of the second of three
                    // sections, the lines of that section are returned and the third header ends
                    // the loop; with forAll true the scan goes on and also collects any later
                    // section with a matching name.
                    if (!forAll && !string.IsNullOrEmpty(sectionName))
                        break;
                    sectionName = string.Empty;
                    // Takes the header's first space-separated word after the token. The match
                    // below compares that word, upper-cased, to each entry exactly as given, so
                    // entries in sectionNames must already be upper-case to match.
                    string withoutToken = ValidationHelper.GetTokenHeaderName(token, line.Trim());
                    foreach (string section in sectionNames)
                    {
                        if (section != null)
                        {
                            // A header whose name contains SR._DATA is never selected, even when
                            // it equals a requested name, so data-section lines are never gathered
                            // as parameters. Null entries in sectionNames are skipped.
                            if (!withoutToken.ToUpper(CultureInfo.InvariantCulture).Contains(SR._DATA) && withoutToken.Trim().ToUpper(CultureInfo.InvariantCulture).Equals(section))
                            {
                                // sectionName is cleared at every token line, so lines under an
                                // unmatched section are not added to an earlier matched one.
                                sectionName = withoutToken;
                                // The first equal entry wins; the remaining names are not checked.
                                break;
                            }
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(sectionName) && !line.Trim().StartsWith(SR.HASH))
                {
                    // Reached only for non-header lines that lie inside a matched section and do
                    // not start with SR.HASH. Lines before the first matched header are dropped.
                    string parametrLine = line.Trim();
                    if (channelSections.Contains(sectionName))
                    {
                        // The suffix lets later parsing tell channel lines apart; GetParameterInfo
                        // sets IsChannel from it and GetActualDataLine strips it again.
                        parametrLine += SR.ChannelDifferentiator;
                    }
                    paramLines.Add(parametrLine);
                }
            }
            // The list is a List of strings typed as IList, and it is empty when no header
            // matched.
            return paramLines;
        }

        /// <summary>
        /// Returns the value of the named parameter from the first section that matches
        /// sectionName. Only that section is searched because forAll is false. The result is an
        /// empty string when metaData is null or empty or when no line matches, so a missing
        /// parameter and an empty value look the same to callers.
        /// </summary>
        public static string GetParamValue(string metaData, string token, string[] sectionName, string paramName)
        {
            IList paramLines = new ArrayList();
            if (string.IsNullOrEmpty(metaData))
            {
                return string.Empty;
            }

            paramLines = ValidationHelper.GetParameterLines(metaData, sectionName, token, false);
            if (paramLines.Count < 0)
            {
                return string.Empty;
            }
            foreach (string line in paramLines)
            {
                // The prefix test is only a quick filter, and the full parse below decides. For
                // example, asking for a three-letter name also passes a line whose name has four
                // letters and starts with those three, but that line's parsed Name and FullName
                // both differ from the request, so the line is rejected. Lines starting with
                // SR.Tilde are skipped here.
                if (!line.Trim().StartsWith(SR.Tilde) && line.Trim().StartsWith(paramName, StringComparison.OrdinalIgnoreCase))
                {

                    RawParameter param = ValidationHelper.GetParameterInfo(line);
                    // FullName is the whole text before SR.Dot, while Name is the same text cut at
                    // SR.OpenBracket, so a request matches either an indexed name or its bare
                    // form. Both comparisons ignore case.
                    if (param != null && (param.FullName.Equals(paramName, StringComparison.OrdinalIgnoreCase) || param.Name.Equals(paramName, StringComparison.OrdinalIgnoreCase)))
                    {
                        // Only the SR.DLM parameter gets special handling, and it is matched
                        // case-sensitively here. Its value word is turned into the delimiter
                        // character itself.
                        if (!paramName.Equals(SR.DLM))
                        {
                            return param.Value;
                        }
                        else
                        {
                            // The words COMMA, SPACE and TAB are compared after upper-casing, so
                            // any casing works. An empty value means a space. Any other non-empty
                            // word returns nothing here, and the search goes on to later lines,
                            // which usually ends with an empty string.
                            if (param.Value.ToUpper(CultureInfo.InvariantCulture).Equals("COMMA"))
                            {
                                return ",";
                            }
                            if (param.Value.ToUpper(CultureInfo.InvariantCulture).Equals("SPACE"))
                            {
                                return " ";
                            }
                            if (param.Value.ToUpper(CultureInfo.InvariantCulture).Equals("TAB"))
                            {
                                return "\t";
                            }
                            if (string.IsNullOrEmpty(param.Value))
                            {
                                return " ";
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets the parameter info.
        /// </summary>
        /// <param name="lineInfo">The line info.</param>
        /// <returns></returns>
        public static RawParameter GetParameterInfo(string lineInfo)
        {
            // All four flags start false, which selects the strict mode of the overload: any field
            // out of order makes the result null instead of clearing a flag.
            bool i = false, j = false, k = false, l = false;
            return ValidationHelper.GetParameterInfo(lineInfo, ref i, ref j, ref k, ref l);
        }

        /// <summary>
        /// Gets the parameter info.
        /// </summary>
        /// <param name="lineInfo">The line info.</param>
        /// <param name="isLegalMnemonic">if set to <c>true</c> [is legal mnemonic].</param>
        /// <param name="isLegalUnit">if set to <c>true</c> [is legal unit].</param>
        /// <param name="isLegalValue">if set to <c>true</c> [is legal value].</param>
        /// <param name="isLegalDescription">if set to <c>true</c> [is legal description].</param>
        /// <returns></returns>
        public static RawParameter GetParameterInfo(string lineInfo, ref bool isLegalMnemonic, ref bool isLegalUnit, ref bool isLegalValue, ref bool isLegalDescription)
        {
            // Every exception inside, such as a Substring running past the line when no space
            // follows the dot, is caught and turned into null. A null result therefore means
            // either a strict-order failure or a line the cuts below could not handle.
            try
            {
                string name = string.Empty, mnemonic = string.Empty, unit = string.Empty, value = string.Empty, desc = string.Empty, fullname = string.Empty;
                bool isChannel = false;

                // Test if has a dot
                int startClosedBrace = lineInfo.IndexOf(SR.Dot);

                // Remove the channel differeciation flag while getting parameter value
                if (lineInfo.IndexOf(SR.ChannelDifferentiator) > 0)
                {
                    // Removes SR.ChannelDifferentiator.Length characters from the end, which
                    // matches how GetParameterLines appends the marker as a suffix. IsChannel
                    // carries the fact into the result.
                    isChannel = true;
                    lineInfo = lineInfo.Substring(0, lineInfo.Length - SR.ChannelDifferentiator.Length);

                }
                // Test if has : colon
                int startColon = lineInfo.IndexOf(SR.Colon);

                //Find index of { and }
                int startOpenBrace = lineInfo.IndexOf(SR.OpenBrace);
                // Each index is the first occurrence in the line or -1. The order checks below
                // compare an index only when the later marker actually exists, by testing for -1.
                int endClosedBrace = lineInfo.IndexOf(SR.ClosedBrace);

                int endSemiColon = lineInfo.IndexOf(SR.SemiColon);

                int firstSpace = lineInfo.IndexOf(SR.SPACE);
                // The flags select the mode. If all are false, the order rules reject the line
                // outright. If any is true, the lenient branch only clears the flags whose fields
                // break a rule, so callers pass true for each field they want checked and read
                // back which ones stayed true. Flags are only ever moved from true to false.
                if (!isLegalMnemonic && !isLegalUnit && !isLegalValue && !isLegalDescription)
                {
                    // Strict order: SR.Dot must exist and come before SR.Colon, SR.OpenBrace,
                    // SR.ClosedBrace and SR.SemiColon; the colon must come before the braces and
                    // the semicolon; and the open brace must come before the semicolon. For
                    // example, dot at 4, colon at 11 and open brace at 19 passes, while a colon at
                    // 21 with the open brace at 19 returns null.
                    if (((startClosedBrace == -1) || (startOpenBrace > endSemiColon && endSemiColon != -1) || (startColon > startOpenBrace && startOpenBrace != -1) || (startColon > endClosedBrace && endClosedBrace != -1) || (startColon > endSemiColon && endSemiColon != -1) || (startClosedBrace > startColon && startColon != -1) || (startClosedBrace > startOpenBrace && startOpenBrace != -1) || (startClosedBrace > endClosedBrace && endClosedBrace != -1) || (startClosedBrace > endSemiColon && endSemiColon != -1)))
                    {
                        return null;
                    }
                }
                else
                {
                    // The name field is bad when SR.Dot is missing or comes after any of the other
                    // markers that exist.
                    if ((startClosedBrace == -1) || (startClosedBrace > startColon && startColon != -1) || (startClosedBrace > startOpenBrace && startOpenBrace != -1) || (startClosedBrace > endClosedBrace && endClosedBrace != -1) || (startClosedBrace > endSemiColon && endSemiColon != -1))
                    {
                        isLegalMnemonic = false;
                    }
                    // An open brace after the semicolon clears only isLegalDescription.
                    if (startOpenBrace > endSemiColon && endSemiColon != -1)
                    {
                        isLegalDescription = false;
                    }

                    // The value field is checked only when the first space of the line comes
                    // before the colon. secondSpace ends up one less than the index of the first
                    // space after the dot. For example, with the dot at 1, that space at 3 and the
                    // colon at 8, secondSpace is 2 and the checked text is the five characters at
                    // 3 to 7.
                    if (firstSpace != -1 && startColon != -1 && startClosedBrace != -1 && startColon > firstSpace)
                    {
                        int secondSpace = lineInfo.Substring(startClosedBrace + 1).IndexOf(SR.SPACE) + startClosedBrace;
                        if (secondSpace != -1 && secondSpace < startColon)
                        {
                            string tempDesc = lineInfo.Substring(secondSpace + 1, startColon - secondSpace - 1);
                            if (!string.IsNullOrEmpty(tempDesc))
                            {
                                char[] specialChar = { SR.OpenBrace.ToCharArray()[0], SR.ClosedBrace.ToCharArray()[0], SR.SemiColon.ToCharArray()[0], SR.Colon.ToCharArray()[0], SR.VerticalBar.ToCharArray()[0] };
                                // The value text may not contain any brace, semicolon, colon or
                                // vertical bar.
                                if (tempDesc.IndexOfAny(specialChar) != -1)
                                {
                                    isLegalValue = false;
                                }
                            }
                        }
                    }
                    // The unit is the text from just after the dot up to the first space of the
                    // line. It is checked only when that space comes after the dot, and it may not
                    // contain any of the same five marker characters.
                    if (firstSpace != -1 && startClosedBrace != -1 && firstSpace > startClosedBrace)
                    {
                        string tempUnit = lineInfo.Substring(startClosedBrace + 1, firstSpace - startClosedBrace - 1);
                        if (!string.IsNullOrEmpty(tempUnit))
                        {
                            char[] specialChar = { SR.OpenBrace.ToCharArray()[0], SR.ClosedBrace.ToCharArray()[0], SR.SemiColon.ToCharArray()[0], SR.Colon.ToCharArray()[0], SR.VerticalBar.ToCharArray()[0] };
                            if (tempUnit.IndexOfAny(specialChar) != -1)
                            {
                                isLegalUnit = false;
                            }
                        }
                    }
                }
                // Parsing runs in both modes. Without a dot every field stays empty, so in lenient
                // mode an all-empty RawParameter comes back rather than null.
                if (startClosedBrace != -1)
                {
                    //Set Mnemonic
                    name = lineInfo.Substring(0, startClosedBrace).Trim();
                    // fullname keeps any bracket suffix. name is cut at SR.OpenBracket only when
                    // the bracket is not the first character.
                    fullname = name;
                    // Remove []
                    if (name.IndexOf(SR.OpenBracket) > 0)
                    {
                        name = name.Substring(0, name.IndexOf(SR.OpenBracket));
                    }

                    //Set Unit
                    unit = lineInfo.Substring(startClosedBrace + 1, lineInfo.IndexOf(SR.SPACE, startClosedBrace) - startClosedBrace - 1);

                    //Set Index
                    startClosedBrace = startClosedBrace + unit.Length + 1;

                    //Set IndexValue
                    int startBrace = lineInfo.IndexOf(SR.OpenBrace);
                    // The text between the first open brace and the first closed brace is kept
                    // only when at least one character lies between them. It is stored in mnemonic
                    // and passed as the sixth constructor argument.
                    if (startBrace != -1 && lineInfo.IndexOf(SR.ClosedBrace) != -1)
                    {
                        if (lineInfo.IndexOf(SR.ClosedBrace) - lineInfo.IndexOf(SR.OpenBrace) > 1)
                        {
                            mnemonic = lineInfo.Substring(startBrace + 1, lineInfo.IndexOf(SR.ClosedBrace) - lineInfo.IndexOf(SR.OpenBrace) - 1).Trim();
                        }
                    }

                    //Set Value
                    string tempVal = string.Empty;
                    // count is the number of SR.Colon characters. When there is more than one, the
                    // value is taken to contain colons, and the field break moves to the last ':'
                    // before the first open brace. For example, with three colons and no brace,
                    // start is one past the last colon, so the two earlier colons stay in the
                    // value.
                    int count = lineInfo.Split(new char[] { SR.Colon.ToCharArray()[0] }).Length - 1;
                    int start;
                    int tempIndex;
                    //this check is for description field which has colon in it
                    if (count > 1)
                    {
                        tempVal = (lineInfo.Split(new char[] { SR.OpenBrace.ToCharArray()[0] }))[0];
                        tempIndex = tempVal.LastIndexOf(':');
                        start = tempIndex + 1;
                    }
                    else
                    {
                        tempVal = lineInfo;
                        // With a single colon, start is the index just after it, because the text
                        // before the first colon has exactly that length.
                        start = (lineInfo.Split(new char[] { SR.Colon.ToCharArray()[0] }))[0].Length + 1;
                    }
                    // startClosedBrace was moved past the unit, so it points at the space that
                    // ends the unit. For example, with the dot at 4 and a one-character unit it
                    // becomes 6; with the colon at 11, start is 12 and the value is the trimmed
                    // five characters at 6 to 10.
                    value = lineInfo.Substring(startClosedBrace, start - startClosedBrace - 1).Trim();


                    //get description
                    char[] soecialChars = { SR.VerticalBar.ToCharArray()[0], SR.TAB.ToCharArray()[0], SR.OpenBrace.ToCharArray()[0] };
                    // The description runs from start to the first vertical bar, tab or open brace
                    // after it, or to the end of the line, and it is trimmed.
                    int sep = lineInfo.IndexOfAny(soecialChars, start);
                    if (sep != -1)
                    {
                        desc = lineInfo.Substring(start, sep - start).Trim();
                    }
                    else
                    {
                        desc = lineInfo.Substring(start).Trim();
                    }


                }

                // The line passed on is the one with the channel marker already removed.
                return new RawParameter(name, fullname, unit, value, desc, mnemonic, lineInfo) { IsChannel = isChannel };
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the mnemonics.
        /// </summary>
        /// <param name="parameterLines">The parameter lines.</param>
        /// <returns></returns>
        public static IList GetMnemonics(IList parameterLines)
        {
            // Takes the text before the first SR.Dot of each line, trimmed and upper-cased. Lines
            // without a dot add nothing, duplicates are kept, and the list order follows the
            // input.
            IList mnemonics = new List<string>();
            for (int i = 0; i < parameterLines.Count; i++)
            {
                if ((!parameterLines[i].ToString().Trim().StartsWith(SR.Tilde)) || (!parameterLines[i].ToString().StartsWith(SR.HASH)))
                {
                    int index = parameterLines[i].ToString().IndexOf(SR.Dot);
                    if (index >= 0)
                    {
                        string mnemonic = parameterLines[i].ToString().Substring(0, index).Trim().ToUpper(CultureInfo.InvariantCulture);
                        mnemonics.Add(mnemonic);
                    }
                }
            }
            return mnemonics;
        }

        /// <summary>
        /// Gets the section header lines.
        /// </summary>
        /// <param name="metaData">The meta data.</param>
        /// <returns></returns>
        public static IList GetSectionHeaderLines(string metaData, string token)
        {
            // Unlike GetParameterLines, empty entries are kept, but an empty line cannot start
            // with a non-empty token, so they are dropped by the test below. Matching lines are
            // returned untrimmed and in file order.
            string[] lines = metaData.Split(new char[] { '\r', '\n' });

            IList versionLines = new List<string>();

            foreach (string line in lines)
            {
                if (line.Trim().StartsWith(token) && !line.Trim().StartsWith(SR.HASH))
                {
                    versionLines.Add(line);
                }
            }
            return versionLines;
        }

        /// <summary>
        /// Gets the association.
        /// </summary>
        /// <param name="lineInfo">The line info.</param>
        /// <param name="name">The name.</param>
        /// <param name="delimiter"></param>
        /// <param name="forSection"></param>
        /// <returns></returns>
        public static IList GetAssociation(string lineInfo, out string name, string delimiter, bool forSection)
        {
            // The channel marker is removed first, so it never ends up inside a name or an
            // associated value.
            lineInfo = ValidationHelper.GetActualDataLine(lineInfo);
            // There are three outcomes: null for lines the mode does not handle, an empty list for
            // a name with nothing associated, and a list of associated names or values.
            IList association = new ArrayList();
            string[] associationDetails = null;
            name = string.Empty;
            // Only lines that start with SR.HASH at the very beginning count as comments, because
            // lineInfo is not trimmed for this test.
            if (lineInfo.StartsWith(SR.HASH))
            {
                name = string.Empty;
                return null;
            }
            if (forSection)
            {
                if (lineInfo.Trim().StartsWith(SR.Tilde))
                {
                    // A header made of the tilde marker alone gives an empty name and an empty
                    // list.
                    if (lineInfo.Trim().Length < 2)
                    {
                        name = string.Empty;
                        return new ArrayList();
                    }
                    string sectionName = GetTokenHeaderName(SR.Tilde, lineInfo).ToUpper(CultureInfo.InvariantCulture);

                    // The SR.A and SR.ASCII headers need no association text: they are always tied
                    // to SR.C and SR.CURVE.
                    if (sectionName.Equals(SR.A))
                    {
                        name = SR.A;
                        association.Add(SR.C);
                        return association;

                    }
                    if (sectionName.Equals(SR.ASCII))
                    {
                        name = SR.ASCII;
                        association.Add(SR.CURVE);
                        return association;
                    }
                    if (lineInfo.IndexOf(SR.Tilde) == 0)
                    {
                        // The vertical bar separates the association only when it comes after the
                        // closing brace (if the line has an open brace) or after the colon (if it
                        // has none), or when the line has no bar at all. A bar anywhere else
                        // leaves associationDetails null, which gives an empty list.
                        if ((lineInfo.Contains(SR.OpenBrace) && lineInfo.IndexOf(SR.VerticalBar) > lineInfo.IndexOf(SR.ClosedBrace))
                            || (!lineInfo.Contains(SR.OpenBrace) && lineInfo.IndexOf(SR.VerticalBar) > lineInfo.IndexOf(SR.Colon))
                            || !lineInfo.Contains(SR.VerticalBar))
                        {
                            // The check above puts the tilde at index 0, so a length of Length - 1
                            // takes exactly the rest of the line.
                            associationDetails = lineInfo.Substring(lineInfo.IndexOf('~') + 1, lineInfo.Length - 1).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        }
                    }

                    if (associationDetails == null)
                    {
                        return new ArrayList();
                    }
                    // The first piece, trimmed and upper-cased, becomes the name, and the second
                    // piece becomes the only associated item. Pieces after the second are ignored,
                    // and a blank second piece gives an empty list.
                    if (associationDetails.Length >= 2)
                    {
                        name = associationDetails[0].Trim().ToUpper(CultureInfo.InvariantCulture);
                        if (associationDetails[1].Trim().Length > 0)
                        {
                            association.Add(associationDetails[1].Trim().ToUpper(CultureInfo.InvariantCulture));
                            return association;
                        }
                        else
                        {
                            return new ArrayList();
                        }
                    }
                    else if (associationDetails.Length == 1)
                    {
                        name = associationDetails[0].Trim().ToUpper(CultureInfo.InvariantCulture);
                        return new ArrayList();
                    }
                    else
                    {
                        name = string.Empty;
                        return new ArrayList();
                    }
                }
            }
            else
            {
                // For parameter lines, the part after the bar is a list split on the caller's
                // delimiter string, with each entry trimmed but not upper-cased. For example, with
                // delimiter "," and a second piece " a, b", the list is "a" and "b".
                if (!lineInfo.Trim().StartsWith(SR.Tilde))
                {
                    associationDetails = null;
                    if ((lineInfo.Contains(SR.OpenBrace) && lineInfo.IndexOf(SR.VerticalBar) > lineInfo.IndexOf(SR.ClosedBrace))
                            || (!lineInfo.Contains(SR.OpenBrace) && lineInfo.IndexOf(SR.VerticalBar) > lineInfo.IndexOf(SR.Colon))
                            || (!lineInfo.Contains(SR.VerticalBar)))
                    {
                        associationDetails = lineInfo.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    if (associationDetails == null)
                    {
                        return new ArrayList();
                    }
                    if (associationDetails.Length > 0)
                    {
                        name = associationDetails[0].Trim().ToUpper(CultureInfo.InvariantCulture);
                        if (associationDetails.Length > 1 && associationDetails[1].Trim().Length > 0)
                        {
                            string[] values = associationDetails[1].Split(new string[] { delimiter }, StringSplitOptions.RemoveEmptyEntries);
                            for (int i = 0; i < values.Length; i++)
                            {
                                association.Add(values[i].Trim());
                            }
                            return association;
                        }
                    }
                }
            }
            // Reached for a tilde line in parameter mode, a non-tilde line in section mode, or a
            // parameter line with no second piece. All of these clear the name and return null.
            name = string.Empty;
            return null;
        }

        /// <summary>
        /// Gets the name of the token header.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private static string GetTokenHeaderName(string token, string data)
        {
            // For a one-character token at the start, this removes it and keeps the rest. The
            // first space-separated word is then returned, and for empty data that word is an
            // empty string.
            if (data.StartsWith(token) && data.IndexOf(token) == 0)
            {
                data = data.Substring(data.IndexOf(token) + 1, data.Length - token.Length);
            }
            string[] tokenDetails = data.Split(new char[] { ' ' });
            return tokenDetails[0];
        }

        /// <summary>
        /// Gets the format.
        /// </summary>
        /// <param name="line">The line.</param>
        /// <returns></returns>
        public static string GetFormat(string line)
        {
            // "F" is the default whenever no usable data type is found.
            string dataFormat = "F";
            // Only text before the first '|' is parsed, and only when the bar is not the first
            // character. Parsing needs both '{' and '}' after position 0.
            if (line.IndexOf('|') > 0)
            {
                line = line.Split(new char[] { '|' })[0];
                if (line.IndexOf("{") > 0 && line.IndexOf("}") > 0)
                {
                    RawParameter param = ValidationHelper.GetParameterInfo(line);
                    if (param == null)
                        dataFormat = string.Empty;
                    else
                        dataFormat = param.DataType;
                }
            }
            else if (line.IndexOf("{") > 0 && line.IndexOf("}") > 0)
            {
                RawParameter param = ValidationHelper.GetParameterInfo(line);
                if (param == null)
                    dataFormat = string.Empty;
                else
                    dataFormat = param.DataType;
            }

            // A type starting with "A" loses that letter. For example, "AI5" gives "I5" and
            // "AF10.4;x" gives "F10.4". A bare "A", an empty ';' piece as in "A;", or a first
            // piece shorter than two characters gives "F". Types not starting with "A" are
            // returned as they are.
            if (dataFormat.Length > 0)
            {
                if (dataFormat.Substring(0, 1).Equals("A"))
                {
                    if (dataFormat.Length == 1)
                        return "F";
                    else if (dataFormat.Contains(";"))
                    {
                        foreach (string tempF in dataFormat.Split(';'))
                        {
                            if (tempF.Length <= 0)
                                return "F";
                        }
                        string tempDataFormat = dataFormat.Split(new char[] { ';' })[0];
                        if (tempDataFormat.Length >= 2)
                            return tempDataFormat.Substring(1, tempDataFormat.Length - 1);
                        else
                            return "F";
                    }
                    else
                        return dataFormat.Substring(1, dataFormat.Length - 1);
                }
                else
                    return dataFormat;
            }
            else
                return "F";
        }

        /// <summary>
        /// Gets the identical names.
        /// </summary>
        /// <param name="names">The names.</param>
        /// <param name="getValues">if set to <c>true</c> [get values].</param>
        /// <returns></returns>
        public static Dictionary<string, IList<string>> GetIdenticalNames(Dictionary<string, string> names, bool getValues, bool isSectionTitleValidation, bool isColonSeparatedValue)
        {
            // Groups the values of names by upper-cased root name, so identical sections end up in
            // one list. When getValues is true, each entry is stored as value, comma, key, which
            // the index-value and title check modes depend on. Each list follows the enumeration
            // order of names.
            Dictionary<string, IList<string>> identicalNames = new Dictionary<string, IList<string>>();
            foreach (KeyValuePair<string, string> name in names)
            {
                int index = 0;
                bool flag = true;
                string rootName = string.Empty;
                if (isColonSeparatedValue)
                {
                    // In colon-separated mode every value must contain SR.Colon, or Substring
                    // throws. The root comes only from the text before it.
                    rootName = GetRootName(name.Value.Substring(0, name.Value.IndexOf(SR.Colon)), ref index).ToUpper(CultureInfo.InvariantCulture);
                }
                else
                {
                    rootName = GetRootName(name.Value, ref index).ToUpper(CultureInfo.InvariantCulture);
                }
                // In section-title mode, names whose root contains none of SR._DATA,
                // SR._DEFINITION or SR._PARAMETER are left out of every group.
                if (isSectionTitleValidation)
                {
                    if (!rootName.Contains(SR._DATA))
                    {
                        if (!rootName.Contains(SR._DEFINITION))
                        {
                            if (!rootName.Contains(SR._PARAMETER))
                            {
                                flag = false;
                            }
                        }
                    }
                }
                if (flag)
                {
                    // Malformed names get the root "" from GetRootName, so they are all grouped
                    // together under the empty key.
                    if (!identicalNames.ContainsKey(rootName))
                    {
                        if (!getValues)
                        {
                            identicalNames.Add(rootName, new List<string>() { name.Value });
                        }
                        else
                        {
                            identicalNames.Add(rootName, new List<string>() { name.Value + "," + name.Key });
                        }
                    }
                    else
                    {
                        IList<string> existingList = identicalNames[rootName];
                        if (!getValues)
                        {
                            existingList.Add(name.Value);
                        }
                        else
                        {
                            existingList.Add(name.Value + "," + name.Key);
                        }
                    }
                }
            }
            return identicalNames;
        }

        /// <summary>
        /// Gets the name of the root.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public static string GetRootName(string name, ref int index)
        {
            // index is -1 whenever the name carries no usable index, so an unindexed name and an
            // index of 0 differ.
            index = -1;
            string tmpName = name.Trim();
            //check if has square braces
            if (tmpName.IndexOf('[') > 0 && tmpName.IndexOf(']') > 0 && tmpName.IndexOf(']') > name.Trim().IndexOf('['))
            {
                // if the string is ended with ']'
                if (tmpName.Substring(tmpName.Length - 1, 1).Equals("]"))
                {
                    int openedSqureBrace = 0, ClosedSqureBrace = 0;
                    // To find the count of square bracs
                    foreach (char chr in tmpName)
                    {
                        if (chr.Equals('['))
                            openedSqureBrace++;
                        if (chr.Equals(']'))
                            ClosedSqureBrace++;
                    }

                    //if no of opened brace is one and no of closed brace is one
                    if (openedSqureBrace == 1 && ClosedSqureBrace == 1)
                    {
                        Regex digitCheck = new Regex("[0-9]*");
                        //to check the index is numeric or not
                        string indexValue = tmpName.Substring(tmpName.IndexOf('[') + 1, tmpName.IndexOf(']') - tmpName.IndexOf('[') - 1);
                        if (digitCheck.IsMatch(indexValue))
                        {
                            // Get the name
                            string rootName = tmpName.Substring(0, tmpName.IndexOf('['));
                            try
                            {
                                // int.TryParse sets index to 0 when the bracketed text is not an
                                // integer, so "GR[x]" gives root "GR" with index 0.
                                int.TryParse(indexValue, out index);
                            }
                            catch (FormatException)
                            {
                                return string.Empty;
                            }
                            if (rootName.Contains(SR.SPACE))
                            {
                                // To handle cases like
                                //TNPH.DBHZ                           [G/C3]          Bulk Density Near (Horizontal)                                   [INPUT CORE]   #c3 
                                //Last character of   GC3    will be treated
                                //as index is wrong.Insted it  
                                //should 
                                // treated as empty space and no index. hencw we will substring the name to before 
                                return rootName.Substring(0, rootName.IndexOf(SR.SPACE)).Trim();
                            }
                            else
                            {
                                return rootName;
                            }
                        }
                    }
                }
            }
            else if (tmpName.IndexOf('[') <= 0 && tmpName.IndexOf(']') <= 0)
            {
                if (tmpName.Contains(SR.SPACE))
                {
                    return tmpName.Substring(0, tmpName.IndexOf(SR.SPACE)).Trim();
                }
                else
                {
                    return tmpName;
                }

            }
            // An empty root tells callers that the name did not parse.
            return string.Empty;
        }

        /// <summary>
        /// Gets the headers.
        /// </summary>
        /// <param name="headerLines">The header lines.</param>
        /// <returns></returns>
        public static Dictionary<string, string> GetSections(IList headerLines)
        {
            // Maps each header name to its first associated name, or to an empty string when there
            // is none. The first header with a given name wins, and later duplicates are ignored.
            Dictionary<string, string> sections = new Dictionary<string, string>();
            foreach (string headerLine in headerLines)
            {
                string sectionName = string.Empty;
                IList values = ValidationHelper.GetAssociation(headerLine.Trim(), out sectionName, "", true);
                // For an empty association list, only the first word of the name is used as the
                // key; an empty name adds the key "". A null result already comes with an empty
                // name, so the second test drops it.
                if (values != null && values.Count <= 0)
                {
                    if (!sections.ContainsKey(sectionName.Split(' ')[0]))
                    {
                        sections.Add(sectionName.Split(' ')[0], string.Empty);
                    }
                }
                else if (!sections.ContainsKey(sectionName) && !string.IsNullOrEmpty(sectionName))
                {
                    sections.Add(sectionName, values[0].ToString());
                }
            }
            return sections;
        }

        /// <summary>
        /// Gets the all sections.
        /// </summary>
        /// <param name="headerLines">The header lines.</param>
        /// <returns></returns>
        public static Dictionary<string, string> GetAllSections(IList headerLines)
        {
            // Keys are the running positions "0", "1", and so on, so duplicate names are all kept.
            // Each value is the header with every SR.Tilde replaced by SR.SPACE, trimmed and cut
            // at the first SR.VerticalBar, without upper-casing.
            Dictionary<string, string> sections = new Dictionary<string, string>();
            foreach (string headerLine in headerLines)
            {
                string name = headerLine.Replace(SR.Tilde, SR.SPACE).Trim().Split(SR.VerticalBar.ToCharArray()[0])[0];
                if (!string.IsNullOrEmpty(name))
                {
                    sections.Add(sections.Count.ToString(), name);
                }
            }
            return sections;
        }

        /// <summary>
        /// Generates the data sets.
        /// </summary>
        /// <param name="sectionNames">The section names.</param>
        /// <returns></returns>
        public static Dictionary<string, string[]> GenerateDataSets(Dictionary<string, string> sectionNames)
        {
            // Builds, for each data section, the set of section names read together with it, with
            // the data section first. Sections of any other kind get no entry.
            Dictionary<string, string[]> finalDataSections = new Dictionary<string, string[]>();
            foreach (KeyValuePair<string, string> item in sectionNames)
            {
                // An SR.A or SR.ASCII section is paired with SR.C if present, else with SR.CURVE.
                // With neither present it is left out.
                if (item.Key.Equals(SR.A) || item.Key.Equals(SR.ASCII))
                {
                    if (ValidationHelper.HasSection(sectionNames, SR.C))
                    {
                        finalDataSections.Add(item.Key, new string[] { item.Key, SR.C });
                    }
                    else if (ValidationHelper.HasSection(sectionNames, SR.CURVE))
                    {
                        finalDataSections.Add(item.Key, new string[] { item.Key, SR.CURVE });
                    }
                }
                else if (item.Key.Contains(SR._DATA))
                {
                    // A key containing SR._DATA needs a definition section. Without an
                    // association, the name is derived by replacing SR._DATA with SR._DEFINITION;
                    // with one, the associated name is used. Either way the section must exist, or
                    // the data section is dropped.
                    string definitionSection = string.Empty;
                    string parameterSection = string.Empty;
                    if (item.Value == null || String.IsNullOrEmpty(item.Value))
                    {
                        definitionSection = item.Key.Replace(SR._DATA, SR._DEFINITION);
                        if (!ValidationHelper.HasSection(sectionNames, definitionSection))
                        {
                            definitionSection = string.Empty;
                        }
                    }
                    else if (item.Value.Equals(item.Key.Replace(SR._DATA, SR._DEFINITION)))
                    {
                        definitionSection = item.Value;
                        if (!ValidationHelper.HasSection(sectionNames, item.Value))
                        {
                            definitionSection = string.Empty;
                        }
                    }
                    else if (!item.Value.Equals(item.Key.Replace(SR._DATA, SR._DEFINITION)))
                    {
                        definitionSection = item.Value;
                        if (!ValidationHelper.HasSection(sectionNames, definitionSection))
                        {
                            definitionSection = string.Empty;
                        }
                    }
                    if (!string.IsNullOrEmpty(definitionSection))
                    {
                        // item.Value replaces the derived name here only when an association
                        // was given; otherwise the derived name is kept.
                        if (!string.IsNullOrEmpty(item.Value))
                            definitionSection = item.Value;
                        // The parameter section is always derived from the key and is optional.
                        // For a stem followed by SR._DATA, the result holds the key, the
                        // definition name and stem plus SR._PARAMETER when that exists, or only
                        // the first two.
                        parameterSection = item.Key.Replace(SR._DATA, SR._PARAMETER);
                        if (ValidationHelper.HasSection(sectionNames, parameterSection))
                        {
                            finalDataSections.Add(item.Key, new string[] { item.Key, definitionSection, parameterSection });
                        }
                        else
                        {
                            finalDataSections.Add(item.Key, new string[] { item.Key, definitionSection });
                        }
                    }
                }
            }
            return finalDataSections;
        }

        /// <summary>
        /// Haves the section.
        /// </summary>
        /// <param name="sectionNames">The section names.</param>
        /// <param name="sectionName">Name of the section.</param>
        /// <returns></returns>
        public static bool HasSection(Dictionary<string, string> sectionNames, string sectionName)
        {
            // Matches when the root names are equal ignoring case and the indexes are equal, with
            // -1 meaning no index. For example, "LOG_DATA[1]" does not match a plain "LOG_DATA"
            // key.
            int index = 0;
            string nameWithoutIndex = ValidationHelper.GetRootName(sectionName, ref index);
            foreach (KeyValuePair<string, string> item in sectionNames)
            {
                int tempIndex = 0;
                string tempName = ValidationHelper.GetRootName(item.Key, ref tempIndex);

                if (index.Equals(tempIndex) && nameWithoutIndex.ToUpper(CultureInfo.InvariantCulture).Equals(tempName.ToUpper(CultureInfo.InvariantCulture)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Identicals the indexed name checks.
        /// </summary>
        /// <param name="names">The names.</param>
        /// <param name="checkTypeId">The check type id.</param>
        /// <param name="getValues">if set to <c>true</c> [get values].</param>
        /// <param name="failedSectionName">Name of the failed section.</param>
        /// <returns></returns>
        public static bool IdenticalIndexedNameChecks(Dictionary<string, string> names, int checkTypeId, bool getValues, bool isSectionTitleValidation, bool isColonSeparatedValue, out string failedSectionName)
        {
            // Returns true when names is empty or passes the chosen check. On failure,
            // failedSectionName holds the offending name.
            bool RV = true;
            failedSectionName = string.Empty;
            if (names.Count > 0)
            {
                // The groups are built once and shared by all modes. Several modes expect the
                // value, comma, key entries that getValues produces.
                Dictionary<string, IList<string>> identicalNames = ValidationHelper.GetIdenticalNames(names, getValues, isSectionTitleValidation, isColonSeparatedValue);

                switch (checkTypeId)
                {
                    // First, a section named by any of the fixed names (SR.A, SR.ASCII,
                    // SR.VERSION, SR.V, SR.WELL, SR.W, SR.PARAMETER, SR.P, SR.CURVE, SR.C) fails
                    // if it carries a positive index. The first such name is reported and ends the
                    // loop.
                    case (int)SR.CheckModes.MultipleSectionExistence:
                        foreach (string tmpStr in names.Values)
                        {
                            int index = 0;
                            string temp = ValidationHelper.GetRootName(tmpStr, ref index).ToUpper(CultureInfo.InvariantCulture);
                            if (temp.Equals(SR.A))
                            {
                                if ((index > 0) || (index > 0))
                                {
                                    RV = false;
                                    failedSectionName = tmpStr;
                                    break;
                                }
                            }
                            else if (temp.Equals(SR.ASCII))
                            {
                                if ((index > 0) || (index > 0))
                                {
                                    RV = false;
                                    failedSectionName = tmpStr;
                                    break;
                                }
                            }
                            else if (temp.Equals(SR.VERSION))
                            {
                                if ((index > 0) || (index > 0))
                                {
                                    RV = false;
                                    failedSectionName = tmpStr;
                                    break;
                                }
                            }
                            else if (temp.Equals(SR.V))
                            {
                                if ((index > 0) || (index > 0))
                                {
                                    RV = false;
                                    failedSectionName = tmpStr;
                                    break;
                                }
                            }
                            else if (temp.Equals(SR.WELL))
                            {
                                if ((index > 0) || (index > 0))
                                {
                                    RV = false;
                                    failedSectionName = tmpStr;
                                    break;
                                }
                            }
                            else if (temp.Equals(SR.W))
                            {
                                if ((index > 0) || (index > 0))
                                {
                                    RV = false;
                                    failedSectionName = tmpStr;
                                    break;
                                }
                            }
                            else if (temp.Equals(SR.PARAMETER))
                            {
                                if ((index > 0) || (index > 0))
                                {
                                    RV = false;
                                    failedSectionName = tmpStr;
                                    break;
                                }
                            }
                            else if (temp.Equals(SR.P))
                            {
                                if ((index > 0) || (index > 0))
                                {
                                    RV = false;
                                    failedSectionName = tmpStr;
                                    break;
                                }
                            }
                            else if (temp.Equals(SR.CURVE))
                            {
                                if ((index > 0) || (index > 0))
                                {
                                    RV = false;
                                    failedSectionName = tmpStr;
                                    break;
                                }
                            }
                            else if (temp.Equals(SR.C))
                            {
                                if ((index > 0) || (index > 0))
                                {
                                    RV = false;
                                    failedSectionName = tmpStr;
                                    break;
                                }
                            }
                        }
                        // Any identical section with zero index is invalid

                        if (RV)
                        {
                            // Then, in each group of more than one name, every member must carry
                            // brackets after position 0 and a positive integer inside them; text
                            // that is not a number parses to 0 and fails. The break leaves only
                            // the inner loop, so a later failing group overwrites
                            // failedSectionName.
                            foreach (IList<string> setofName in identicalNames.Values)
                            {
                                if (setofName.Count > 1)
                                {
                                    foreach (string indexName in setofName)
                                    {
                                        if (indexName.IndexOf('[') <= 0 || indexName.IndexOf(']') <= 0)
                                        {
                                            RV = false;
                                            failedSectionName = indexName;
                                            break;
                                        }
                                        else
                                        {
                                            if (indexName.IndexOf(']') > indexName.IndexOf('['))
                                            {
                                                int indexvalue = 0;
                                                int.TryParse(indexName.Substring(indexName.IndexOf('[') + 1, indexName.IndexOf(']') - indexName.IndexOf('[') - 1), out indexvalue);
                                                if (indexvalue <= 0)
                                                {
                                                    RV = false;
                                                    failedSectionName = indexName;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                RV = false;
                                                failedSectionName = indexName;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;

                    // Within each group of more than one name, the indexes must run 1, 2, 3 and so
                    // on in list order. Members without an index (-1) are skipped.
                    case (int)SR.CheckModes.SectionIndexing:
                        foreach (IList<string> setofName in identicalNames.Values)
                        {
                            if (setofName.Count > 1)
                            {
                                // Trace with check starting at 0: index 1 differs, check becomes 1
                                // and matches, so the loop continues; index 2 then moves check to
                                // 2. An index equal to the current check, as with 0 first or a
                                // repeated 1, fails at once. A gap such as 1 then 3 fails because
                                // check only moves to 2.
                                int check = 0;
                                foreach (string indexName in setofName)
                                {
                                    int indexValue = 0;
                                    ValidationHelper.GetRootName(indexName, ref indexValue);
                                    if (indexValue != -1)
                                    {
                                        //if plus 1 value doesnt match with index.

                                        if (indexValue != check)
                                        {
                                            check++;
                                            if (indexValue == check)
                                            {
                                                continue;
                                            }
                                            RV = false;
                                            failedSectionName = indexName;
                                            break;
                                        }
                                        else
                                        {
                                            RV = false;
                                            failedSectionName = indexName;
                                            break;
                                        }
                                    }
                                }
                                if (!RV)
                                {
                                    break;
                                }
                            }
                        }
                        break;
                    // Each entry must be a value, comma, key string whose key is an integer, or
                    // Convert.ToInt32 throws. The key of the first entry is the baseline, such as
                    // the position keys that GetAllSections produces.
                    case (int)SR.CheckModes.SectionIndexValue:
                        //This is being used to check if interpreter expects currve names with index or not.This is used for reportxml only for ascii sections
                        foreach (IList<string> setofName in identicalNames.Values)
                        {
                            if (setofName.Count > 1)
                            {
                                int firstVal = Convert.ToInt32(setofName[0].Split(',')[1], CultureInfo.InvariantCulture);
                                // Entries without SR.OpenBracket and SR.ClosedBracket are skipped.
                                // For an indexed entry, a key equal to the baseline passes without
                                // moving it, and a key one higher moves the baseline up. For
                                // example, keys 3, 4, 4 pass, while 3, 4, 6 fail at 6 because the
                                // baseline only reaches 5. The reported name is the text before
                                // the first SR.COMMA.
                                for (int i = 1; i < setofName.Count; i++)
                                {
                                    string indexName = setofName[i];
                                    if (indexName.IndexOf(SR.OpenBracket) != -1 && indexName.IndexOf(SR.ClosedBracket) != -1)
                                    {
                                        int indexValue = Convert.ToInt32(indexName.Split(',')[1], CultureInfo.InvariantCulture);
                                        if (indexValue != firstVal)
                                        {
                                            firstVal++;
                                            if (indexValue == firstVal)
                                            {
                                                continue;
                                            }
                                            else
                                            {

                                                RV = false;
                                                failedSectionName = indexName.Substring(0, indexName.IndexOf(SR.COMMA));
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (!RV)
                                {
                                    break;
                                }
                            }
                        }
                        break;
                    // Entries are shaped as name, SR.Colon, title, SR.COMMA, key. The title is the
                    // text between the first colon and the first comma, and every member must
                    // match the first member's title exactly, with case counted. The reported name
                    // is the text before the colon.
                    case (int)SR.CheckModes.SectionTitleMatch:
                        //This is being used to check if section name in reportxml and section title match. This is only used for last version of las 
                        foreach (IList<string> setofName in identicalNames.Values)
                        {
                            if (setofName.Count > 1)
                            {
                                string firstSection = setofName[0].Substring(setofName[0].IndexOf(SR.Colon) + 1, setofName[0].IndexOf(SR.COMMA) - setofName[0].IndexOf(SR.Colon) - 1);
                                for (int i = 1; i < setofName.Count; i++)
                                {
                                    string indexName = setofName[i];
                                    string sectionName = indexName.Substring(indexName.IndexOf(SR.Colon) + 1, indexName.IndexOf(SR.COMMA) - indexName.IndexOf(SR.Colon) - 1);
                                    if (!firstSection.Equals(sectionName))
                                    {
                                        RV = false;
                                        failedSectionName = indexName.Substring(0, indexName.IndexOf(SR.Colon));
                                        break;
                                    }
                                }
                                if (!RV)
                                {
                                    break;
                                }
                            }
                        }
                        break;
                    // Titles are split on ';'. Members must have the same number of pieces as the
                    // first member, and their first pieces must be equal ignoring case.
                    case (int)SR.CheckModes.SectionTitleValse:
                        //This is being used to check if the section title values of identical sections match. This is only used for last version of las 
                        foreach (IList<string> setofName in identicalNames.Values)
                        {
                            if (setofName.Count > 1)
                            {
                                string firstSection = setofName[0].Substring(setofName[0].IndexOf(SR.Colon) + 1, setofName[0].IndexOf(SR.COMMA) - setofName[0].IndexOf(SR.Colon) - 1);
                                string[] valuesOfFirstSection = firstSection.Split(';');
                                for (int i = 1; i < setofName.Count; i++)
                                {
                                    string indexName = setofName[i];
                                    string secondSection = indexName.Substring(indexName.IndexOf(SR.Colon) + 1, indexName.IndexOf(SR.COMMA) - indexName.IndexOf(SR.Colon) - 1);
                                    string[] valuesOfSecondSection = secondSection.Split(';');
                                    if (valuesOfFirstSection.Length != valuesOfSecondSection.Length)
                                    {
                                        failedSectionName = indexName.Substring(0, indexName.IndexOf(SR.Colon));
                                        return false;
                                    }
                                    if (valuesOfFirstSection.Length > 0 && valuesOfSecondSection.Length > 0)
                                    {
                                        if (!valuesOfFirstSection[0].ToUpper(CultureInfo.InvariantCulture).Equals(valuesOfSecondSection[0].ToUpper(CultureInfo.InvariantCulture)))
                                        {
                                            failedSectionName = indexName.Substring(0, indexName.IndexOf(SR.Colon));
                                            return false;
                                        }
                                    }
                                    // In the second piece, the digits are separated from the other
                                    // characters, and only the non-digit characters must match.
                                    // For example, "A10" and "A12" agree, while "A10" and "S10"
                                    // fail. This mode returns false directly instead of breaking.
                                    string stFirstType = string.Empty;
                                    string stFirstVal = string.Empty;
                                    string stSecondType = string.Empty;
                                    string stSecondVal = string.Empty;
                                    if (valuesOfFirstSection.Length > 1)
                                    {
                                        char[] charP1 = valuesOfFirstSection[1].ToCharArray();
                                        for (int j = 0; j < charP1.Length; j++)
                                        {
                                            if (charP1[j] >= '0' && charP1[j] <= '9')
                                                stFirstVal += charP1[j];
                                            else
                                                stFirstType += charP1[j];
                                        }
                                    }
                                    if (valuesOfSecondSection.Length > 1)
                                    {
                                        char[] charP2 = valuesOfSecondSection[1].ToCharArray();
                                        for (int j = 0; j < charP2.Length; j++)
                                        {
                                            if (charP2[j] >= '0' && charP2[j] <= '9')
                                                stSecondVal += charP2[j];
                                            else
                                                stSecondType += charP2[j];
                                        }
                                    }
                                    if (!stFirstType.Equals(stSecondType))
                                    {
                                        failedSectionName = indexName.Substring(0, indexName.IndexOf(SR.Colon));
                                        return false;
                                    }
                                }
                                if (!RV)
                                {
                                    break;
                                }
                            }
                        }
                        break;
                }
            }
            return RV;
        }

        /// <summary>
        /// Determines whether [is integer] [the specified value].
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="format">The format.</param>
        /// <returns>
        /// 	<c>true</c> if [is integer] [the specified value]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsInteger(string value, string format)
        {
            // An empty value counts as valid.
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }
            bool RV = false;
            try
            {
                int intValue;
                //exponent and decimal notation are rejected
                if (int.TryParse(value, out intValue) && value.IndexOf("E") < 0 && value.IndexOf(".") < 0 && int.Parse(value, CultureInfo.InvariantCulture) >= 0)
                {
                    // A format longer than one character carries a required length after its first
                    // letter. For example, with "I5", "00042" passes and "42" fails. A suffix that
                    // is not a number throws FormatException, which is caught as false. A bare
                    // one-letter format accepts any non-negative integer.
                    if (format.Length > 1)
                    {
                        if (int.Parse(format.Substring(1, format.Length - 1), CultureInfo.InvariantCulture) > 0 && value.Length == int.Parse(format.Substring(1, format.Length - 1), CultureInfo.InvariantCulture))//value length must match the format length
                            RV = true;
                    }
                    else
                    {
                        RV = true;
                    }
                }
            }
            catch (FormatException)
            {
                RV = false;
            }
            return RV;
        }
        /// <summary>
        /// Checks one data field, which may hold several delimited values, against a format code.
        /// Empty data is always accepted.
        /// </summary>
        public static bool IsDataInCorrectFormat(string data, string format, string delimiter)
        {
            bool RV = true;
            if (data.Length < 0 || string.IsNullOrEmpty(data))
            {
                return true;
            }
            // When the format contains SR.SemiColon, the code keeps the text from the second
            // character up to the semicolon, dropping the first character; for example, "AF10.4;x"
            // becomes "F10.4". An empty result rejects the data.
            if (format.Contains(SR.SemiColon))
            {
                format = format.Substring(1, format.IndexOf(SR.SemiColon) - 1);
            }
            if (string.IsNullOrEmpty(format))
            {
                return false;
            }
            string[] dataInCorrectFormat = new string[1];

            //in case of S18 " " is also a valid data 
            if (data.IndexOf(delimiter) > 0 && !format.Substring(0, 1).Equals("S"))
            {
                if (!delimiter.Equals(" "))
                    dataInCorrectFormat = data.Split(new string[] { delimiter }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                dataInCorrectFormat[0] = data;
            }

            // The format kinds are tried in a fixed order (F/AF, I/AI, S/AS, E, then any of the
            // letters D, M, Y, m, h, then a degree sign after position 0), so the first matching
            // kind decides. For example, a format starting with F always goes to the float check,
            // whatever letters follow. Every piece is checked, and one failure makes the result
            // false.
            if ((format.StartsWith(SR.F) || format.StartsWith(SR.AF)))
            {
                for (int i = 0; i < dataInCorrectFormat.Length; i++)
                {
                    if (!IsFloatingPoint(dataInCorrectFormat[i], format))
                        RV = false;
                }
            }
            else if ((format.StartsWith(SR.I) || format.StartsWith(SR.AI)))
            {
                for (int i = 0; i < dataInCorrectFormat.Length; i++)
                {
                    if (!IsInteger(dataInCorrectFormat[i], format))
                    {
                        RV = false;
                    }
                }
            }
            else if ((format.StartsWith(SR.S) || format.StartsWith(SR.AS)))
            {
                for (int i = 0; i < dataInCorrectFormat.Length; i++)
                {
                    if (!IsString(dataInCorrectFormat[i], format))
                        RV = false;
                }
            }
            else if (format.StartsWith(SR.E))
            {
                for (int i = 0; i < dataInCorrectFormat.Length; i++)
                {
                    if (!IsEFormat(dataInCorrectFormat[i], format))
                        RV = false;
                }
            }
            else if ((format.IndexOfAny(new char[] { 'D', 'M', 'Y', 'm', 'h' }) >= 0))
            {
                for (int i = 0; i < dataInCorrectFormat.Length; i++)
                {
                    if (!IsValidDateTime(dataInCorrectFormat[i], format))
                    {
                        RV = false;
                    }
                }
            }
            else if (format.IndexOf('°') > 0)
            {
                for (int i = 0; i < dataInCorrectFormat.Length; i++)
                {
                    // Each piece needs at least a degree sign, an apostrophe or a double quote.
                    if ((dataInCorrectFormat[i].IndexOf('°') < 0) && (dataInCorrectFormat[i].IndexOf('\'') < 0) && (dataInCorrectFormat[i].IndexOf('"') < 0))
                    {
                        RV = false;
                    }
                }
            }
            else
            {
                // Unknown format kinds reject the data.
                RV = false;
            }
            return RV;
        }
        /// <summary>
        /// Empty values pass. The value must be as long as the format, because the separators are
        /// compared position by position below.
        /// </summary>
        private static bool IsValidDateTime(string value, string format)
        {
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }
            bool RV = true;
            if (value.Length != format.Length)
            {
                return false;
            }
            char[] valueData = value.ToCharArray();
            char[] formatData = format.ToCharArray();

            for (int i = 0; i < valueData.Length; i++)
            {
                // Each space, '-', '/' or ':' in the value must sit at the same position in the
                // format, and '.' is skipped. For example, value "12/34" against format "XX-XX"
                // fails at index 2.
                switch (valueData[i])
                {
                    case '.':
                        continue;
                    case ' ':
                    case '-':
                    case '/':
                    case ':':
                        if (!valueData[i].Equals(formatData[i]))
                        {
                            return false;
                        }
                        break;
                }
            }
            try
            {
                // The format tokens are rewritten through the SR replacement pairs in the order
                // written. The value must then be accepted by DateTime.ParseExact with the
                // invariant culture, and only a FormatException is turned into false.
                format = format.Replace(SR.CapsYYYY, SR.SmallYYYY).Replace(SR.CapsYY, SR.SmallYY).Replace(SR.CapsDD, SR.SmallDD).Replace(SR.CapsD, SR.SmallD).Replace(SR.ColonCapsMM, SR.ColonSmallMM).Replace(SR.CapsSS, SR.Smallss).Replace(SR.Smallhh, SR.CapsH);


                CultureInfo provider = CultureInfo.InvariantCulture;
                DateTime newdate = DateTime.ParseExact(value, format, provider);
            }
            catch (FormatException)
            {
                return false;
            }
            return RV;
        }


        /// <summary>
        /// Determines whether [is floating point] [the specified value].
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="format">The format.</param>
        /// <returns>
        /// 	<c>true</c> if [is floating point] [the specified value]; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsFloatingPoint(string value, string format)
        {
            // Empty values pass. The value must parse as a float in the current culture and must
            // not start with 'E'.
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }

            bool RV = false;
            try
            {
                float floatValue;
                if (float.TryParse(value, out floatValue) && value.IndexOf('E') != 0)
                {
                    if (!string.IsNullOrEmpty(format) || value.IndexOf('.') != 0)
                    {
                        //check for F format as interpreter is not sending any length
                        if (format.Equals(SR.F, StringComparison.InvariantCultureIgnoreCase) || format.Equals(SR.AF, StringComparison.InvariantCultureIgnoreCase))
                        {
                            RV = true;
                        }
                        else
                        {
                            // Otherwise the digits between the first character and '.' give the
                            // maximum total length, and the digits after '.' give the required
                            // count of decimals. For example, "F10.4" accepts "123.4567" (length
                            // 8, four decimals) and rejects "123.45".
                            int precision = 0;
                            int scale = 0;
                            if (format.IndexOf('.') > 1 && format.IndexOf('.') != format.Length)
                            {
                                int.TryParse(format.Substring(1, format.IndexOf('.') - 1), out precision);
                                int.TryParse(format.Substring(format.IndexOf('.') + 1, format.Length - format.IndexOf('.') - 1), out scale);
                            }
                            char[] number = value.ToCharArray();
                            if (number.Length <= precision && scale == number.Length - value.IndexOf('.') - 1)
                            {
                                RV = true;
                            }
                        }
                    }
                }
            }
            catch (FormatException)
            {
                RV = false;
            }
            return RV;
        }

        /// <summary>
        /// Empty data passes. Otherwise the data must parse as a double in the current culture and
        /// must not start with "E".
        /// </summary>
        private static bool IsEFormat(string data, string format)
        {
            if (string.IsNullOrEmpty(data))
            {
                return true;
            }
            bool RV = false;
            double intValue = 0;
            if (double.TryParse(data, out intValue) && data.IndexOf("E") != 0)
            {
                RV = true;
            }
            return RV;
        }

        /// <summary>
        /// Empty data passes. Any text after the first format character must be an integer giving
        /// the exact required length, so "S10" needs ten characters, a suffix that is not a number
        /// rejects the data, and a bare "S" accepts anything.
        /// </summary>
        private static bool IsString(string data, string format)
        {
            bool RV = true;
            if (string.IsNullOrEmpty(data))
            {
                return true;
            }
            //changed as format length is comming as 1 in case of S.
            if (!string.IsNullOrEmpty(format) && format.Length >= 1)
            {
                string length = format.Substring(1, format.Length - 1);
                if (!string.IsNullOrEmpty(length))

                    try
                    {
                        int intLen = 0;
                        if (int.TryParse(length, out intLen))
                        {
                            if (data.Length != intLen)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    catch (FormatException)
                    {
                        return false;
                    }
            }
            return RV;
        }

        /// <summary>
        /// Gets the parameter line.
        /// </summary>
        /// <param name="textToFind">The text to find.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        public static string GetParameterLine(string textToFind, IList parameters, bool isMnemonic)
        {
            // Returns the first matching line trimmed, which may still carry the channel marker.
            // An empty string means no match or an empty textToFind.
            if (!string.IsNullOrEmpty(textToFind))
            {
                if (!isMnemonic)
                {
                    // Free-text search is a case-sensitive substring test on each trimmed line.
                    for (int i = 0; i < parameters.Count; i++)
                    {
                        if (parameters[i].ToString().Trim().Contains(textToFind))
                        {
                            return parameters[i].ToString().Trim();
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < parameters.Count; i++)
                    {
                        // Mnemonic search compares the text before the first SR.Dot, trimmed,
                        // ignoring case. Lines whose dot is at position 0 are skipped.
                        int pos = parameters[i].ToString().IndexOf(SR.Dot);
                        if (pos > 0)
                        {
                            string mnemonic = parameters[i].ToString().Substring(0, parameters[i].ToString().IndexOf(SR.Dot));
                            if (mnemonic.Trim().Equals(textToFind, StringComparison.InvariantCultureIgnoreCase))
                            {
                                return parameters[i].ToString().Trim();
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets the delimiter.
        /// </summary>
        /// <param name="value">The config value.</param>
        /// <returns></returns>
        public static char GetDelimiter(string value)
        {
            // The comparisons are exact. Anything other than SR.CommaDelimiter or SR.TabDelimiter,
            // including unknown values, gives the first character of SR.SPACE.
            if (value.Equals(SR.CommaDelimiter))
            {
                return SR.COMMA.ToCharArray()[0]; //','
            }
            if (value.Equals(SR.TabDelimiter))
            {
                return '\t';
            }
            return SR.SPACE.ToCharArray()[0];
        }

        public static string GetActualDataLine(string errorDataLine)
        {
            // Because the line ends with the marker, cutting at its last occurrence removes
            // exactly that suffix. This reverses the append in GetParameterLines; a line without
            // the marker is returned unchanged.
            if (errorDataLine.EndsWith(SR.ChannelDifferentiator))
            {
                errorDataLine = errorDataLine.Substring(0, errorDataLine.LastIndexOf(SR.ChannelDifferentiator));
            }
            return errorDataLine;
        }
    }
}
