/*
 * Turns in-memory LAS parameters and channels into the text of a LAS header section, with aligned
 * lines, and also supplies the value and format strings used when writing values.
 * FormatParameterMetaData and FormatChannelMetaData each build a list of seven-column rows (name,
 * unit, value or log code, description, format token, associations, comment lines) and pass it to
 * CreateSectionString, which pads each column to its widest entry. The version, delimiter, file
 * and writer configuration live in static fields that only FormatParameterMetaData assigns, so it
 * must run for a file before channel sections, GetFormat or FormatValue are used for that file.
 * Format handling comes in two forms: GetFormat on a parameter or channel yields the LAS braces
 * token written in the header, while GetFormat on a type name yields a .NET composite format
 * string that FormatValue applies to values.
 */
namespace Velroren.Petrel.Log.IO.Las
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using Velroren.Petrel.Log.Basics;

    // Helps to format both data to las format string and other format string to las format string
    internal static class SectionHelper
    {
        /// <summary>
        /// Version text of the file being written, compared with SR.Version3point0 to decide
        /// whether the delimiter, DLM value and association column apply; shared by every method
        /// here and overwritten on each FormatParameterMetaData call.
        /// </summary>
        private static string Version = string.Empty;
        /// <summary>
        /// Separator placed between multiple values and between association names: the file's own
        /// delimiter for version 3.0, a single space otherwise.
        /// </summary>
        private static string Delimiter = string.Empty;
        /// <summary>
        /// File being written, taken from the service provider; CreateValueString, GetFormat and
        /// the existence checks read its index channel, its sections and its Errors list.
        /// </summary>
        private static LasFile lasFile;
        /// <summary>
        /// Writer options read here: DefaultNumberPrecision for unformatted doubles, and
        /// IgnoreIncorrectFormat with ValidateAgainstLasCertify to decide whether bad formats or
        /// missing associations are reported.
        /// </summary>
        private static LasWriterConfiguration lasWriterConfiguration;

        /// <summary>
        /// Builds one parameter-style section and, before anything else, refreshes all four static
        /// fields from the service provider; a provider without a LasFile makes the Version read
        /// fail. A parameter with IndexerCount above 1 is written as one row per child parameter,
        /// and the parent itself gets no row.
        /// </summary>
        internal static string FormatParameterMetaData(IList<Parameter> parameters, string sectionName, Comments comments, IServiceProvider serviceprovider)
        {
            lasFile = serviceprovider.GetService(typeof(LasFile)) as LasFile;
            lasWriterConfiguration = serviceprovider.GetService(typeof(LasWriterConfiguration)) as LasWriterConfiguration;
            Version = lasFile.VersionSection.Version.Value.ToString();
            // Only version 3.0 files carry their own delimiter; all older versions separate values
            // with a space.
            if (Version == SR.Version3point0)
            {
                Delimiter = LasWriterHelper.GetDelimiter(lasFile.VersionSection.Delimiter.Value.ToString());
            }
            else
            {
                Delimiter = " ";
            }

            // Each entry is a seven-element row: name, unit, value, description, format token,
            // associations and preformatted comment lines, in that order.
            IList<string[]> metaData = new List<string[]>();
            foreach (Parameter parameter in parameters)
            {
                if (parameter.IndexerCount > 1)
                {
                    foreach (Parameter arrayParameter in parameter.Parameters)
                    {
                        CreateParameterString(arrayParameter, ref metaData);
                    }
                }
                else
                {
                    CreateParameterString(parameter, ref metaData);
                }
            }

            return CreateSectionString(metaData, sectionName, comments);
        }

        /// <summary>
        /// Builds a channel definition section. A channel with Count above zero is an array channel
        /// and becomes Count rows named CODE[1] to CODE[Count]; any other channel becomes a single
        /// row under its plain code. Example: Count 3 gives rows CODE[1], CODE[2] and CODE[3]. It
        /// uses the static state set by an earlier FormatParameterMetaData call.
        /// </summary>
        internal static string FormatChannelMetaData(List<Channel> channels, string sectionName, Comments comments)
        {
            IList<string[]> metaData = new List<string[]>();
            foreach (Channel channel in channels)
            {
                if (channel.Count > 0)
                {
                    // Creates metadata for the first element of the array channel
                    CreateChannelString(channel, ref metaData, 1);
                    
                    // Creates metadata for the remaining elements of the array channel
                    string[] channelString = new string[7];
                    // The row just added for element 1 is the template for the remaining elements:
                    // unit, log code, description and associations are copied from it, and only
                    // the secondary index part of its format token changes per element.
                    channelString = metaData[metaData.Count - 1];
                    // The token looks like " {AF10.3;12.5m}" when the channel has secondary index
                    // values; splitting on ';' leaves everything before the first value in
                    // format[0], so later elements can append their own values and a closing
                    // brace. Without secondary values the token holds no ';' and is reused whole.
                    string[] format = channelString[4].Split(';');
                    // Starts at 1 and passes i + 1, so element numbers continue at 2 after the
                    // first row.
                    for (int i = 1; i < channel.Count; i++)
                    {
                        CreateArrayChannelString(channel, format, channelString, ref metaData, i + 1);
                    }
                }
                else
                {
                    CreateChannelString(channel, ref metaData, 0);
                }
            }

            return CreateSectionString(metaData, sectionName, comments);
        }

        /// <summary>
        /// Renders rows into section text: a CRLF, the section name, another CRLF, the section
        /// comments, then one line per kept row in the form NAME.UNIT VALUE : DESCRIPTION{format} |
        /// ASSOCIATIONS. Each row's own comment lines from column 6 are written directly above it.
        /// </summary>
        private static string CreateSectionString(IList<string[]> parameters, string sectionName, Comments comments)
        {
            // Widths cover the first six columns only; column 6 holds preformatted comment text
            // and is never padded.
            int[] widths = new int[6];
            GetWidths(parameters, ref widths, 6);

            StringBuilder sectionStr = new StringBuilder();
            sectionStr.Append("\r\n");
            sectionStr.Append(sectionName);
            sectionStr.Append("\r\n");
            if (comments != null && comments.Count > 0)
            {
                GetFormattedComments(comments, ref sectionStr);
            }
            for (int i = 0; i < parameters.Count; i++)
            {
                // A row whose unit, value, description, format and associations are all empty is
                // left out, together with its comment lines; a name alone does not produce a line.
                if (!string.IsNullOrEmpty(parameters[i][1]) || !string.IsNullOrEmpty(parameters[i][2]) || !string.IsNullOrEmpty(parameters[i][3]) || !string.IsNullOrEmpty(parameters[i][4]) || !string.IsNullOrEmpty(parameters[i][5]))
                {
                    sectionStr.Append(parameters[i][6]);
                    // "{0,-n}" left-aligns and pads to n characters, so each column starts at the
                    // same position on every line. Example: names STRT and NULL give width 4 and
                    // units M and FT give width 2, so a line begins "STRT.M  ".
                    sectionStr.Append(string.Format("{0,-" + widths[0] + "}", parameters[i][0]));
                    sectionStr.Append(".");
                    sectionStr.Append(string.Format("{0,-" + widths[1] + "}", parameters[i][1]));
                    sectionStr.Append(" ");
                    sectionStr.Append(string.Format("{0,-" + widths[2] + "}", parameters[i][2]));
                    sectionStr.Append(" : ");
                    sectionStr.Append(string.Format("{0,-" + widths[3] + "}", parameters[i][3]));

                    // With neither a format token nor associations, the line ends right after the
                    // padded description, so no padding is written for column 4.
                    if (string.IsNullOrEmpty(parameters[i][4]) && string.IsNullOrEmpty(parameters[i][5]))
                    {
                        sectionStr.Append("\r\n");
                    }
                    else
                    {
                        sectionStr.Append(string.Format("{0,-" + widths[4] + "}", parameters[i][4]));
                        // The " | " separator and the association list appear only when the row
                        // has associations; the format token is padded to its width first so
                        // associations line up across lines.
                        if (!string.IsNullOrEmpty(parameters[i][5]))
                        {
                            sectionStr.Append(" | ");
                            sectionStr.Append(string.Format("{0,-" + widths[5] + "}", parameters[i][5]));
                        }

                        sectionStr.Append("\r\n");
                    }
                }
            }

            return sectionStr.ToString();
        }

        /// <summary>
        /// Sets each of the first dim widths to the longest non-null entry in that column over all
        /// rows, including rows CreateSectionString later skips. Null entries, such as a null CTRY
        /// value, count as zero length.
        /// </summary>
        private static void GetWidths(IList<string[]> data, ref int[] widths, int dim)
        {
            for (int i = 0; i < dim; i++)
            {
                widths[i] = 0;
            }
            for (int i = 0; i < dim; i++)
            {
                foreach (string[] sample in data)
                {
                    if (sample[i] != null && sample[i].Length > widths[i])
                    {
                        widths[i] = sample[i].Length;
                    }
                }
            }
        }

        /// <summary>
        /// Writes each comment as a line starting with '#' and ending with CRLF into the caller's
        /// builder; used for section-level comments.
        /// </summary>
        private static void GetFormattedComments(Comments comments, ref StringBuilder strBuilder)
        {
            for (int i = 0; i < comments.Count; i++)
            {
                strBuilder.Append("#" + comments[i]);
                strBuilder.Append("\r\n");
            }
        }

        /// <summary>
        /// Same '#' line layout as the overload above, but returned as a string so it can be stored
        /// in a row's comment column and printed above that row.
        /// </summary>
        private static string GetFormattedComments(Comments comments)
        {
            StringBuilder sectionStr = new StringBuilder();
            for (int i = 0; i < comments.Count; i++)
            {
                sectionStr.Append("#" + comments[i]);
                sectionStr.Append("\r\n");
            }

            return sectionStr.ToString();
        }

        /// <summary>
        /// Upper-cases with the invariant culture and, for an array parameter (IndexerCount above
        /// 1), appends the current index, e.g. a parameter named "Run" at index 2 becomes "RUN[2]".
        /// Also used for parameter names in association lists.
        /// </summary>
        private static string GetParameterNameString(Parameter parameter)
        {
            string parameterString = string.Empty;
            if (parameter.IndexerCount > 1)
            {
                parameterString = parameter.Name + "[" + parameter.CurrentIndex + "]";
            }
            else
            {
                parameterString = parameter.Name;
            }

            return parameterString.ToUpper(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// indexValue 0 means a plain channel; any positive value is an element number added in
        /// brackets, e.g. code "dt" with 2 gives "DT[2]".
        /// </summary>
        private static string GetChannelCodeString(Channel channel, int indexValue)
        {
            string parameterString = string.Empty;
            if (indexValue > 0)
            {
                parameterString = channel.Code + "[" + indexValue + "]";
            }
            else
            {
                parameterString = channel.Code;
            }

            return parameterString.ToUpper(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Produces the value column of a parameter row from a name the caller has already
        /// upper-cased. A few header mnemonics get fixed handling, STRT, STOP and STEP follow the
        /// index channel, and any other parameter joins all its values with Delimiter. The caller
        /// only calls this with at least one value.
        /// </summary>
        private static string CreateValueString(string name, IList values, Type dataType, LasDataFormat dataFormat)
        {
            string valueString = string.Empty;
            // DLM is written only in version 3.0 files, upper-cased; in other versions its value
            // column stays empty.
            if (name.Equals("DLM"))
            {
                if (Version.Equals(SR.Version3point0))
                {
                    valueString = values[0].ToString().ToUpper(CultureInfo.InvariantCulture);
                }
                else
                {
                    valueString = string.Empty;
                }
            }
            else if (name.Equals("WRAP"))
            {
                // WRAP holds a boolean and is written as YES or NO.
                if ((bool)values[0])
                {
                    valueString = "YES";
                }
                else
                {
                    valueString = "NO";
                }
            }
            else if (name.Equals("VERS") || name.Equals("NULL"))
            {
                valueString = values[0].ToString();
            }
            else if (name.Equals("CTRY"))
            {
                // Returning null rather than an empty string leaves the column null; GetWidths
                // counts it as zero length and string.Format prints nothing for it.
                if (values[0] == null)
                {
                    return null;
                }

                valueString = FormatValue(values[0], dataType, dataFormat);
            }
            else if (name.Equals("STRT") || name.Equals("STOP") || name.Equals("STEP"))
            {
                // Start, stop and step take their type and format from the required index channel
                // when one exists, so the header matches the index column; with no index channel
                // the parameter's own type and format apply. For a regular time index, STEP stays
                // numeric and is formatted as a double with no explicit format, while STRT and
                // STOP are read as dates and written in the index channel's date format.
                IndexChannel indexChannel = LasWriterHelper.GetRequiredIndexChannel(lasFile);
                if (indexChannel != null)
                {
                    if (indexChannel.IsRegular && indexChannel.IsTimeIndex)
                    {
                        if (name.Equals("STEP"))
                        {
                            valueString = FormatValue(values[0], typeof(double), null);
                        }
                        else
                        {
                            DateTime result;
                            // DateTime.TryParse without a culture argument uses the current
                            // culture, so the stored text must follow that culture's date form to
                            // be reformatted.
                            bool convertible = DateTime.TryParse(values[0].ToString(), out result);
                            if (convertible)
                            {
                                valueString = FormatValue(result, typeof(DateTime), indexChannel.Format);
                            }
                            else
                            {
                                // Not able to convert date value from string, write same value to .las file
                                valueString = values[0].ToString();
                            }
                        }
                    }
                    else
                    {
                        valueString = FormatValue(values[0], indexChannel.DataType, indexChannel.Format);
                    }
                }
                else
                {
                    valueString = FormatValue(values[0], dataType, dataFormat);
                }
            }
            else
            {
                // Example: values 1.5 and 2.5 with no format and a space delimiter build "1.5 2.5
                // ", and the Substring below trims it to "1.5 2.5".
                for (int index = 0; index < values.Count; index++)
                {
                    valueString = valueString + FormatValue(values[index], dataType, dataFormat) + Delimiter;
                }

                // Drops the last character appended after the final value; with at least one value
                // the string is never empty here.
                valueString = valueString.Substring(0, valueString.Length - 1);
            }

            return valueString;
        }

        /// <summary>
        /// Builds a .NET composite format whose field width is integraldigits and which has exactly
        /// fractionalDigits zeros after the point. Example: (10, 3) gives "{0,10:0.000}", which
        /// prints 3.14159 as "     3.142", right-aligned in 10 characters; (0, 2) gives
        /// "{0,0:0.00}", which adds no padding.
        /// </summary>
        private static string GetDoubleFormat(int integraldigits, int fractionalDigits)
        {
            string format = string.Empty;
            format = format + "{0," + integraldigits + ":0.";

            for (int i = 0; i < fractionalDigits; i++)
            {
                format = format + "0";
            }

            format = format + "}";
            return format;
        }

        /// <summary>
        /// Converts one value to text using the .NET format from GetFormat(string, LasDataFormat).
        /// A null value or a null type gives an empty string. When that format is empty, or the
        /// value's text does not parse back into the declared type, the value's own ToString is
        /// written unchanged. Formatting uses the current culture.
        /// </summary>
        internal static string FormatValue(object value, Type dataType, LasDataFormat dataFormat)
        {
            string result = string.Empty;
            if (value != null && dataType != null)
            {
                // For double and single types this reads lasWriterConfiguration, so
                // FormatParameterMetaData must have run first.
                string typeFormat = GetFormat(dataType.FullName, dataFormat);
                if (dataType.FullName.Equals("System.String"))
                {
                    string strValue = Convert.ToString(value);
                    // A fixed-width string longer than IntegralDigits is cut to that many
                    // characters; shorter strings are right-aligned by the "{0,n}" format.
                    // Example: width 5 turns "ABCDEFG" into "ABCDE" and "AB" into "   AB".
                    if (dataFormat != null && strValue.Length > dataFormat.IntegralDigits && (dataFormat.IntegralDigits > 0))
                    {
                        result = value.ToString().Substring(0, dataFormat.IntegralDigits);
                    }
                    else if (!string.IsNullOrEmpty(typeFormat))
                    {
                        result = string.Format(typeFormat, strValue);
                    }
                    else
                    {
                        result = value.ToString();
                    }
                }
                else if (dataType.FullName.Equals("System.Double") || dataType.FullName.Equals("System.Single"))
                {
                    if (!string.IsNullOrEmpty(typeFormat))
                    {
                        double dblValue;
                        // The value is parsed from its text rather than cast, so strings holding
                        // numbers are formatted too; text that does not parse is written as it is.
                        bool convertible = double.TryParse(value.ToString(), out dblValue);
                        if (convertible)
                        {
                            result = string.Format(typeFormat, dblValue);
                        }
                        else
                        {
                            result = value.ToString();
                        }
                    }
                    else
                    {
                        result = value.ToString();
                    }
                }
                else if (dataType.FullName.Equals("System.DateTime"))
                {
                    if (!string.IsNullOrEmpty(typeFormat))
                    {
                        DateTime dtValue;
                        bool convertible = DateTime.TryParse(value.ToString(), out dtValue);
                        if (convertible)
                        {
                            result = string.Format(typeFormat, dtValue);
                        }
                        else
                        {
                            result = value.ToString();
                        }
                    }
                    else
                    {
                        result = value.ToString();
                    }
                }
                else if (dataType.FullName.Equals("System.Int32") || dataType.FullName.Equals("System.Int64") || dataType.FullName.Equals("System.Int16"))
                {
                    if (!string.IsNullOrEmpty(typeFormat))
                    {
                        int intValue;
                        // All three integer types are parsed as a 32-bit int, so an Int64 value
                        // outside the int range fails the parse and is written with ToString,
                        // unformatted.
                        bool convertible = int.TryParse(value.ToString(), out intValue);
                        if (convertible)
                        {
                            result = string.Format(typeFormat, intValue);
                        }
                        else
                        {
                            result = value.ToString();
                        }
                    }
                    else
                    {
                        result = value.ToString();
                    }
                }
                else
                {
                    result = value.ToString();
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the LAS format token for a parameter or channel row, such as " {F10.3}", " {S8}",
        /// " {I4}" or " {DD/MM/YYYY hh:mm:ss}"; an empty result means no token. Array channels get
        /// an "A" prefix, and data channels with secondary index channels get that element's
        /// secondary values after the format. A bad format falls back to a default letter and, when
        /// ValidateAgainstLasCertify is on and IgnoreIncorrectFormat is off, also adds a
        /// FormatException naming the item to lasFile.Errors.
        /// </summary>
        internal static string GetFormat(object value, int indexValue)
        {
            string format = string.Empty;
            string name = string.Empty;
            string namePropoerty = string.Empty;
            string dcChannelString = string.Empty;
            string infoString = string.Empty;
            int integralDigits = -1;
            int fractionalDigits = -1;
            LasDataFormat dataFormat = null;
            Type dataType = null;
            Parameter param = value as Parameter;
            if (param != null)
            {
                name = param.Name;
                namePropoerty = "Parameter name";

                // Get format string for parameter STEP is string.Empty to set "F" format
                if (name.Equals("STEP"))
                {
                    return string.Empty;
                }

                // Find index channel and set format to the index channel format 
                if (name.Equals("STRT") || name.Equals("STOP"))
                {
                    IndexChannel indexChannel = LasWriterHelper.GetRequiredIndexChannel(lasFile);
                    if (indexChannel != null)
                    {
                        // An index channel with no frames gives STRT and STOP no token at all.
                        if (indexChannel.FrameCount == 0)
                        {
                            return string.Empty;
                        }

                        // A regular time index is described as DateTime whatever its declared data
                        // type, matching how CreateValueString writes STRT and STOP.
                        if (indexChannel.IsRegular && indexChannel.IsTimeIndex)
                        {
                            dataType = typeof(DateTime);
                        }
                        else
                        {
                            dataType = indexChannel.DataType;
                        }

                        dataFormat = indexChannel.Format;
                    }
                    else
                    {
                        dataFormat = param.DataFormat;
                        dataType = param.DataType;
                    }
                }
                else
                {
                    dataFormat = param.DataFormat;
                    dataType = param.DataType;
                }
            }

            Channel channel = value as Channel;
            if (channel != null)
            {
                name = channel.Code;
                namePropoerty = "Channel name";
                dataFormat = channel.Format;
                // The same regular-time-index rule applies when the index channel itself is being
                // described.
                if (channel as IndexChannel != null)
                {
                    IndexChannel indexChannel = channel as IndexChannel;
                    if (indexChannel.IsRegular && indexChannel.IsTimeIndex)
                    {
                        dataType = typeof(DateTime);
                    }
                    else
                    {
                        dataType = channel.DataType;
                    }
                }
                else
                {
                    dataType = channel.DataType;
                }

                // Count above zero marks an array channel; "A" goes directly after the opening
                // brace, e.g. " {AF10.3}".
                if (channel.Count > 0)
                {
                    dcChannelString = "A";
                }

                DataChannel dataChannel = channel as DataChannel;
                // Only a positive indexValue adds secondary index values; FormatChannelMetaData
                // passes 0 for plain channels and 1 for the first array element.
                if (dataChannel != null && indexValue > 0)
                {
                    infoString = CreateSecondaryIndexChannelValuesString(dataChannel, indexValue);
                }
            }

            if (dataType != null)
            {
                #pragma warning disable 0162
                switch (dataType.FullName)
                {
                    case "System.Double":
                    case "System.Single":
                        // A floating value with no data format gets plain "F".
                        if (dataFormat == null)
                        {
                            format = "F";
                            break;
                        }

                        // Example: IntegralDigits 10 and FractionalDigits 3 pass
                        // IsValidDoubleFormat and give "F10.3"; both zero give plain "F"; an
                        // exponential pattern such as "0.000E+00" is written as given.
                        if (IsValidDoubleFormat(dataFormat))
                        {
                            if (dataFormat.IntegralDigits == 0 && dataFormat.FractionalDigits == 0)
                            {
                                format = "F";
                                break;
                            }
                            else
                            {
                                integralDigits = dataFormat.IntegralDigits;
                                fractionalDigits = dataFormat.FractionalDigits;
                                format = "F" + integralDigits + "." + fractionalDigits;
                            }                            
                        }
                        else if (IsValidExponentialFormat(dataFormat))
                        {
                            format = dataFormat.Format;
                        }
                        else
                        {
                            // A bad format is reported only when certification is on and incorrect
                            // formats are not ignored; either way writing continues with the
                            // default letter.
                            if (!lasWriterConfiguration.IgnoreIncorrectFormat && lasWriterConfiguration.ValidateAgainstLasCertify)
                            {
                                string invalidFormatString = namePropoerty + ": " + name;
                                lasFile.Errors.Add(new FormatException(SR.InvalidDataFormat + " " + invalidFormatString));
                            }

                            format = "F"; 
                        }

                        break;
                    case "System.String":
                        if (dataFormat == null)
                        {
                            format = "S";
                            break;
                        }

                        // A string width of n gives "Sn", e.g. 8 gives "S8"; a valid format
                        // without a width gives "S".
                        if (IsValidStringFormat(dataFormat) && dataFormat.IntegralDigits > 0)
                        {
                            format = "S" + dataFormat.IntegralDigits;
                        }
                        else if (IsValidStringFormat(dataFormat))
                        {
                            format = "S";
                        }
                        else
                        {
                            if (!lasWriterConfiguration.IgnoreIncorrectFormat && lasWriterConfiguration.ValidateAgainstLasCertify)
                            {
                                string invalidFormatString = namePropoerty + ": " + name;
                                lasFile.Errors.Add(new FormatException(SR.InvalidDataFormat + " " + invalidFormatString));
                            }

                            format = "S";
                        }

                        break;
                    case "System.DateTime":
                        if (dataFormat == null)
                        {
                            format = "DD/MM/YYYY hh:mm:ss";
                            break;
                        }
                        else if (dataFormat.Format != null && IsValidDateTimeFormat(dataFormat))
                        {
                            string[] strFormats = dataFormat.Format.Split(' ');
                            if (strFormats[0].Contains("/") || strFormats[0].Contains("-"))
                            {
                                strFormats[0] = strFormats[0].Replace("m", "M");
                                strFormats[0] = strFormats[0].Replace("d", "D");
                                strFormats[0] = strFormats[0].Replace("y", "Y");
                            }

                            if (strFormats.Length > 1)
                            {
                                format = strFormats[0] + " " + strFormats[1];
                            }
                            else
                            {
                                format = strFormats[0];
                            }
                        }
                        else if (dataFormat.Format == null && dataFormat.IntegralDigits == 0 && dataFormat.FractionalDigits == 0)
                        {
                            format = "DD/MM/YYYY hh:mm:ss";
                        }
                        else
                        {
                            if (!lasWriterConfiguration.IgnoreIncorrectFormat && lasWriterConfiguration.ValidateAgainstLasCertify)
                            {
                                string invalidFormatString = namePropoerty + ": " + name;
                                lasFile.Errors.Add(new FormatException(SR.InvalidDataFormat + " " + invalidFormatString));
                            }

                            format = "DD/MM/YYYY hh:mm:ss";
                        }

                        break;
                    case "System.Int32":
                    case "System.Int64":
                    case "System.Int16":
                        if (dataFormat == null)
                        {
                            format = "I";
                            break;
                        }

                        // An integer width of n gives "In", e.g. 4 gives "I4"; an exponential
                        // pattern is written as given.
                        if (IsValidIntegerFormat(dataFormat))
                        {
                            if (dataFormat.IntegralDigits > 0)
                            {
                                format = "I" + dataFormat.IntegralDigits;
                            }
                            else
                            {
                                format = "I";
                            }
                        }
                        else if (IsValidExponentialFormat(dataFormat))
                        {
                            format = dataFormat.Format;
                        }
                        else
                        {
                            if (!lasWriterConfiguration.IgnoreIncorrectFormat && lasWriterConfiguration.ValidateAgainstLasCertify)
                            {
                                string invalidFormatString = namePropoerty + ": " + name;
                                lasFile.Errors.Add(new FormatException(SR.InvalidDataFormat + " " + invalidFormatString));
                            }

                            format = "I";
                        }

                        break;
                    default:
                        break;
                }
                #pragma warning restore 0162
            }

            // An empty format means no braces at all, so STEP, an empty STRT or STOP, and rows of
            // other types show nothing in the format column.
            if (string.IsNullOrEmpty(format))
            {
                return format;
            }

            // The leading space separates the token from the description. Example: an array data
            // channel with format F10.3 and one secondary index channel whose value for this
            // element formats as 12.5 with unit "m" gives " {AF10.3;12.5m}".
            return " {" + dcChannelString + format + infoString + "}";
        }

        /// <summary>
        /// Translates a type name and LAS data format into the .NET composite format that
        /// FormatValue applies; an empty result makes FormatValue fall back to ToString. Unlike the
        /// overload above it never records errors: unusable formats just give an empty string or a
        /// default.
        /// </summary>
        internal static string GetFormat(string dataType, LasDataFormat dataFormat)
        {
            int integralDigits = 0;
            int fractionalDigits = 1;
            string format = string.Empty;
            #pragma warning disable 0162
            switch (dataType)
            {
                case "System.Double":
                case "System.Single":
                    // IntegralDigits and FractionalDigits both zero mean no fixed layout, so only
                    // a DefaultNumberPrecision above 0 adds a fixed number of decimals without
                    // padding, e.g. precision 4 gives "{0,0:0.0000}". Nonzero counts give a padded
                    // layout through GetDoubleFormat.
                    if (dataFormat != null && IsValidDoubleFormat(dataFormat))
                    {
                        integralDigits = dataFormat.IntegralDigits;
                        fractionalDigits = dataFormat.FractionalDigits;
                        if (integralDigits == 0 && fractionalDigits == 0)
                        {
                            if (lasWriterConfiguration.DefaultNumberPrecision > 0)
                            {
                                fractionalDigits = lasWriterConfiguration.DefaultNumberPrecision;
                                format = GetDoubleFormat(integralDigits, fractionalDigits);
                            }
                        }
                        else
                        {
                            format = GetDoubleFormat(integralDigits, fractionalDigits);
                        }
                    }
                    else if (dataFormat != null && IsValidExponentialFormat(dataFormat))
                    {
                        // Exponential patterns become .NET custom formats directly, e.g.
                        // "0.000E+00" gives "{0:0.000E+00}", which prints 1500 as "1.500E+03".
                        format = "{0:" + dataFormat.Format + "}";
                    }
                    else if (dataFormat == null)
                    {
                        integralDigits = 0;
                        if (lasWriterConfiguration.DefaultNumberPrecision > 0)
                        {
                            fractionalDigits = lasWriterConfiguration.DefaultNumberPrecision;
                            format = GetDoubleFormat(integralDigits, fractionalDigits);
                        }
                    }

                    break;
                case "System.Int32":
                case "System.Int64":
                case "System.Int16":
                    if (dataFormat != null && IsValidIntegerFormat(dataFormat))
                    {
                        // Integers only get a right-aligned width, e.g. IntegralDigits 4 gives
                        // "{0,4}", which prints 7 as "   7".
                        if (dataFormat.IntegralDigits > 0)
                        {
                            format = "{0," + dataFormat.IntegralDigits + "}";
                        }
                    }
                    else if (dataFormat != null && IsValidExponentialFormat(dataFormat))
                    {
                        format = "{0:" + dataFormat.Format + "}";
                    }

                    break;
                case "System.DateTime":
                    string dateTimeFormat = string.Empty;
                    // A missing or invalid date format falls back to the LAS default before it is
                    // converted.
                    if (dataFormat == null || dataFormat.Format == null || !IsValidDateTimeFormat(dataFormat))
                    {
                        dateTimeFormat = "DD/MM/YYYY hh:mm:ss";
                    }
                    else
                    {
                        dateTimeFormat = dataFormat.Format;
                    }

                    string[] splitFormat = dateTimeFormat.Split(' ');
                    // LAS writes day, month and year as D, M and Y, while .NET custom formats need
                    // dd, MM and yyyy; only the date part is changed, so minutes stay "mm".
                    // Example: "DD/MM/YYYY hh:mm:ss" becomes "dd/MM/yyyy hh:mm:ss" here and
                    // "{0:dd/MM/yyyy HH:mm:ss}" after the hour step below. In a .NET custom format
                    // '/' prints the current culture's date separator.
                    if (splitFormat[0].Contains("/") || splitFormat[0].Contains("-"))
                    {
                        splitFormat[0] = splitFormat[0].Replace("m", "M");
                        splitFormat[0] = splitFormat[0].Replace("D", "d");
                        splitFormat[0] = splitFormat[0].Replace("Y", "y");
                    }

                    if (splitFormat.Length > 1)
                    {
                        dateTimeFormat = splitFormat[0] + " " + splitFormat[1];
                    }
                    else
                    {
                        dateTimeFormat = splitFormat[0];
                    }

                    // To convert the hh to HH
                    dateTimeFormat = dateTimeFormat.Replace("h", "H");
                    format = "{0:" + dateTimeFormat + "}";
                    break;
                case "System.String":
                    // Strings only get a right-aligned width here; FormatValue cuts longer values
                    // to that width before this format is applied.
                    if (dataFormat != null && IsValidStringFormat(dataFormat))
                    {
                        if (dataFormat.IntegralDigits > 0)
                        {
                            format = "{0," + dataFormat.IntegralDigits + "}";
                        }
                    }

                    break;
                default:
                    break;
            }
            #pragma warning restore 0162
            return format;
        }

        /// <summary>
        /// Builds the association column of a version 3.0 row: associated parameter names first,
        /// then associated channel codes, each followed by Delimiter. An associated array channel
        /// adds one CODE[n] entry per associated element index. With certification on, each of the
        /// two kinds adds a single InvalidDataException to lasFile.Errors if any of its entries is
        /// not found in the file, however many are missing.
        /// </summary>
        private static string CreateAssociationString(object value)
        {
            string associateString = string.Empty;
            List<IChannel> channelList = null;
            List<Parameter> paramList = null;
            IList<int> associatedArrayChannelIndexes = null;
            string warningMessage = string.Empty;
            int lasCertificationFlag = 0;
            Parameter30 param = value as Parameter30;
            if (param != null)
            {
                warningMessage = "Parameter: " + param.Name + " - ";
                // The "as List" casts mean a kind of association is read only when its collection
                // is a List; otherwise that kind is skipped.
                channelList = param.GetChannelAssociations() as List<IChannel>;
                paramList = param.GetParameterAssociations() as List<Parameter>;
            }

            Channel channel = value as Channel;
            if (channel != null)
            {
                warningMessage = "Channel: " + channel.Code + " - ";
                channelList = channel.GetChannelAssociationsBase() as List<IChannel>;
                paramList = channel.GetParameterAssociationsBase() as List<Parameter>;
            }

            if (paramList != null && paramList.Count > 0)
            {
                lasCertificationFlag = 0;
                foreach (Parameter p in paramList)
                {
                    if (lasWriterConfiguration.ValidateAgainstLasCertify && !CheckAssociatedParameterExists(p))
                    {
                        lasCertificationFlag++;
                    }

                    associateString += GetParameterNameString(p);
                    associateString += Delimiter;
                }

                if (lasCertificationFlag > 0)
                {
                    lasFile.Errors.Add(new InvalidDataException(warningMessage + SR.AssociatedParameterNotExists));
                }
            }

            if (channelList != null && channelList.Count > 0)
            {
                lasCertificationFlag = 0;
                foreach (Channel ch in channelList)
                {
                    if (lasWriterConfiguration.ValidateAgainstLasCertify && !CheckAssociatedChannelExists(ch))
                    {
                        lasCertificationFlag++;
                    }

                    // For array channels the element numbers come from the owning parameter or
                    // channel, e.g. indexes 1 and 3 of "DT" give "DT[1]" and "DT[3]".
                    if (ch.Count > 0)
                    {
                        if (param != null)
                        {
                            associatedArrayChannelIndexes = param.GetAssociatedArrayChannelIndexes(ch);
                        }
                        else if (channel != null)
                        {
                            associatedArrayChannelIndexes = channel.GetAssociatedArrayChannelIndexesBase(ch);
                        }

                        for (int index = 0; index < associatedArrayChannelIndexes.Count; index++)
                        {
                            associateString += GetChannelCodeString(ch, associatedArrayChannelIndexes[index]);
                            associateString += Delimiter;
                        }                       
                    }
                    else
                    {
                        associateString += GetChannelCodeString(ch, 0);
                        associateString += Delimiter;
                    }
                }

                if (lasCertificationFlag > 0)
                {
                    lasFile.Errors.Add(new InvalidDataException(warningMessage + SR.AssociatedChannelNotExists));
                }
            }

            // Removes the last character, the delimiter after the final name, when any name was
            // added.
            if (associateString.Length > 0)
            {
                return associateString.Substring(0, associateString.Length - 1);
            }

            return associateString;
        }

        private static bool CheckAssociatedParameterExists(Parameter param)
        {
            if (!IsParameterExists(param))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Searches for a parameter in this order: the file's own parameter section (only when the
        /// file has no log data sets), the data sets' parameter sections, then the version and well
        /// sections. It casts lasFile to LasFile30 and is reached through CreateAssociationString,
        /// which is called only when Version is 3.0.
        /// </summary>
        private static bool IsParameterExists(Parameter param)
        {
            if (!LasWriterHelper.IsLogDataSetExist((lasFile as LasFile30).LasDataSets) && lasFile.ParameterSection.IsParameterExist(param))
            {
                return true;
            }

            if (IsAssociatedParameterExistsWithDataSet(param))
            {
                return true;
            }

            if (lasFile.VersionSection.IsParameterExist(param))
            {
                return true;
            }

            if (lasFile.WellSection.IsParameterExist(param))
            {
                return true;
            }

            return false;
        }

        private static bool CheckAssociatedChannelExists(Channel channel)
        {
            if (!IsChannelExists(channel))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Searches for a channel in the file's own channel section when the file has no log data
        /// sets, then in the data sets' channel sections; version and well sections are not
        /// searched.
        /// </summary>
        private static bool IsChannelExists(Channel channel)
        {
            if (!LasWriterHelper.IsLogDataSetExist((lasFile as LasFile30).LasDataSets) && lasFile.ChannelSection.IsChannelExist(channel))
            {
                return true;
            }

            if (IsAssociatedChannelExistsWithDataSet(channel))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A data set with IndexerCount above 0 is searched through its child data sets only, not
        /// through its own parameter section.
        /// </summary>
        private static bool IsAssociatedParameterExistsWithDataSet(Parameter param)
        {
            foreach (LasDataSet dataSet in (lasFile as LasFile30).LasDataSets)
            {
                if (dataSet.IndexerCount > 0)
                {
                    foreach (LasDataSet arrayDataSet in dataSet.LasDataSets)
                    {
                        if (arrayDataSet.ParameterSection.IsParameterExist(param))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    if (dataSet.ParameterSection.IsParameterExist(param))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same search as the parameter version above, against channel sections.
        /// </summary>
        private static bool IsAssociatedChannelExistsWithDataSet(Channel channel)
        {
            foreach (LasDataSet dataSet in (lasFile as LasFile30).LasDataSets)
            {
                if (dataSet.IndexerCount > 0)
                {
                    foreach (LasDataSet arrayDataSet in dataSet.LasDataSets)
                    {
                        if (arrayDataSet.ChannelSection.IsChannelExist(channel))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    if (dataSet.ChannelSection.IsChannelExist(channel))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Fills the seven columns for one parameter: upper-cased name with index for arrays, unit,
        /// value text, description, format token, associations (version 3.0 only) and comment
        /// lines. Missing units, values and descriptions become empty strings rather than null.
        /// </summary>
        private static void CreateParameterString(Parameter parameter, ref IList<string[]> strArray)
        {
            string[] strParameterArray = new string[7];
            strParameterArray[0] = GetParameterNameString(parameter);
            if (parameter.Unit != null)
            {
                strParameterArray[1] = parameter.Unit;
            }
            else
            {
                strParameterArray[1] = string.Empty;
            }

            if (parameter.Values != null && parameter.Values.Count > 0)
            {
                // The value is chosen by the upper-cased name, so the special handling for WRAP,
                // STRT and the others applies whatever case the name is stored in.
                strParameterArray[2] = CreateValueString(parameter.Name.ToUpper(CultureInfo.InvariantCulture), parameter.Values, parameter.DataType, parameter.DataFormat);
            }
            else
            {
                strParameterArray[2] = string.Empty;
            }

            if (parameter.Description != null)
            {
                strParameterArray[3] = parameter.Description;
            }
            else
            {
                strParameterArray[3] = string.Empty;
            }

            // These four header items never get a format token; this comparison is on the name as
            // stored and is case-sensitive.
            if (parameter.Name.Equals("VERS") || parameter.Name.Equals("WRAP") || parameter.Name.Equals("DLM") || parameter.Name.Equals("NULL"))
            {
                strParameterArray[4] = string.Empty;
            }
            else
            {
                strParameterArray[4] = GetFormat(parameter, 0);
            }

            if (Version.Equals(SR.Version3point0))
            {
                strParameterArray[5] = CreateAssociationString(parameter);
            }
            else
            {
                strParameterArray[5] = string.Empty;
            }

            if (parameter.Comments != null && parameter.Comments.Count > 0)
            {
                strParameterArray[6] = GetFormattedComments(parameter.Comments);
            }
            else
            {
                strParameterArray[6] = string.Empty;
            }

            strArray.Add(strParameterArray);
        }

        /// <summary>
        /// Builds the row for array element indexValue (2 and up) from the first element's row:
        /// unit, log code, description and associations are copied, comments are left empty, and
        /// the format token is rebuilt from its first piece plus this element's secondary index
        /// values. Example: pieces " {AF10.3" and "12.5m}", with element 2's secondary value
        /// formatting as 13, give " {AF10.3;13m}".
        /// </summary>
        private static void CreateArrayChannelString(Channel channel, string[] format, string[] channelString, ref IList<string[]> strArray, int indexValue)
        {
            string[] strArrayChannel = new string[7];
            string dcChannelString = string.Empty;
            strArrayChannel[0] = GetChannelCodeString(channel, indexValue);
            strArrayChannel[1] = channelString[1];
            strArrayChannel[2] = channelString[2];
            strArrayChannel[3] = channelString[3];

            DataChannel dataChannel = channel as DataChannel;
            // A token with secondary values splits into more than one piece and loses its closing
            // brace with the later pieces, so the brace is added back here; a single piece already
            // holds the whole token.
            if (format.Length > 1)
            {
                if (dataChannel != null && indexValue > 0)
                {
                    dcChannelString = CreateSecondaryIndexChannelValuesString(dataChannel, indexValue);
                }

                strArrayChannel[4] = format[0] + dcChannelString + "}";
            }
            else
            {
                strArrayChannel[4] = format[0];
            }

            strArrayChannel[5] = channelString[5];
            strArrayChannel[6] = string.Empty;

            strArray.Add(strArrayChannel);
        }

        /// <summary>
        /// Fills the columns for a plain channel (indexValue 0) or the first array element
        /// (indexValue 1): code, unit, log code in the value column, description, format token,
        /// associations for version 3.0 and comment lines.
        /// </summary>
        private static void CreateChannelString(Channel channel, ref IList<string[]> strArray, int indexValue)
        {
            string[] strChannelArray = new string[7];
            strChannelArray[0] = GetChannelCodeString(channel, indexValue);
            if (!string.IsNullOrEmpty(channel.Unit))
            {
                strChannelArray[1] = channel.Unit;
            }
            else
            {
                strChannelArray[1] = string.Empty;
            }

            if (!string.IsNullOrEmpty(channel.LogCode))
            {
                strChannelArray[2] = channel.LogCode;
            }
            else
            {
                strChannelArray[2] = string.Empty;
            }

            if (!string.IsNullOrEmpty(channel.Description))
            {
                strChannelArray[3] = channel.Description;
            }
            else
            {
                strChannelArray[3] = string.Empty;
            }

            strChannelArray[4] = GetFormat(channel, indexValue);
            if (Version.Equals(SR.Version3point0))
            {
                strChannelArray[5] = CreateAssociationString(channel);
            }
            else
            {
                strChannelArray[5] = string.Empty;
            }

            if (channel.Comments != null && channel.Comments.Count > 0)
            {
                strChannelArray[6] = GetFormattedComments(channel.Comments);
            }
            else
            {
                strChannelArray[6] = string.Empty;
            }

            strArray.Add(strChannelArray);
        }

        /// <summary>
        /// For element indexValue, counted from 1, lists one formatted value plus unit per
        /// secondary index channel of the data channel, joined by ';' and starting with ';'. An
        /// element number past a channel's last value writes 0.0 for that channel. Example:
        /// secondary channels holding 10 and 20 in "m" and 1 and 2 in "s", with element 2 and
        /// values formatting as plain numbers, give ";20m;2s". With no secondary channels the
        /// result is empty.
        /// </summary>
        private static string CreateSecondaryIndexChannelValuesString(DataChannel dataChannel, int indexValue)
        {
            string dcChannelString = string.Empty;
            foreach (SecondaryIndexChannel indexChannel in dataChannel.SecondaryIndexChannels)
            {
                double[] values = indexChannel.Values.ToArray();
                if (indexValue <= values.Length)
                {
                    // indexValue counts from 1, so element 2 reads values[1].
                    dcChannelString = dcChannelString + FormatValue(values[indexValue - 1], indexChannel.DataType, indexChannel.Format) + indexChannel.Unit + ";";
                }
                else
                {
                    dcChannelString = dcChannelString + FormatValue(0.0, indexChannel.DataType, indexChannel.Format) + indexChannel.Unit + ";";
                }
            }

            if (dcChannelString.Length > 0)
            {
                // insert ; before dc channels
                dcChannelString = dcChannelString.Insert(0, ";");
                // Drops the ';' left after the last channel's unit.
                return dcChannelString.Substring(0, dcChannelString.Length - 1);
            }

            return dcChannelString;
        }

        /// <summary>
        /// With no Format text, a double format is valid when both digit counts are zero, or when
        /// both are positive and IntegralDigits is at least FractionalDigits + 2. Example: 10 and 3
        /// is valid, 5 and 3 is valid, 4 and 3 is not. Any Format text makes it invalid here; such
        /// text is checked by IsValidExponentialFormat instead.
        /// </summary>
        internal static bool IsValidDoubleFormat(LasDataFormat dataFormat)
        {
            if (string.IsNullOrEmpty(dataFormat.Format) && dataFormat.IntegralDigits == 0 && dataFormat.FractionalDigits == 0)
            {
                return true;
            }
            else if (string.IsNullOrEmpty(dataFormat.Format) && dataFormat.IntegralDigits < (dataFormat.FractionalDigits + 2))
            {
                return false;
            }
            else if (string.IsNullOrEmpty(dataFormat.Format) && dataFormat.IntegralDigits > 0 && dataFormat.FractionalDigits > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Valid only with no Format text and no fractional digits; IntegralDigits 0 means no width
        /// and a positive value means a fixed width.
        /// </summary>
        internal static bool IsValidIntegerFormat(LasDataFormat dataFormat)
        {
            if (string.IsNullOrEmpty(dataFormat.Format) && dataFormat.IntegralDigits == 0 && dataFormat.FractionalDigits == 0)
            {
                return true;
            }
            else if (string.IsNullOrEmpty(dataFormat.Format) && dataFormat.IntegralDigits > 0 && dataFormat.FractionalDigits == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same rule as IsValidIntegerFormat: no Format text and no fractional digits.
        /// </summary>
        internal static bool IsValidStringFormat(LasDataFormat dataFormat)
        {
            if (string.IsNullOrEmpty(dataFormat.Format) && dataFormat.IntegralDigits == 0 && dataFormat.FractionalDigits == 0)
            {
                return true;
            }
            else if (string.IsNullOrEmpty(dataFormat.Format) && dataFormat.IntegralDigits > 0 && dataFormat.FractionalDigits == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A null Format is never exponential. The pattern is anchored only at the end, so
        /// characters before the zeros do not prevent a match; "0.00E+00" and "0.0e-0" both match.
        /// </summary>
        internal static bool IsValidExponentialFormat(LasDataFormat dataFormat)
        {
            string format = dataFormat.Format;
            if (format != null)
            {
                // matches formats such as "0.00000e+00000"
                Regex regex = new Regex(@"[0]+[.][0]+[eE][+-][0]+$");
                return regex.IsMatch(format);
            }

            return false;
        }

        /// <summary>
        /// Accepts a date part, a time part, or a date part then a time part separated by one
        /// space, and requires both digit counts to be zero. Date parts are one or two D, one to
        /// four M and exactly four Y joined by '/' or '-'; time parts are hh:mm:ss, hh:mm or hh in
        /// lower case. Format is split without a null check; both GetFormat overloads test it
        /// first.
        /// </summary>
        internal static bool IsValidDateTimeFormat(LasDataFormat dataFormat)
        {
            if (dataFormat.IntegralDigits != 0 || dataFormat.FractionalDigits != 0)
            {
                return false;
            }

            string format = dataFormat.Format;
            bool isValid = true;
            Regex dateRegExp1 = new Regex(@"^([D-D]{1,2})/([M-M]{1,4})/([Y-Y]{4,4})$");
            Regex dateRegExp2 = new Regex(@"^([D-D]{1,2})-([M-M]{1,4})-([Y-Y]{4,4})$");
            Regex timeRegExp1 = new Regex(@"^([h-h]{2}):([m-m]{2}):([s-s]{2})$");
            Regex timeRegExp2 = new Regex(@"^([h-h]{2}):([m-m]{2})$");
            Regex timeRegExp3 = new Regex(@"^([h-h]{2})$");
            string[] strFormats = format.Split(' ');
            // Two spaces in a row or more than one space give three or more pieces and are
            // rejected.
            if (strFormats.Length > 2)
            {
                return false;
            }
            else if (strFormats.Length == 2)
            {
                // With two pieces the first must be a date and the second a time; a first piece
                // without '/' or '-' fails.
                if (strFormats[0].Contains('/'))
                {
                    if (!dateRegExp1.IsMatch(strFormats[0]))
                    {
                        isValid = false;
                    }
                }
                else if (strFormats[0].Contains('-'))
                {
                    if (!dateRegExp2.IsMatch(strFormats[0]))
                    {
                        isValid = false;
                    }
                }
                else
                {
                    isValid = false;
                }

                if (strFormats[1].Contains(':'))
                {
                    // The length picks the time pattern: 8 characters for hh:mm:ss, 5 for hh:mm;
                    // any other length fails.
                    if (strFormats[1].Length == 8)
                    {
                        if (!timeRegExp1.IsMatch(strFormats[1]))
                        {
                            isValid = false;
                        }
                    }
                    else if (strFormats[1].Length == 5)
                    {
                        if (!timeRegExp2.IsMatch(strFormats[1]))
                        {
                            isValid = false;
                        }
                    }
                    else
                    {
                        isValid = false;
                    }
                }
                else
                {
                    // A time part without ':' must be exactly "hh".
                    if (strFormats[1].Length == 2)
                    {
                        if (!timeRegExp3.IsMatch(strFormats[1]))
                        {
                            isValid = false;
                        }
                    }
                    else
                    {
                        isValid = false;
                    }
                }
            }
            else
            {
                // A single piece may be a date alone or a time alone, told apart by its separator.
                if (strFormats[0].Contains('/'))
                {
                    if (!dateRegExp1.IsMatch(strFormats[0]))
                    {
                        isValid = false;
                    }
                }
                else if (strFormats[0].Contains('-'))
                {
                    if (!dateRegExp2.IsMatch(strFormats[0]))
                    {
                        isValid = false;
                    }
                }
                else if (strFormats[0].Contains(':'))
                {
                    if (strFormats[0].Length == 8)
                    {
                        if (!timeRegExp1.IsMatch(strFormats[0]))
                        {
                            isValid = false;
                        }
                    }
                    else if (strFormats[0].Length == 5)
                    {
                        if (!timeRegExp2.IsMatch(strFormats[0]))
                        {
                            isValid = false;
                        }
                    }
                    else
                    {
                        isValid = false;
                    }
                }
                else
                {
                    if (strFormats[0].Length == 2)
                    {
                        if (!timeRegExp3.IsMatch(strFormats[0]))
                        {
                            isValid = false;
                        }
                    }
                    else
                    {
                        isValid = false;
                    }
                }
            }

            return isValid;
        }
    }
}
