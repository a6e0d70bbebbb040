/*
 * Turns single header lines into typed parameters, and curve definitions into index and data
 * channels, as a base for section-specific providers that implement LoadSectionInfo.
 * GetGenericParameterInfo checks the order of the dot, colon, brace and semicolon markers and cuts
 * a line into name, unit, value, description and data type. It then hands these to
 * CreateParameterInfo, which picks a float, int, DateTime, array or string value from the data
 * type. UpdateChannelSectionInfo builds an index channel for the first curve and for any curve
 * whose data type holds SR.SemiColon, and a data channel bound to the first index for every other
 * curve, including those SR.SemiColon curves. The delimiter name passed to either entry method is
 * kept in m_Delimiter and read later by CreateParameterInfo and both
 * UpdateUnidentifiedAssociations overloads, so they use whichever delimiter was set last.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Velroren.Petrel.Log.Basics;
namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Base for section providers: derived classes supply LoadSectionInfo, while this class keeps
    /// the section token and the shared line and curve parsing helpers.
    /// </summary>
    internal abstract class SectionProvider : ISectionProvider
    {
        #region Variables
        /// <summary>
        /// Section token given at construction; being readonly, it never changes afterwards.
        /// </summary>
        private readonly string m_Token;
        #endregion


        #region Constructors
        public SectionProvider(string token)
        {
            m_Token = token;
        }
        #endregion

        #region Public Properties
        public string Token 
        {
            get
            {
                return m_Token;
            }
        }
        #endregion 

        #region Public Methods

        /// <summary>
        /// Each derived provider parses the section's raw text with the given configuration and
        /// returns the section result, handing back the problems it collected through errors.
        /// </summary>
        public abstract SectionInfo LoadSectionInfo(LasConfiguration configuration, string data, out ICollection<Exception> errors);

        #endregion //Public Methods

        #region Protected Methods
        /// <summary>
        /// Returns the built parameter, or null after adding an InvalidDataException to loadErrors.
        /// The line must hold SR.Dot; the value runs from the unit's end to the closing colon, and
        /// the description runs from that colon to the first SR.VerticalBar, SR.TAB or SR.OpenBrace
        /// character. The data type sits between the braces.
        /// </summary>
        protected IParameter GetGenericParameterInfo(string lineInfo, string delimiter, bool ignoreSemicolon, ref ICollection<Exception> loadErrors)
        {
            // Stored in m_Delimiter because CreateParameterInfo reads the delimiter from there
            // rather than taking it as an argument.
            m_Delimiter = delimiter;
            string parameterName;
            string fullName;
            string description;
            string unit = string.Empty;
            string dataType = string.Empty;
            int index = 0;
            // Each marker is located by its first occurrence only.
            int dotIndex = lineInfo.IndexOf(SR.Dot);
            int colonIndex = lineInfo.IndexOf(SR.Colon);
            int openBraceIndex = lineInfo.IndexOf(SR.OpenBrace);
            int closeBraceIndex = lineInfo.IndexOf(SR.ClosedBrace);
            // Passing ignoreSemicolon turns off every semicolon ordering check below, since a
            // value of -1 makes each of them skip.
            int semicolonIndex = (ignoreSemicolon)? -1 : lineInfo.IndexOf(SR.SemiColon);
            // Markers must come in the order dot, colon, braces, semicolon. Each clause only fires
            // when the later marker is present, so a line with just a dot passes. For example, a
            // dot at 8 and a colon at 3 fails the dot-before-colon clause.
            if (dotIndex == -1
                || ((openBraceIndex > semicolonIndex) && semicolonIndex != -1)
                || ((colonIndex > openBraceIndex) && openBraceIndex != -1)
                || ((colonIndex > closeBraceIndex) && closeBraceIndex != -1)
                || ((colonIndex > semicolonIndex) && semicolonIndex != -1)
                || ((dotIndex > colonIndex) && colonIndex != -1)
                || ((dotIndex > openBraceIndex) && openBraceIndex != -1)
                || ((dotIndex > closeBraceIndex) && closeBraceIndex != -1)
                || ((dotIndex > semicolonIndex) && semicolonIndex != -1)
            )
            {
                var exception = new InvalidDataException(SR.ParameterNotCreated);
                // The rejected line is stored under key 0, the count of the new exception's empty
                // Data dictionary, so callers can tell which line failed.
                exception.Data.Add(exception.Data.Count, lineInfo);
                loadErrors.Add(exception);
                return null;
            }

            // The name is everything before the first SR.Dot, trimmed; fullName keeps that same
            // text.
            parameterName = lineInfo.Substring(0, dotIndex).Trim();
            fullName = parameterName;

            // An SR.OpenBracket after position 0 marks an indexed name, and the text between it
            // and SR.ClosedBracket becomes index, parsed with the invariant culture. Without a
            // bracket, index stays 0.
            if (parameterName.IndexOf(SR.OpenBracket) > 0)
            {
                index = int.Parse(fullName.Substring(fullName.IndexOf(SR.OpenBracket) + 1, fullName.IndexOf(SR.ClosedBracket) - fullName.IndexOf(SR.OpenBracket) - 1), CultureInfo.InvariantCulture);
            }

            // A tab directly after the dot means the unit is empty.
            if ((lineInfo[dotIndex + 1]).Equals('\t'))
            {
                unit = string.Empty;
            }
            else
            {
                // Otherwise the unit runs from after the dot to the next space or tab. With
                // neither present, unitEndIndex is set to just after the dot, so the unit comes
                // out empty.
                int unitEndIndex = lineInfo.IndexOfAny(new char[] { ' ', '\t' }, dotIndex);
                if (unitEndIndex == -1)
                {
                    unitEndIndex = dotIndex + 1;
                }
                unit = lineInfo.Substring(dotIndex + 1, unitEndIndex - dotIndex - 1);
            }

            // Moves the start to the character that ended the unit. A dot at 4 and a one-character
            // unit at 5 give 6, the space after the unit, and the value is read from there.
            dotIndex = dotIndex + unit.Length + 1;

            // The data type is the trimmed text between the first SR.OpenBrace and SR.ClosedBrace,
            // and stays empty when there is no opening brace.
            int openingBraceIndex = lineInfo.IndexOf(SR.OpenBrace);
            if (openingBraceIndex != -1)
            {
                dataType = lineInfo.Substring(openingBraceIndex + 1, lineInfo.IndexOf(SR.ClosedBrace) - lineInfo.IndexOf(SR.OpenBrace) - 1).Trim();
            }

            // With more than one colon, the value closes at the last ':' before the data type;
            // with one colon or none, it closes at the first colon.
            int colonCount = lineInfo.Split(new char[] { SR.Colon.ToCharArray()[0] }).Length - 1;
            string tempString = string.Empty;
            int closingColonIndex;
            int lastIndex;
            if (colonCount > 1)
            {
                // Only text before the first SR.OpenBrace character is searched, so colons inside
                // the braced data type are not taken as the closing colon.
                tempString = lineInfo.Split(new char[] { SR.OpenBrace.ToCharArray()[0] })[0];
                lastIndex = tempString.LastIndexOf(':');
                closingColonIndex = lastIndex + 1;
            }
            else
            {
                tempString = lineInfo;
                // This is one past the first colon, so a colon at 12 gives 13. With no colon, the
                // split yields the whole line, the index becomes Length + 1, and the value runs to
                // the line end.
                closingColonIndex = lineInfo.Split(new char[] { SR.Colon.ToCharArray()[0] })[0].Length + 1;
            }

            string paramValue;
            // Takes the text from the unit's end up to, but not including, the closing colon, then
            // trims it.
            paramValue = lineInfo.Substring(dotIndex, closingColonIndex - dotIndex - 1).Trim();
            char[] spaceChars = { SR.VerticalBar.ToCharArray()[0], SR.TAB.ToCharArray()[0], SR.OpenBrace.ToCharArray()[0] };
            // Clamped to the line length, so a line without a colon gives an empty description
            // instead of a start past the end.
            int descriptionStart = Math.Min(closingColonIndex, lineInfo.Length);
            // The description stops at the first SR.VerticalBar, SR.TAB or SR.OpenBrace character
            // after the colon, or otherwise runs to the end of the line.
            int spaceIndex = lineInfo.IndexOfAny(spaceChars, descriptionStart);
            if (spaceIndex != -1)
            {
                description = lineInfo.Substring(descriptionStart, spaceIndex - descriptionStart).Trim();
            }
            else
            {
                description = lineInfo.Substring(descriptionStart).Trim();
            }

            return CreateParameterInfo(parameterName, fullName, unit, paramValue, description, dataType, index, lineInfo, ref loadErrors);
        }

        /// <summary>
        /// Chooses the stored value from the data type and the value text. Delimited values may
        /// become float or int arrays, unless the type is a full date pattern. Otherwise a single
        /// float, int, DateTime or string is built. Numeric parse failures add an error and return
        /// null.
        /// </summary>
        private IParameter CreateParameterInfo(string parameterName, string fullName, string unit, string paramValue, string description, string dataType, int index, string lineInfo, ref ICollection<Exception> loadErrors)
        {
            string upperDataType = dataType.ToUpper(CultureInfo.InvariantCulture);
            // Uses the delimiter kept by the latest GetGenericParameterInfo or
            // UpdateChannelSectionInfo call; an empty name means a space.
            char delim = GetDelimiter(m_Delimiter);
            if (paramValue.Contains(delim))
            {
                // Skipped only when the upper-cased type contains all of SR.Y, SR.M and SR.D; such
                // date types go on to the exact-format date parse below.
                if (!upperDataType.Contains(SR.Y) || !upperDataType.Contains(SR.M) || !upperDataType.Contains(SR.D))
                {
                    DateTime dateTimeValue;
                    // Names equal to SR.STRT, SR.STOP or SR.DATE are first tried as a free-form
                    // date with DateTime.TryParse in the current culture. If that fails, they
                    // continue to the delimited handling.
                    if (parameterName.Trim().ToUpper(CultureInfo.InvariantCulture).Equals(SR.STRT) || parameterName.Trim().ToUpper(CultureInfo.InvariantCulture).Equals(SR.STOP) || parameterName.Trim().ToUpper(CultureInfo.InvariantCulture).Equals(SR.DATE))
                    {

                        if (DateTime.TryParse(paramValue, out dateTimeValue))
                        {
                            return new ParameterInfo(parameterName, fullName, unit, dateTimeValue, dataType, description, index);
                        }
                    }
                    var paramValues = paramValue.Split(new char[] { delim });
                    // An empty, S-led or AS-led type keeps the whole delimited text as one string
                    // rather than splitting it.
                    if (string.IsNullOrEmpty(upperDataType) || upperDataType.StartsWith(SR.S) || dataType.StartsWith(SR.AS))
                    {
                        return new ParameterInfo(parameterName, fullName, unit, paramValue, dataType, description, index);

                    }
                    var arr = new ArrayList();
                    // Parses the pieces in order and stops at the first empty or unparsable one,
                    // so arr.Count shows how many leading pieces parsed. Types other than the
                    // float and int ones add nothing.
                    foreach (string strVal in paramValues)
                    {
                        if (upperDataType.StartsWith(SR.F) || upperDataType.StartsWith(SR.AF))
                        {
                            float floatValue = 0;
                            if (!string.IsNullOrEmpty(strVal) && float.TryParse(strVal, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out floatValue))
                            {
                                arr.Add(floatValue);
                            }
                            else
                            {
                                break;
                            }
                        }
                        else if (upperDataType.StartsWith(SR.I) || dataType.StartsWith(SR.AI))
                        {
                            int intValue = 0;
                            if (!string.IsNullOrEmpty(strVal) && int.TryParse(strVal, out intValue))
                            {
                                arr.Add(intValue);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    // Every piece parsed, so a typed array is stored. For example, with a comma
                    // delimiter and a type led by SR.F, '1.5,2,3' becomes a float array of three
                    // values.
                    if (arr.Count == paramValues.Length)
                    {
                        if (upperDataType.StartsWith(SR.F) || upperDataType.StartsWith(SR.AF))
                        {
                            // ArrayList.ToArray with typeof(float) yields a float[], which becomes
                            // the parameter value.
                            return new ParameterInfo(parameterName, fullName, unit, arr.ToArray(typeof(float)), dataType, description, index);
                        }
                        else if (upperDataType.StartsWith(SR.I) || dataType.StartsWith(SR.AI))
                        {
                            return new ParameterInfo(parameterName, fullName, unit, arr.ToArray(typeof(int)), dataType, description, index);
                        }
                    }
                    else if (upperDataType.StartsWith(SR.F) || upperDataType.StartsWith(SR.AF) || upperDataType.StartsWith(SR.I) || dataType.StartsWith(SR.AI))
                    {
                        var exception = new InvalidDataException(SR.ParameterNotCreated);
                        exception.Data.Add(exception.Data.Count, lineInfo);
                        loadErrors.Add(exception);
                        return null;
                    }
                }
            }
            {
                DateTime dateTimeValue;
                // A type containing SR.Y, SR.M and SR.CapsD is treated as a date format string.
                if (upperDataType.Contains(SR.Y) && upperDataType.Contains(SR.M) && upperDataType.Contains(SR.CapsD))
                {
                    DateTime tempDateTime;
                    dateTimeValue = DateTime.Now;
                    if (!string.IsNullOrEmpty(paramValue))
                    {
                        // Rewrites the upper-cased pattern into .NET custom format letters through
                        // the SR replacements, with 'SS' becoming the seconds specifier 'ss'. The
                        // result serves as the exact format below.
                        upperDataType = upperDataType.Replace(SR.CapsYYYY, SR.SmallYYYY).Replace(SR.CapsYY, SR.SmallYY).Replace(SR.CapsDD, SR.SmallDD).Replace(SR.CapsD, SR.SmallD).Replace(SR.ColonCapsMM, SR.ColonSmallMM).Replace("SS", "ss").Replace("hh", "HH");
                        CultureInfo culture = CultureInfo.InvariantCulture;
                        // Exact parsing uses the invariant culture. If it fails, or the value is
                        // empty, the text is kept as a string parameter whose data type is
                        // reported as "string".
                        if (DateTime.TryParseExact(paramValue, upperDataType, culture, DateTimeStyles.None, out tempDateTime))
                        {
                            return new ParameterInfo(parameterName, fullName, unit, tempDateTime, dataType, description, index);
                        }
                    }
                    return new ParameterInfo(parameterName, fullName, unit, paramValue, "string", description, index);

                }
                else if (string.IsNullOrEmpty(dataType))
                {
                    // Without a data type, the text is kept as a string.
                    return new ParameterInfo(parameterName, fullName, unit, paramValue, dataType, description, index);
                }
                else
                {
                    if (upperDataType.StartsWith(SR.F) || upperDataType.StartsWith(SR.AF))
                    {
                        float floatValue = 0;
                        // An empty value is accepted and stored as 0. Otherwise, invariant parsing
                        // that allows thousands separators must succeed.
                        if (string.IsNullOrEmpty(paramValue) || float.TryParse(paramValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out floatValue))
                        {
                            return new ParameterInfo(parameterName, fullName, unit, floatValue, dataType, description, index);
                        }
                        else
                        {
                            // Same error recording as in GetGenericParameterInfo: the line goes
                            // into Data under key 0, and null is returned.
                            var exception = new InvalidDataException(SR.ParameterNotCreated);
                            exception.Data.Add(exception.Data.Count, lineInfo);
                            loadErrors.Add(exception);
                            return null;
                        }
                    }
                    else if (upperDataType.StartsWith(SR.S) || dataType.StartsWith(SR.AS))
                    {
                        return new ParameterInfo(parameterName, fullName, unit, paramValue, dataType, description, index);
                    }
                    else if (upperDataType.StartsWith(SR.I) || dataType.StartsWith(SR.AI))
                    {
                        int intValue = 0;
                        // An empty value is stored as 0. Otherwise int.TryParse, which uses the
                        // current culture, must succeed.
                        if (string.IsNullOrEmpty(paramValue) || int.TryParse(paramValue, out intValue))
                        {
                            return new ParameterInfo(parameterName, fullName, unit, intValue, dataType, description, index);
                        }
                        else
                        {
                            var exception = new InvalidDataException(SR.ParameterNotCreated);
                            exception.Data.Add(exception.Data.Count, lineInfo);
                            loadErrors.Add(exception);
                            return null;
                        }
                    }
                    else if (upperDataType.StartsWith(SR.E))
                    {
                        // Types starting with SR.E keep the value as text.
                        return new ParameterInfo(parameterName, fullName, unit, paramValue, dataType, description, index);
                    }
                    else if (upperDataType.StartsWith("°"))
                       {
                           // A type starting with '°' yields null without recording an error, so
                           // the caller gets neither a parameter nor a message.
                           return null;
                       }
                    else
                    {
                        // Any other type keeps the text, with its data type as given.
                        return new ParameterInfo(parameterName, fullName, unit, paramValue, dataType, description, index);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one curve definition to the index or data collections. channelDataArray needs at
        /// least nine entries: name, channel name, unit, description, association name, data type,
        /// association data, index count and comma-separated index data.
        /// </summary>
        protected void UpdateChannelSectionInfo(string[] channelDataArray, NamedIndexCollection<IIndexChannel> indexChannels, NamedIndexCollection<IDataChannel> dataChannels, string delimiter)
        {
            bool dataChannel = true;
            string name = channelDataArray[0];
            string channelName = channelDataArray[1];
            string unit = channelDataArray[2];
            string description = channelDataArray[3];
            string associationName = channelDataArray[4];
            string upperDataType = channelDataArray[5];
            string dataType = upperDataType;
            string associationData = channelDataArray[6];
            // Convert.ToInt32 turns null into 0 and throws FormatException for non-numeric text.
            int indexCount = Convert.ToInt32(channelDataArray[7], CultureInfo.InvariantCulture);
            string strData = channelDataArray[8];
            m_Delimiter = delimiter;
            // A missing data type is requested from the DataTypeMissing handler with the curve's
            // name and unit, and the returned type code becomes a type string. A handler has to be
            // attached before such a curve arrives.
            if (string.IsNullOrEmpty(upperDataType))
            {
                var args = new DataTypeMissingEventArgs(name, unit);
                upperDataType = SectionProviderHelper.GetStringForTypeCode(DataTypeMissing.Invoke(args));
            }
            // The first curve, seen when both collections are empty, becomes the primary index
            // rather than a data channel. A data type holding SR.SemiColon also builds a secondary
            // index for this curve.
            if ((dataChannels.Count == 0 && indexChannels.Count == 0) || upperDataType.Contains(SR.SemiColon))
            {
                dataChannel = false;
                string indexName = name;
                string indexUnits = unit;
                string indexDescription = description;
                string indexAssociationName = associationName;

                // Index data is split on the first character of SR.COMMA, with empty pieces
                // dropped, and each piece must parse as an invariant double. A FormatException
                // leaves the method before anything is added.
                var strDataArr = strData.Split(new char[] { SR.COMMA.ToCharArray()[0] }, StringSplitOptions.RemoveEmptyEntries);
                var listDouble = new double[strDataArr.Length];
                for(int i = 0; i < listDouble.Length; i++)
                {
                    try
                    {
                        listDouble[i] = double.Parse(strDataArr[i], CultureInfo.InvariantCulture);
                    }
                    catch(FormatException)
                    {
                        throw;
                    }
                }
                IIndexChannel secondaryIndexChannelInfoCol = null;
                // For a secondary index, the curve is still made a data channel, and the index is
                // named name plus SR.SecondaryIndex. Its units are the letters after the
                // SR.SemiColon marker in the type, so a tail like '2 MS' gives 'MS'.
                if (upperDataType.Contains(SR.SemiColon))
                {
                    dataChannel = true;
                    indexName += SR.SecondaryIndex;
                    indexDescription = string.Empty;
                    var sb = new StringBuilder();
                    int colonIndex = upperDataType.IndexOf(SR.SemiColon) + 1;
                    for (int i = colonIndex; i < upperDataType.Length; i++)
                    {
                        if (char.IsLetter(upperDataType[i]))
                        {
                            sb.Append(upperDataType[i]);
                        }
                    }
                    indexUnits = sb.ToString();
                    indexAssociationName = string.Empty;

                }
                // The index value type follows the data type: a date pattern gives DateTime, SR.AF
                // or a leading SR.F gives double, SR.AI or a leading SR.I gives int, a leading D
                // gives double, and anything else gives String. Each branch either adds an
                // explicit index with its associations or builds the secondary index from the
                // parsed doubles.
                if (upperDataType.ToUpper(CultureInfo.InvariantCulture).Contains(SR.Y) && upperDataType.ToUpper(CultureInfo.InvariantCulture).Contains(SR.M) && upperDataType.ToUpper(CultureInfo.InvariantCulture).Contains(SR.CapsD))
                {
                    IndexChannelInfo indexInfo = null;
                    if (!upperDataType.Contains(SR.SemiColon))
                    {
                        indexInfo = ChannelProvider.CreateExplicitIndexChannel(indexName, channelName, typeof(DateTime), indexUnits, indexDescription, dataType, indexAssociationName);
                        UpdateUnidentifiedAssociations(associationData, indexInfo);
                        indexChannels.Add(indexInfo);
                    }
                    else
                    {
                        // The secondary index uses indexName for both names and carries the parsed
                        // index data; it is added only after the type branches.
                        secondaryIndexChannelInfoCol = ChannelProvider.CreateSecondaryExplicitIndexChannel(indexName, indexName, indexUnits, indexDescription, dataType, indexAssociationName, listDouble);
                    }
                }
                else if (upperDataType.ToUpper(CultureInfo.InvariantCulture).Contains(SR.AF) || upperDataType.ToUpper(CultureInfo.InvariantCulture).StartsWith(SR.F))
                {
                    IndexChannelInfo indexInfo = null;
                    if (!upperDataType.Contains(SR.SemiColon))
                    {
                        indexInfo = ChannelProvider.CreateExplicitIndexChannel(indexName, channelName, typeof(double), indexUnits, indexDescription, dataType, indexAssociationName);
                        UpdateUnidentifiedAssociations(associationData, indexInfo);
                        indexChannels.Add(indexInfo);
                    }
                    else
                    {
                        secondaryIndexChannelInfoCol = ChannelProvider.CreateSecondaryExplicitIndexChannel(indexName, indexName, indexUnits, indexDescription, dataType, indexAssociationName, listDouble);
                    }
                }
                else if (upperDataType.ToUpper(CultureInfo.InvariantCulture).Contains(SR.AI) || upperDataType.ToUpper(CultureInfo.InvariantCulture).StartsWith(SR.I))
                {
                    IndexChannelInfo indexInfo = null;
                    if (!upperDataType.Contains(SR.SemiColon))
                    {
                        indexInfo = ChannelProvider.CreateExplicitIndexChannel(indexName, channelName, typeof(int), indexUnits, indexDescription, dataType, indexAssociationName);
                        UpdateUnidentifiedAssociations(associationData, indexInfo);
                        indexChannels.Add(indexInfo);
                    }
                    else
                    {
                        secondaryIndexChannelInfoCol = ChannelProvider.CreateSecondaryExplicitIndexChannel(indexName, indexName, indexUnits, indexDescription, dataType, indexAssociationName, listDouble);
                    }

                }
                else if (upperDataType.ToUpper(CultureInfo.InvariantCulture).StartsWith("D"))
                {
                    IndexChannelInfo indexInfo = null;
                    if (!upperDataType.Contains(SR.SemiColon))
                    {
                        indexInfo = ChannelProvider.CreateExplicitIndexChannel(indexName, channelName, typeof(double), indexUnits, indexDescription, dataType, indexAssociationName);
                        UpdateUnidentifiedAssociations(associationData, indexInfo);
                        indexChannels.Add(indexInfo);
                    }
                    else
                    {
                        secondaryIndexChannelInfoCol = ChannelProvider.CreateSecondaryExplicitIndexChannel(indexName, indexName, indexUnits, indexDescription, dataType, indexAssociationName, listDouble);
                    }
                }
                else
                {
                    IndexChannelInfo indexInfo = null;
                    if (!upperDataType.Contains(SR.SemiColon))
                    {
                        indexInfo = ChannelProvider.CreateExplicitIndexChannel(indexName, channelName, typeof(String), indexUnits, indexDescription, dataType, indexAssociationName);
                        UpdateUnidentifiedAssociations(associationData, indexInfo);
                        indexChannels.Add(indexInfo);
                    }
                    else
                    {
                        secondaryIndexChannelInfoCol = ChannelProvider.CreateSecondaryExplicitIndexChannel(indexName, indexName, indexUnits, indexDescription, dataType, indexAssociationName, listDouble);
                    }
                }
                // Added here so the data-channel code below can find it by name plus
                // SR.SecondaryIndex.
                if (upperDataType.Contains(SR.SemiColon))
                {
                    indexChannels.Add(secondaryIndexChannelInfoCol as SecondaryIndexChannelInfo);
                }
            }
            // Data channels follow the same type rules, except that a leading SR.D also means
            // double. The dimension passed to CreateChannel is 2 when indexCount is positive and
            // the type has SR.SemiColon, 1 when it is positive without it, and 0 otherwise. Each
            // branch uses indexChannels[0] as the primary index.
            if (dataChannel)
            {
                if (upperDataType.ToUpper(CultureInfo.InvariantCulture).Contains(SR.Y) && upperDataType.ToUpper(CultureInfo.InvariantCulture).Contains(SR.M) && upperDataType.ToUpper(CultureInfo.InvariantCulture).Contains(SR.CapsD))
                {
                    DataChannelInfo dataInfo = null;
                    if (indexCount > 0 && upperDataType.Contains(SR.SemiColon))
                    {
                        dataInfo = ChannelProvider.CreateChannel(name, channelName, typeof(DateTime), unit, description, dataType, 2, associationName, indexChannels[0]);
                        // This second index is the one this same call just added under name plus
                        // SR.SecondaryIndex.
                        dataInfo.Indexes.Add(indexChannels[name + SR.SecondaryIndex]);
                    }
                    else if (indexCount > 0 && !upperDataType.Contains(SR.SemiColon))
                    {
                        dataInfo = ChannelProvider.CreateChannel(name, channelName, typeof(DateTime), unit, description, dataType, 1, associationName, indexChannels[0]);
                    }
                    else
                    {
                        dataInfo = ChannelProvider.CreateChannel(name, channelName, typeof(DateTime), unit, description, dataType, 0, associationName, indexChannels[0]);
                    }
                    // The association data is split with the current delimiter and attached before
                    // the channel joins the collection.
                    UpdateUnidentifiedAssociations(associationData, dataInfo);
                    dataChannels.Add(dataInfo);
                }
                else if (upperDataType.ToUpper(CultureInfo.InvariantCulture).Contains(SR.AF) || upperDataType.ToUpper(CultureInfo.InvariantCulture).StartsWith(SR.F) || upperDataType.ToUpper(CultureInfo.InvariantCulture).StartsWith(SR.D))
                {
                    DataChannelInfo dataInfo = null;
                    if (indexCount > 0 && upperDataType.Contains(SR.SemiColon))
                    {
                        dataInfo = ChannelProvider.CreateChannel(name, channelName, typeof(double), unit, description, dataType, 2, associationName, indexChannels[0]);
                        dataInfo.Indexes.Add(indexChannels[name + SR.SecondaryIndex]);
                    }
                    else if (indexCount > 0 && !upperDataType.Contains(SR.SemiColon))
                    {
                        dataInfo = ChannelProvider.CreateChannel(name, channelName, typeof(double), unit, description, dataType, 1, associationName, indexChannels[0]);
                    }
                    else
                    {
                        dataInfo = ChannelProvider.CreateChannel(name, channelName, typeof(double), unit, description, dataType, 0, associationName, indexChannels[0]);
                    }
                    UpdateUnidentifiedAssociations(associationData, dataInfo);
                    dataChannels.Add(dataInfo);
                }
                else if (upperDataType.ToUpper(CultureInfo.InvariantCulture).Contains(SR.AI) || upperDataType.ToUpper(CultureInfo.InvariantCulture).StartsWith(SR.I))
                {
                    DataChannelInfo dataInfo = null;
                    if (indexCount > 0 && upperDataType.Contains(SR.SemiColon))
                    {
                        dataInfo = ChannelProvider.CreateChannel(name, channelName, typeof(int), unit, description, dataType, 2, associationName, indexChannels[0]);
                        dataInfo.Indexes.Add(indexChannels[name + SR.SecondaryIndex]);
                    }
                    else if (indexCount > 0 && !upperDataType.Contains(SR.SemiColon))
                    {
                        dataInfo = ChannelProvider.CreateChannel(name, channelName, typeof(int), unit, description, dataType, 1, associationName, indexChannels[0]);
                    }
                    else
                    {
                        dataInfo = ChannelProvider.CreateChannel(name, channelName, typeof(int), unit, description, dataType, 0, associationName, indexChannels[0]);
                    }
                    UpdateUnidentifiedAssociations(associationData, dataInfo);
                    dataChannels.Add(dataInfo);
                }
                else
                {
                    DataChannelInfo dataInfo = null;
                    if (indexCount > 0 && upperDataType.Contains(SR.SemiColon))
                    {
                        dataInfo = ChannelProvider.CreateChannel(name, channelName, typeof(string), unit, description, dataType, 2, associationName, indexChannels[0]);
                        dataInfo.Indexes.Add(indexChannels[name + SR.SecondaryIndex]);
                    }
                    else if (indexCount > 0 && !upperDataType.Contains(SR.SemiColon))
                    {
                        dataInfo = ChannelProvider.CreateChannel(name, channelName, typeof(string), unit, description, dataType, 1, associationName, indexChannels[0]);
                    }
                    else
                    {
                        dataInfo = ChannelProvider.CreateChannel(name, channelName, typeof(string), unit, description, dataType, 0, associationName, indexChannels[0]);
                    }
                    UpdateUnidentifiedAssociations(associationData, dataInfo);
                    dataChannels.Add(dataInfo);
                }
            }
        }

        /// <summary>
        /// Splits associationData on the delimiter from m_Delimiter and adds each trimmed piece to
        /// the channel. A null channel or empty data adds nothing. Empty pieces are kept, so with a
        /// comma delimiter 'A,,B' adds 'A', '' and 'B'.
        /// </summary>
        public void UpdateUnidentifiedAssociations(string associationData, ChannelInfo channelInfo)
        {
            if (channelInfo == null)
            {
                return;
            }
            string[] separator = null;
            if (!string.IsNullOrEmpty(associationData))
            {
                separator = associationData.Split(new char[] { GetDelimiter(m_Delimiter) });
            }
            if (separator != null)
            {
                for (int i = 0; i < separator.Length; i++)
                {
                    channelInfo.UnidentifiedAssociations.Add(separator[i].Trim());
                }
            }
        }
        /// <summary>
        /// Same splitting as the channel overload, applied to the parameter's
        /// UnidentifiedAssociations.
        /// </summary>
        public void UpdateUnidentifiedAssociations(string associationData, IParameter parameter)
        {
            if (parameter == null)
            {
                return;
            }
            string[] separator = null;
            if (!string.IsNullOrEmpty(associationData))
            {
                separator = associationData.Split(new char[] { GetDelimiter(m_Delimiter) });
            }
            if (separator != null)
            {
                for (int i = 0; i < separator.Length; i++)
                {
                    parameter.UnidentifiedAssociations.Add(separator[i].Trim());
                }
            }
        }
        #endregion //Protected Methods

        #region private Methods
        /// <summary>
        /// Maps a delimiter name to its character by comparing it, case-insensitively, with
        /// SR.SpaceDelimiter, SR.CommaDelimiter and SR.TabDelimiter. A null or empty name gives a
        /// space.
        /// </summary>
        private static char GetDelimiter(string delimiter)
        {
            string strDelim = string.Empty;
            if (!string.IsNullOrEmpty(delimiter))
            {
                if (delimiter.Equals(SR.SpaceDelimiter, StringComparison.OrdinalIgnoreCase))
                {
                    strDelim = " ";
                }
                else if (delimiter.Equals(SR.CommaDelimiter, StringComparison.OrdinalIgnoreCase))
                {
                    strDelim = ",";
                }
                else if (delimiter.Equals(SR.TabDelimiter, StringComparison.OrdinalIgnoreCase))
                {
                    strDelim = "\t";
                }
            }
            else
            {
                strDelim = " ";
            }
            return strDelim.ToCharArray()[0];
        }
        #endregion //private Methods
        /// <summary>
        /// Last delimiter name passed to GetGenericParameterInfo or UpdateChannelSectionInfo. It
        /// starts empty, which GetDelimiter treats as a space.
        /// </summary>
        private string m_Delimiter = string.Empty;
        /// <summary>
        /// Raised by UpdateChannelSectionInfo when a curve has no data type; the handler's return
        /// value supplies the type code.
        /// </summary>
        public event DataTypeMissingEventHandler2 DataTypeMissing;
    }
}
