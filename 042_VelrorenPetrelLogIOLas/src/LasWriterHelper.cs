/*
 * Writes the column header and data rows of a LAS channel section and supplies the lookup,
 * validation and copy helpers used around that write. WriteData reads the wrap flag, absent value
 * and, for version 3.0 files, the delimiter into shared static fields. It then sets each channel's
 * bulk type, width and format string while writing the "#" header line, and reads the frames page
 * by page into WriteBulk, which uses those same per-channel settings to lay out the rows.
 * ResetWriteConfig must run before WriteData, because MaxLineLength is set only there, and so is
 * the delimiter for files that are not version 3.0. The other members choose the required channel
 * section by file version, check index boundaries against the well section, count sections, copy
 * channel definitions, and check names, keywords and association cycles.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.XPath;
using Velroren.Petrel.Log.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Every field is static, so the settings of one write stay in place for the next call until
    /// ResetWriteConfig or WriteData overwrites them.
    /// </summary>
    internal static class LasWriterHelper
    {
        /// <summary>
        /// Cached navigator over the reserved keyword document; it is built on the first call to
        /// GetReservedKeywordNavigator and reused afterwards.
        /// </summary>
        private static XPathNavigator Navigator;

        #region internal members

        /// <summary>
        /// Text written after every header entry and every value except the last one on a row;
        /// SetChannelWidthAndFormat also adds its length to each channel's width.
        /// </summary>
        private static string Delimiter;
        /// <summary>
        /// When true, header and data lines are broken once the running width would pass
        /// MaxLineLength.
        /// </summary>
        private static bool Wrap;
        /// <summary>
        /// Text written for a cell that has no value on a row; a value whose text equals it is not
        /// passed through the bulk format.
        /// </summary>
        private static string AbsentValue;
        /// <summary>
        /// Line-length limit used for wrapping; the value 80 also forces a break before the second
        /// column.
        /// </summary>
        private static int MaxLineLength;
        /// <summary>
        /// copy associationd
        /// </summary>
        /// <param name="sourceChannel">source channel</param>
        /// <param name="targetChannel">target channel</param>
        public static void CopyAssociations(Channel sourceChannel, Channel targetChannel)
        {
            // Associations are copied only from DataChannel30 sources; for any other channel type
            // the target is left unchanged.
            if (sourceChannel is DataChannel30)
            {
                // Channel associations are added first and parameter associations second, each
                // passed to AddAssociations as a list.
                targetChannel.AddAssociations(sourceChannel.GetChannelAssociationsBase().ToList());
                targetChannel.AddAssociations(sourceChannel.GetParameterAssociationsBase().ToList());
            }
        }

        /// <summary>
        /// Copy the secondary index channels
        /// </summary>
        /// <param name="sourceChannel"></param>
        /// <param name="targetChannel"></param>
        public static void CopySecondaryIndexChannels(DataChannel sourceChannel, DataChannel targetChannel)
        {
            // A null or empty collection leaves the target untouched, including its Count.
            if (sourceChannel.SecondaryIndexChannels != null && sourceChannel.SecondaryIndexChannels.Count > 0)
            {
                foreach (SecondaryIndexChannel channel in sourceChannel.SecondaryIndexChannels)
                {
                    targetChannel.AddSecondaryIndexChannel(channel);
                }
                // Count is what WriteData uses to decide whether a channel gets one header column
                // or one column per sub-channel, so it must follow the secondary index channels
                // that were just added.
                targetChannel.Count = DataChannel.GetSecondaryIndexLength(sourceChannel.SecondaryIndexChannels);
            }
        }

        /// <summary>
        /// Gets the name with the rquired LasDataSet defintion section name suffixed
        /// </summary>
        /// <param name="lasDataSet">lasDataSet</param>
        /// <returns>returns the name with required defintion section name suffixed</returns>
        internal static string GetLasDataDefinitionName(LasDataSet lasDataSet)
        {
            // An indexed dataset gets its current index appended, so a dataset named "log" with
            // CurrentIndex 1 yields "Log_Definition[1]"; an unindexed one yields "Log_Definition".
            if (lasDataSet.IndexerCount > 0)
            {
                return ConvertFirtsLetterToUpperCase(lasDataSet.Name) + "_Definition[" + lasDataSet.CurrentIndex + "]";
            }
            else
            {
                return ConvertFirtsLetterToUpperCase(lasDataSet.Name) + "_Definition";
            }
        }

        /// <summary>
        /// Writes the LAS data
        /// </summary>
        /// <param name="writer">text writer</param>
        /// <param name="dataFile">Las file</param>
        /// <param name="channelSection">channel section</param>
        internal static void WriteData(TextWriter writer, LasFile dataFile, ChannelSection channelSection)
        {
            // Wrap and AbsentValue are taken from the file on every call, so leftovers from an
            // earlier write do not carry over.
            Wrap = (bool)dataFile.VersionSection.Wrap.Value;
            AbsentValue = dataFile.WellSection.NullReference.Value.ToString();

            // Only version 3.0 files declare a delimiter; other versions keep whatever
            // ResetWriteConfig or an earlier call put in Delimiter.
            if (dataFile.VersionSection.Version.Value.ToString().Equals(SR.Version3point0))
            {
                Delimiter = GetDelimiter(dataFile.VersionSection.Delimiter.Value.ToString());
            }

            // The index channel, when present, comes first, so channels[0] below is the index and
            // supplies the frame count.
            IList<Channel> channels = GetWritableChannels(channelSection);

            // A section with no channels writes nothing at all, not even the "#" header marker.
            if (channels == null || channels.Count <= 0)
            {
                return;
            }

            // The header line starts with "#", which is why lineWidth starts at 1 and each wrapped
            // header line starts with "#" again.
            writer.Write("#");

            // count is the 1-based position of the channel in the list and is compared with
            // channels.Count to find the last column, which gets no trailing delimiter.
            int lineWidth = 1;
            int count = 0;
            StringBuilder wrapLine = new StringBuilder();
            foreach (Channel channel in channels)
            {
                count++;
                SetChannelWidthAndFormat(channel);
                if (channel.Count == 0)
                {
                    // With wrapping on and a limit of 80, the header always breaks before the
                    // second channel, so the index sits alone on the first line; otherwise it
                    // breaks only when the next padded column would pass the limit.
                    if ((count == 2 && Wrap == true && MaxLineLength == 80) || (Wrap == true && (lineWidth + channel.BulkWidth) > MaxLineLength))
                    {
                        lineWidth = 1;
                        writer.WriteLine(wrapLine.ToString());
                        wrapLine.Remove(0, wrapLine.Length);
                        writer.Write("#");
                    }

                    // A channel with Count 0 is one column headed by its upper-cased code, such as
                    // "DEPT".
                    string line = channel.Code.ToUpper(CultureInfo.InvariantCulture);

                    // The delimiter follows every entry except the final column of the whole
                    // header.
                    if (count != channels.Count)
                    {
                        line += Delimiter;
                    }

                    wrapLine.Append(line);

                    // Entries shorter than the channel's width are padded with spaces, so header
                    // columns line up with the data. For example, with width 11, "DEPT " gets 6
                    // spaces and lineWidth grows by 11. Longer entries are written in full and
                    // count at their actual length.
                    if (channel.BulkWidth > line.Length)
                    {
                        wrapLine.Append(' ', channel.BulkWidth - line.Length);
                        lineWidth += channel.BulkWidth;
                    }
                    else
                    {
                        lineWidth += line.Length;
                    }

                    continue;
                }

                // A channel with Count n contributes n columns headed CODE[1] to CODE[n], so
                // channel "gr" with Count 3 gives GR[1], GR[2], GR[3].
                for (int subCount = 1; subCount <= channel.Count; subCount++)
                {
                    // Same break rule as for single columns, but the forced break before the
                    // second channel applies only at its first sub-column.
                    if ((count == 2 && Wrap == true && subCount == 1 && MaxLineLength == 80) || (Wrap == true && (lineWidth + channel.BulkWidth) > MaxLineLength))
                    {
                        lineWidth = 1;
                        writer.WriteLine(wrapLine.ToString());
                        wrapLine.Remove(0, wrapLine.Length);
                        writer.Write("#");
                    }

                    // The subscript is 1-based and follows the upper-cased channel code.
                    string line = channel.Code.ToUpper(CultureInfo.InvariantCulture) + "[" + subCount + "]".ToUpper(CultureInfo.InvariantCulture);

                    // Only the last sub-column of the last channel goes without a delimiter.
                    if (count != channels.Count || subCount != channel.Count)
                    {
                        line += Delimiter;
                    }

                    wrapLine.Append(line);

                    if (channel.BulkWidth > line.Length)
                    {
                        wrapLine.Append(' ', channel.BulkWidth - line.Length);
                        lineWidth += channel.BulkWidth;
                    }
                    else
                    {
                        lineWidth += line.Length;
                    }
                }
            }

            // Writes the last, possibly partial, header line.
            writer.WriteLine(wrapLine.ToString());

            // The required index channel comes from the section chosen by file version, which can
            // be a different section from the one being written.
            IndexChannel requiredIndexChannel = GetRequiredIndexChannel(dataFile);
            // When this section owns the required index and that index is missing or has no
            // frames, only the header is written.
            if (object.Equals(channelSection.GetIndexChannel(), requiredIndexChannel))
            {
                if (requiredIndexChannel == null || requiredIndexChannel.FrameCount <= 0)
                {
                    return;
                }
            }

            // Writer options are fetched from the file's service provider;
            // ValidateAgainstLasCertify decides whether index boundaries are checked before the
            // data is written.
            LasWriterConfiguration config = dataFile.ServiceProvider.GetService(typeof(LasWriterConfiguration)) as LasWriterConfiguration;
            // The boundary check runs only when this section's first channel is the required
            // index; if it fails, the reasons are already in dataFile.Errors and no data rows are
            // written.
            if (requiredIndexChannel.Equals(channels[0] as IndexChannel) && config.ValidateAgainstLasCertify && !ValidateIndexBoundaries(dataFile, channels[0] as IndexChannel))
            {
                return;
            }

            // The first channel's frame count sets how many rows are written; shorter channels are
            // filled with AbsentValue by WriteBulk.
            long totalFrameCount = channels[0].FrameCount;
            int pageSize = channelSection.FrameCountInPage;

            // Frames are read and written one page at a time, pageSize frames per page, and the
            // last page may be shorter.
            for (long offset = 0; offset < totalFrameCount; offset += pageSize)
            {
                IList<Array> channelDatas = new List<Array>(channels.Count);
                foreach (Channel channel in channels)
                {
                    // Each channel returns an array for the page: one dimension for a single
                    // column, two dimensions (frame, sub-channel) for a channel with sub-columns.
                    channelDatas.Add(channel.GetRange(offset, pageSize));
                }
                // For a regular time index, this swaps the page's numeric index values for
                // DateTime values before they are formatted.
                CorrectIndexData(channels[0] as IndexChannel, ref channelDatas);
                // One WriteBulk call writes every row of the current page.
                WriteBulk(writer, ref channels, ref channelDatas);
            }
        }

        private static void WriteBulk(TextWriter writer, ref IList<Channel> channels, ref IList<Array> channelDatas)
        {
            // The first array's length, which is the index page length when an index exists, sets
            // the number of rows written for this page.
            int totalChannalCount = channelDatas[0].Length;
            int lineWidth = 0;
            // Each pass builds and writes one frame, which can span several lines when wrapping is
            // on.
            for (int count = 0; count < totalChannalCount; count++)
            {
                StringBuilder builder = new StringBuilder();
                for (int channelCount = 0; channelCount < channelDatas.Count; channelCount++)
                {
                    // The rank of each page array decides whether the channel fills one column or
                    // one column per sub-channel.
                    if (channelDatas[channelCount].Rank == 1)
                    {
                        // 1-D array
                        object value;
                        // A channel whose page is shorter than the row number gets AbsentValue
                        // instead of a value.
                        if (channelDatas[channelCount].Length > count)
                        {
                            value = channelDatas[channelCount].GetValue(count);
                            // A value is formatted only when the channel has a Format, a non-empty
                            // BulkFormat from SetChannelWidthAndFormat, and text other than
                            // AbsentValue; otherwise its plain ToString text is written.
                            if (channels[channelCount].Format != null && !string.IsNullOrEmpty(channels[channelCount].BulkFormat) && !string.Equals(value.ToString(), AbsentValue))
                            {
                                value = string.Format(channels[channelCount].BulkFormat, value);
                            }
                        }
                        else
                        {
                            // Filled in when a column runs out before the index does.
                            value = AbsentValue;
                        }

                        // Mirrors the header rule: with wrapping at 80, the row breaks before
                        // column 1, so the index value has its own line. After that, a break
                        // happens only when the next padded column would pass MaxLineLength.
                        // lineWidth starts at 0 here because data lines have no "#".
                        if ((channelCount == 1 && Wrap == true && MaxLineLength == 80) || (Wrap == true && (lineWidth + channels[channelCount].BulkWidth) > MaxLineLength))
                        {
                            lineWidth = 0;
                            writer.WriteLine(builder.ToString());
                            builder.Remove(0, builder.Length);
                        }

                        string lineValue = value.ToString();

                        // Only the last channel's value has no trailing delimiter.
                        if (channelCount != channels.Count - 1)
                        {
                            lineValue += Delimiter;
                        }

                        builder.Append(lineValue);

                        // pad space equal to bulk width - lineValue length.
                        if (channels[channelCount].BulkWidth > lineValue.Length)
                        {
                            builder.Append(' ', channels[channelCount].BulkWidth - lineValue.Length);
                            lineWidth += channels[channelCount].BulkWidth;
                        }
                        else
                        {
                            lineWidth += lineValue.Length;
                        }
                    }
                    else if (channelDatas[channelCount].Rank == 2)
                    {
                        // two dimensional array
                        int indexCount = channelDatas[channelCount].GetLength(0);
                        // Each sub-channel of a two-dimensional page becomes its own column, read
                        // at [row, sub-channel].
                        for (int subChannelCount = channelDatas[channelCount].GetLength(1), subCount = 0; subCount < subChannelCount; subCount++)
                        {
                            object value;
                            // Rows past the array's first dimension are written as AbsentValue.
                            if (count < indexCount)
                            {
                                value = channelDatas[channelCount].GetValue(count, subCount);
                                // Formatting applies under the same Format and BulkFormat
                                // conditions as for single columns.
                                if (channels[channelCount].Format != null && !string.IsNullOrEmpty(channels[channelCount].BulkFormat) && !(object.Equals(value, AbsentValue)))
                                {
                                    value = string.Format(channels[channelCount].BulkFormat, value);
                                }
                            }
                            else
                            {
                                value = AbsentValue;
                            }

                            // The forced break at 80 applies before the first sub-column of column
                            // 1 only; later breaks depend on the running width.
                            if ((channelCount == 1 && subCount == 0 && Wrap == true && MaxLineLength == 80) || (Wrap == true && (lineWidth + channels[channelCount].BulkWidth) > MaxLineLength))
                            {
                                lineWidth = 0;
                                writer.WriteLine(builder.ToString());
                                builder.Remove(0, builder.Length);
                            }

                            string lineValue = value.ToString();

                            // The delimiter is left off only after the final sub-column of the
                            // final channel.
                            if (channelCount != channels.Count - 1 || subCount != subChannelCount - 1)
                            {
                                lineValue += Delimiter;
                            }

                            builder.Append(lineValue);

                            // pad space equal to bulk width - lineValue length.
                            if (channels[channelCount].BulkWidth > lineValue.Length)
                            {
                                builder.Append(' ', Math.Abs(channels[channelCount].BulkWidth - lineValue.Length));
                                lineWidth += channels[channelCount].BulkWidth;
                            }
                            else
                            {
                                lineWidth += lineValue.Length;
                            }
                        }
                    }
                }
                // The running width is reset for each frame, since every frame starts on a new
                // line.
                lineWidth = 0;
                writer.WriteLine(builder.ToString());
            }
        }

        /// <summary>
        /// Corrects the regular data
        /// </summary>
        /// <param name="indexChannel">index channel</param>
        /// <param name="channelDatas">channel datas</param>
        private static void CorrectIndexData(IndexChannel indexChannel, ref IList<Array> channelDatas)
        {
            // Regular time indexes hold numeric OLE Automation dates, and only those are
            // converted. Other indexes and a null index leave the page as it is.
            if (indexChannel != null && indexChannel.IsRegular && indexChannel.IsTimeIndex)
            {
                Array indexData = channelDatas[0];
                // The new array is typed DateTime so the "{0:dd/MM/yyyy HH:mm:ss}" bulk format set
                // for this index applies to its elements.
                Array target = Array.CreateInstance(typeof(DateTime), indexData.Length);
                for (int count = 0; count < indexData.Length; count++)
                {
                    // Each element is unboxed as double, so the index page must contain doubles.
                    target.SetValue(DateTime.FromOADate((double)indexData.GetValue(count)), count);
                }

                // The converted array replaces slot 0, keeping the index first as WriteBulk
                // expects.
                channelDatas.RemoveAt(0);
                channelDatas.Insert(0, target);
            }
        }

        /// <summary>
        /// Resets the write configures.
        /// </summary>
        internal static void ResetWriteConfig()
        {
            // These defaults are shared by every later write: 80-character lines, empty absent
            // value, no wrapping and a single-space delimiter.
            MaxLineLength = 80;
            LasWriterHelper.AbsentValue = string.Empty;
            LasWriterHelper.Wrap = false;
            LasWriterHelper.Delimiter = " ";
        }

        /// <summary>
        /// Set the bulk width for the channel.
        /// </summary>
        /// <param name="channel">channel instance.</param>
        private static void SetChannelWidthAndFormat(Channel channel)
        {
            // The cast is null for data channels, so the date rules below apply only to index
            // channels.
            IndexChannel indexChannel = channel as IndexChannel;
            if (indexChannel != null && indexChannel.IsRegular && indexChannel.IsTimeIndex)
            {
                channel.BulkType = typeof(DateTime);
            }
            else
            {
                channel.BulkType = channel.DataType;
            }

            // The channel's width is the delimiter length plus either a default of 10, the length
            // of the Format string, or the sum of the integral and fractional digit counts. The
            // bulk format string is chosen alongside it.
            if (channel.Format != null)
            {
                // A date index with a Format but no format string gets the day/month/year pattern;
                // its BulkWidth keeps whatever value it already had.
                if (indexChannel != null && channel.BulkType.Equals(typeof(DateTime)) && channel.Format.Format == null)
                {
                    channel.Format = new LasDataFormat("dd/MM/yyyy HH:mm:ss");
                    channel.BulkFormat = "{0:dd/MM/yyyy HH:mm:ss}";
                }
                else if (channel.Format.Format == null && channel.Format.IntegralDigits == 0 && channel.Format.FractionalDigits == 0)
                {
                    // With no format string and zero digit counts, values are written unformatted
                    // in a width of the delimiter plus 10, which is 11 for a single space.
                    channel.BulkWidth = LasWriterHelper.Delimiter.Length + 10;
                    channel.BulkFormat = string.Empty;
                }
                else if (channel.Format.Format != null)
                {
                    // The width is the length of the Format string plus the delimiter, and
                    // SectionHelper builds the format from the bulk type's full name.
                    channel.BulkWidth = LasWriterHelper.Delimiter.Length + channel.Format.Format.Length;
                    channel.BulkFormat = SectionHelper.GetFormat(channel.BulkType.FullName, channel.Format);
                }
                else
                {
                    // With digit counts only, the width is their sum plus the delimiter; for
                    // example 5 integral and 3 fractional digits with a comma delimiter give 9.
                    channel.BulkWidth = channel.Format.FractionalDigits + channel.Format.IntegralDigits + LasWriterHelper.Delimiter.Length;
                    channel.BulkFormat = SectionHelper.GetFormat(channel.BulkType.FullName, channel.Format);
                }
            }
            else
            {
                // With no Format, every channel gets width delimiter plus 10. A 19-character date
                // value exceeds that, so it is written unpadded and counted at its real length.
                channel.BulkWidth = LasWriterHelper.Delimiter.Length + 10;

                // A date-typed index channel without a Format gets a Format created for it here,
                // so the next call takes the Format branch instead.
                if (indexChannel != null && channel.BulkType.Equals(typeof(DateTime)))
                {
                    channel.Format = new LasDataFormat("dd/MM/yyyy HH:mm:ss");
                    channel.BulkFormat = "{0:dd/MM/yyyy HH:mm:ss}";
                }
                else
                {
                    channel.BulkFormat = string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets the delimiter from string representation.
        /// </summary>
        /// <param name="delimiter">string representation.</param>
        /// <returns>string value of the delimiter </returns>
        internal static string GetDelimiter(string delimiter)
        {
            string value = " ";
            // The name is matched case-insensitively; unknown names fall back to a single space,
            // and "TAB" gives four spaces.
            switch (delimiter.ToUpper(CultureInfo.InvariantCulture))
            {
                case "SPACE":
                    value = " ";
                    break;

                case "TAB":
                    value = "    ";
                    break;

                case "COMMA":
                    value = ",";
                    break;
            }
            return value;
        }

        /// <summary>
        /// Gets the required index channel from LAS file.
        /// </summary>
        /// <param name="dataFile">LAS file to be saved.</param>
        /// <returns>required index channel</returns>
        internal static IndexChannel GetRequiredIndexChannel(LasFile dataFile)
        {
            // Returns null when no channel section applies to the file version or the section has
            // no IndexChannel.
            ChannelSection requiredSection = GetRequiredChannelSection(dataFile) as ChannelSection;
            if (requiredSection != null)
            {
                return requiredSection.GetIndexChannel() as IndexChannel;
            }

            return null;
        }

        /// <summary>
        /// Gets the channel section
        /// </summary>
        /// <param name="dataFile">dataFile</param>
        /// <returns>returns the requiredchannel section</returns>
        internal static Section GetRequiredChannelSection(LasFile dataFile)
        {
            // Version 2.0 files have a single channel section.
            if (dataFile.VersionSection.Version.Value.ToString().Equals(SR.Version2point0))
            {
                return dataFile.ChannelSection;
            }
            else if (dataFile.Version.Equals(SR.Version3point0))
            {
                LasDataSet logLasDataSet = null;
                // In version 3.0 a dataset named as the log dataset takes precedence over the
                // file's own channel section.
                if (IsLogDataSetExist((dataFile as LasFile30).LasDataSets, out logLasDataSet))
                {
                    // For an indexed log dataset, the channel section of the entry at index 1 is
                    // used.
                    if (logLasDataSet.IndexerCount > 0)
                    {
                        return logLasDataSet[1].ChannelSection;
                    }
                    else
                    {
                        return logLasDataSet.ChannelSection;
                    }
                }

                // Version 3.0 files without a log dataset fall back to the file's channel section.
                return dataFile.ChannelSection;
            }

            // Any other version has no required channel section.
            return null;
        }

        /// <summary>
        /// Gets the las section count
        /// </summary>
        /// <param name="lasFile">lasFile</param>
        /// <returns>returns section count</returns>
        internal static int GetSectionCount(LasFile lasFile)
        {
            int count = 0;
            // Version 2.0 files always count 6 sections.
            if (lasFile.Version.Equals(SR.Version2point0))
            {
                return 6;
            }
            else if (lasFile.Version.Equals(SR.Version3point0))
            {
                LasFile30 file = lasFile as LasFile30;

                // In version 3.0 the base is 2 sections when a log dataset exists and 5 otherwise,
                // as the inline notes list.
                if (IsLogDataSetExist(file.LasDataSets))
                {
                    count = 2;  // VERSION, WELL
                }
                else
                {
                    count = 5;  // VERSION, WELL, PARAMETER, SingleIndexedSection, LAS_Log
                }

                //// Calculate Sections count considering multiple Indexers
                foreach (LasDataSet set in file.LasDataSets)
                {
                    // Each dataset adds its indexer count, or 1 if unindexed. For example, with a
                    // log dataset holding 3 indexers plus one unindexed dataset, the total is 2 +
                    // 3 + 1 = 6.
                    if (set.IndexerCount > 0)
                    {
                        count += set.IndexerCount;
                    }
                    else
                    {
                        count++;
                    }
                }

                return count;
            }

            return count;
        }

        /// <summary>
        /// Gets all the writable channels
        /// </summary>
        /// <param name="section">channel section</param>
        /// <returns>returns the writable channels</returns>
        private static IList<Channel> GetWritableChannels(ChannelSection section)
        {
            IList<Channel> channels = new List<Channel>();
            // The index channel goes first so callers can treat position 0 as the index.
            if (section.GetIndexChannel() != null)
            {
                channels.Add(section.GetIndexChannel() as Channel);
            }

            // Data channels follow in the section's own order, which is the column order of the
            // output.
            foreach (Channel channel in section.GetDataChannels())
            {
                channels.Add(channel);
            }

            return channels;
        }

        /// <summary>
        /// Validates the index channel boundaries
        /// </summary>
        /// <param name="las">LAS file</param>
        /// <param name="indexChannel">index channel</param>
        /// <returns>returns the validation result</returns>
        private static bool ValidateIndexBoundaries(LasFile las, IndexChannel indexChannel)
        {
            bool isValid = true;

            // A missing index frame records an error and ends the check at once, since there is no
            // first or last value to compare.
            if (indexChannel.FrameCount <= 0)
            {
                las.Errors.Add(new ArgumentException(SR.IndexChannelDataNullException));
                return false;
            }

            string frameValueType = indexChannel.DataType.ToString();
            // A regular time index holds numeric OLE dates, so it is checked under its own case,
            // not by its declared type name.
            if (indexChannel.IsRegular && indexChannel.IsTimeIndex)
            {
                frameValueType = "OLEDATE";
            }

            switch (frameValueType)
            {
                case "System.Double":
                    {
                        // Each value goes through invariant-culture text and back to double, so
                        // index and well values compare as doubles whatever their boxed types.
                        double firstIndex = double.Parse(Convert.ToString(indexChannel.GetValue(0), CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                        double lastIndex = double.Parse(Convert.ToString(indexChannel.GetValue(indexChannel.FrameCount - 1), CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                        double start = double.Parse(Convert.ToString(las.WellSection.Start.Value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                        double stop = double.Parse(Convert.ToString(las.WellSection.Stop.Value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                        double step = double.Parse(Convert.ToString(las.WellSection.Step.Value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);

                        // Decimal places of the declared step; for example, step 0.25 gives 2.
                        int stepDecimalCount = GetDecimalCount(las.WellSection.Step.Value);

                        int secondIndexDecimalCount = 0;
                        double secondValue = 0;
                        // The spacing between the first two index values shows the index's actual
                        // step and precision, and it is read only when there are at least two
                        // frames.
                        if (indexChannel.FrameCount > 1)
                        {
                            secondValue = double.Parse(Convert.ToString(indexChannel.GetValue(1), CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                            secondIndexDecimalCount = GetDecimalCount(Math.Abs(secondValue - firstIndex));
                        }

                        // object.Equals on the two boxed doubles compares their values, so the
                        // first index must equal START exactly and the last must equal STOP.
                        if (!object.Equals(firstIndex, start))
                        {
                            las.Errors.Add(new InvalidDataException(SR.FirstIndexException));
                            isValid = false;
                        }

                        if (!object.Equals(lastIndex, stop))
                        {
                            las.Errors.Add(new InvalidDataException(SR.LastIndexException));
                            isValid = false;
                        }

                        // For a regular index, the step may not have more decimals than the actual
                        // spacing. For example, step 0.25 (2 decimals) against spacing 0.5 (1
                        // decimal) is rejected.
                        if (indexChannel.IsRegular && indexChannel.FrameCount > 1 && stepDecimalCount > secondIndexDecimalCount)
                        {
                            las.Errors.Add(new InvalidDataException(SR.StepPrecisionException));
                            isValid = false;
                        }

                        // The actual spacing, rounded to the step's decimals, must equal the step.
                        // With index 100.0, 100.5 and step 0.5, the spacing rounds to 0.5 and
                        // passes.
                        if (indexChannel.IsRegular && indexChannel.FrameCount > 1 && !object.Equals(Math.Round(secondValue - firstIndex, stepDecimalCount), step))
                        {
                            las.Errors.Add(new InvalidDataException(SR.StepException));
                            isValid = false;
                        }

                        // Irregular indexes require the well step to be 0.
                        if (!indexChannel.IsRegular && !step.Equals(0))
                        {
                            las.Errors.Add(new InvalidDataException(SR.InvalidIrregularIndexWellStep));
                            isValid = false;
                        }

                        break;

                    }
                case "System.DateTime":
                    {
                        // DateTime values are compared after an invariant-culture text round trip,
                        // so start and stop must parse as dates.
                        DateTime firstIndex = DateTime.Parse(Convert.ToString(indexChannel.GetValue(0), CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                        DateTime lastIndex = DateTime.Parse(Convert.ToString(indexChannel.GetValue(indexChannel.FrameCount - 1), CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                        DateTime start = DateTime.Parse(Convert.ToString(las.WellSection.Start.Value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                        DateTime stop = DateTime.Parse(Convert.ToString(las.WellSection.Stop.Value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                        string step = las.WellSection.Step.Value.ToString();

                        if (!DateTime.Equals(firstIndex, start))
                        {
                            las.Errors.Add(new InvalidDataException(SR.FirstIndexException));
                            isValid = false;
                        }

                        // A single-frame time index skips the last-index check.
                        if (indexChannel.FrameCount > 1 && !DateTime.Equals(lastIndex, stop))
                        {
                            las.Errors.Add(new InvalidDataException(SR.LastIndexException));
                            isValid = false;
                        }

                        double dstep;
                        // For an irregular time index, the step must parse as a number equal to 0;
                        // a step that does not parse counts as an error.
                        if (!indexChannel.IsRegular && !(double.TryParse(step, out dstep) && dstep.Equals(0)))
                        {
                            las.Errors.Add(new InvalidDataException(SR.InvalidIrregularIndexWellStep));
                            isValid = false;
                        }
                    }
                    break;

                case "OLEDATE":
                    {
                        // OLE date doubles are converted to DateTime before comparing with START
                        // and STOP; the step is not checked in this case.
                        DateTime firstIndex = DateTime.FromOADate(double.Parse(Convert.ToString(indexChannel.GetValue(0), CultureInfo.InvariantCulture), CultureInfo.InvariantCulture));
                        DateTime lastIndex = DateTime.FromOADate(double.Parse(Convert.ToString(indexChannel.GetValue(indexChannel.FrameCount - 1), CultureInfo.InvariantCulture), CultureInfo.InvariantCulture));
                        DateTime start = DateTime.Parse(Convert.ToString(las.WellSection.Start.Value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                        DateTime stop = DateTime.Parse(Convert.ToString(las.WellSection.Stop.Value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);

                        if (!DateTime.Equals(firstIndex, start))
                        {
                            las.Errors.Add(new InvalidDataException(SR.FirstIndexException));
                            isValid = false;
                        }

                        if (!DateTime.Equals(lastIndex, stop))
                        {
                            las.Errors.Add(new InvalidDataException(SR.LastIndexException));
                            isValid = false;
                        }
                    }
                    break;

                // Index types other than double and DateTime are rejected outright.
                default:
                    las.Errors.Add(new ArgumentException(SR.InvalidIndexChannelType));
                    isValid = false;
                    break;
            }

            return isValid;
        }

        /// <summary>
        /// Gets the decimal count
        /// </summary>
        /// <param name="value">numeric value</param>
        /// <returns>returns the decimal count</returns>
        private static int GetDecimalCount(object value)
        {
            string stepString = Convert.ToString(value, CultureInfo.InvariantCulture);
            // Counts the characters after the decimal point in the invariant text; for example
            // "0.25" has length 4 and point at 1, giving 4 - 1 - 1 = 2.
            int count = stepString.Length - stepString.IndexOf(".") - 1;

            return count;
        }

        /// <summary>
        /// Validates the LAS object model
        /// </summary>
        /// <param name="dataFile">LAS file</param>
        internal static void ValidateObjectModel(LasFile dataFile)
        {
            // Problems are added to dataFile.Errors, not thrown, and nothing is checked when no
            // required section exists.
            ChannelSection section = GetRequiredChannelSection(dataFile) as ChannelSection;
            if (section != null)
            {
                string channelSectionName = string.Empty;
                // The "[1]" suffix matches GetRequiredChannelSection, which takes entry 1 of an
                // indexed log dataset.
                if (section.Parent is LasDataSet && (section.Parent as LasDataSet).IndexerCount > 0)
                {
                    channelSectionName = section.Name + "[1]";
                }
                else
                {
                    channelSectionName = section.Name;
                }

                // A required section must have an IndexChannel and at least one data channel; each
                // missing part records its own error.
                if (!(section.GetIndexChannel() is IndexChannel))
                {
                    dataFile.Errors.Add(new ArgumentException(channelSectionName + SR.IndexChannelNullException));
                }

                if (section.GetDataChannels().Count() <= 0)
                {
                    dataFile.Errors.Add(new ArgumentException(channelSectionName + SR.DataChannelNullException));
                }
            }
        }

        /// <summary>
        /// Determines if a log dataset exits in the data set collection passed as parameter
        /// </summary>
        /// <param name="lasDataSets">log data set collection</param>
        /// <returns>returns true if LogDataSet exist</returns>
        internal static bool IsLogDataSetExist(IEnumerable<LasDataSet> lasDataSets)
        {
            foreach (LasDataSet lasDataSet in lasDataSets)
            {
                // The dataset name is lower-cased and compared with SR.LogDataSet, and the first
                // match ends the search.
                if (lasDataSet.Name.ToLower(CultureInfo.InvariantCulture).Equals(SR.LogDataSet))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines if a log dataset exits in the data set collection passed as parameter
        /// </summary>
        /// <param name="lasDataSets">log data set collection</param>
        /// <returns>returns true if LogDataSet exist</returns>
        internal static bool IsLogDataSetExist(IEnumerable<LasDataSet> lasDataSets, out LasDataSet logLasDataSet)
        {
            // Same search as the overload above, but it also returns the first matching dataset,
            // or null when none matches.
            logLasDataSet = null;
            foreach (LasDataSet lasDataSet in lasDataSets)
            {
                if (lasDataSet.Name.ToLower(CultureInfo.InvariantCulture).Equals(SR.LogDataSet))
                {
                    logLasDataSet = lasDataSet;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Converts the first letter of string to uppercase.
        /// </summary>
        /// <param name="stringValue">string value</param>
        /// <returns>returns the string with first letter as uppercase.</returns>
        internal static string ConvertFirtsLetterToUpperCase(string stringValue)
        {
            // Only the first character is upper-cased, so "tops" becomes "Tops"; an empty string
            // stays empty.
            if (stringValue.Length > 0)
            {
                return (stringValue.Substring(0, 1).ToUpper(CultureInfo.InvariantCulture) + stringValue.Substring(1));
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Copy the channels without data
        /// </summary>
        /// <param name="sourceSection">source section</param>
        /// <param name="targetSection">target section</param>
        public static void CopyChannelDefinition(ChannelSection sourceSection, ChannelSection targetSection)
        {
            // The target is made editable so channels and the index can be added, then given the
            // source's editable flag at the end.
            targetSection.IsEditable = true;
            IEnumerator<IDataChannel> sourceEnumerator = sourceSection.GetDataChannels().GetEnumerator();

            while (sourceEnumerator.MoveNext())
            {
                // Data channels are cloned, so the target gets definitions with no data of its
                // own.
                IDataChannel targetChannel = (sourceEnumerator.Current as DataChannel).Clone() as IDataChannel;
                targetSection.AddDataChannel(targetChannel);
            }

            for (int count = 0; count < sourceSection.Comments.Count; count++)
            {
                // The same comment entries are added to the target, in source order.
                targetSection.Comments.Add(sourceSection.Comments[count]);
            }

            if (sourceSection.GetIndexChannel() is IndexChannel)
            {
                // The index channel is cloned only when the source has an IndexChannel.
                targetSection.SetIndexChannel((sourceSection.GetIndexChannel() as IndexChannel).Clone() as IIndexChannel);
            }

            // Restoring the flag last means a read-only source yields a read-only target.
            targetSection.IsEditable = sourceSection.IsEditable;
        }

        #endregion

        #region Validation methods

        /// <summary>
        /// Validates the channel name or Parameter name
        /// </summary>
        /// <param name="name">Channel/Parameter name</param>
        /// <returns></returns>
        public static bool IsValidName(string name)
        {
            // A name is rejected if it contains whitespace, '.', ':', ';', '|', '{', '}' or '~',
            // and also if it contains a square bracket. Brackets are kept out because header
            // subscripts such as GR[1] use them.
            Regex notAllowedRegex = new Regex("[\\s.:;\\t|{}~]");

            if (!notAllowedRegex.IsMatch(name))
            {
                if (!name.Contains("[") && !name.Contains("]"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Validates section title
        /// </summary>
        /// <param name="name">Section title</param>
        /// <returns></returns>
        public static bool IsValidSectionTitle(string name)
        {
            // A title may contain only ASCII letters and digits; an empty title has nothing to
            // match and passes.
            Regex notAllowedRegex = new Regex("[^0-9a-zA-Z]");

            return !notAllowedRegex.IsMatch(name);
        }

        /// <summary>
        /// Validates the units
        /// </summary>
        /// <param name="name">Unit</param>
        /// <returns></returns>
        public static bool IsValidUnit(string unit)
        {
            Regex notAllowedRegex = new Regex("[\\s|{}\t:;~]");
            // A null unit passes; otherwise whitespace, '|', '{', '}', ':', ';' and '~' are
            // rejected.
            return (unit == null) || !notAllowedRegex.IsMatch(unit);
        }

        /// <summary>
        /// Validates the description
        /// </summary>
        /// <param name="name">Description</param>
        /// <returns></returns>
        public static bool IsValidDescription(string description)
        {
            // Spaces are allowed in descriptions, but '|', '{', '}', tab, ':' and ';' are not;
            // null passes.
            Regex notAllowedRegex = new Regex("[\\|{}\t:;]");
            return (description == null) || !notAllowedRegex.IsMatch(description);
        }

        /// <summary>
        /// Validates the value
        /// </summary>
        /// <param name="name">Value</param>
        /// <returns></returns>
        public static bool IsValidValue(string value)
        {
            // Only '|', '{', '}' and ';' are rejected in a value.
            Regex notAllowedRegex = new Regex("[|{};]");
            return !notAllowedRegex.IsMatch(value);
        }

        /// <summary>
        /// Gets the navigator over the embedded reserved keyword document.
        /// </summary>
        /// <returns>the reserved keyword navigator</returns>
        public static XPathNavigator GetReservedKeywordNavigator()
        {
            // The keyword document is loaded once and the navigator is shared by every later
            // caller.
            if (Navigator == null)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                // The embedded resource named by SR.ReservedKeywordXml is read from this assembly.
                Stream stream = assembly.GetManifestResourceStream(SR.ReservedKeywordXml);
                XPathDocument xdoc = new XPathDocument(stream);
                Navigator = xdoc.CreateNavigator();
            }

            return Navigator;
        }

        /// <summary>
        /// Determines whether [is reserved key word] [the specified sectionName].
        /// </summary>
        /// <param name="sectionName">Name of the section.</param>
        /// <param name="keyword">The keyword.</param>
        /// <returns>
        /// 	<c>true</c> if [is reserved key word] [the specified sectionName]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsReservedKeyWord(XPathNavigator navigator, string sectionName, string keyword)
        {
            // Section lists in the keyword document that are searched; the list matching
            // sectionName is skipped.
            string[] sectionNames = new string[]
            {
               SR.SectionTitles,
               SR.VersionSection,
                SR.WellSection,
                SR.ParameterSection,
                SR.Core_Parameter,
                SR.Core_Definition,
                SR.Drilling_Definition,
                SR.Inclinometery_Parameter,
                SR.Inclinometery_Definition,
                SR.Tops_Definition,
                SR.Test_Definition,
                SR.LasDataSets
            };

            string upperKeyword = keyword.ToUpper(CultureInfo.InvariantCulture);

            for (int count = 0; count < sectionNames.Length; count++)
            {
                // A keyword counts as reserved only when it belongs to a different section, so a
                // section's own keywords are accepted there.
                if (!sectionNames[count].Equals(sectionName))
                {
                    // The XPath is built from the section name, so each entry must match an
                    // element name under ReserveKeywords.
                    XPathNodeIterator iterator = navigator.Select("/ReserveKeywords/" + sectionNames[count] + "/KeyWord");

                    while (iterator.MoveNext())
                    {
                        // The input is upper-cased, then compared ordinally with the stored text,
                        // so the stored keywords must be upper-case to match.
                        if (string.Equals(iterator.Current.Value, upperKeyword))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether [is pre defined key word] [the specified navigator].
        /// </summary>
        /// <param name="navigator">The navigator.</param>
        /// <param name="keyword">The keyword.</param>
        /// <returns>
        /// 	<c>true</c> if [is pre defined key word] [the specified navigator]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPreDefinedKeyWord(XPathNavigator navigator, string keyword)
        {
            string upperKeyword = keyword.ToUpper(CultureInfo.InvariantCulture);
            // Predefined keywords are a single list that applies whatever the section.
            XPathNodeIterator iterator = navigator.Select("/ReserveKeywords/Predefined/KeyWord");

            while (iterator.MoveNext())
            {
                if (string.Equals(iterator.Current.Value, upperKeyword))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified version is valid.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <returns>
        /// 	<c>true</c> if the specified version is valid; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsValidVersion(string version)
        {
            // Only the exact texts of SR.Version2point0 and SR.Version3point0 are accepted.
            if (version.Equals(SR.Version2point0) || version.Equals(SR.Version3point0))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether the reffered channel section exist in the data set.
        /// </summary>
        /// <param name="lasFile">Las File</param>
        /// <param name="lasDataSet">LAS Data set.</param>
        /// <returns>
        /// 	<c>true</c> if [is reffered channel section exist] [the specified las file]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsRefferedChannelSectionExist(LasFile lasFile, LasDataSet lasDataSet)
        {
            // Indexed datasets are matched through their child datasets and unindexed ones
            // directly, so an indexed parent itself never matches.
            foreach (LasDataSet dataSet in (lasFile as LasFile30).LasDataSets)
            {
                // For an indexed dataset, its child datasets are the ones compared.
                if (dataSet.IndexerCount > 0)
                {
                    foreach (LasDataSet childDataSet in dataSet.LasDataSets)
                    {
                        if (childDataSet.Equals(lasDataSet))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    if (dataSet.Equals(lasDataSet))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether [has circular associations] [the specified associated parameter].
        /// </summary>
        /// <param name="associatedParameter">associated parameter.</param>
        /// <param name="parent">The parent.</param>
        /// <returns>
        /// 	<c>true</c> if [has circular associations] [the specified associated parameter]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool HasCircularAssociations(Parameter associatedParameter, Parameter parent)
        {
            // Only Parameter30 instances carry associations here; any other parameter returns
            // false.
            Parameter30 param = associatedParameter as Parameter30;
            if (param != null)
            {
                // The association lists are cast to concrete List types for Contains, so
                // GetParameterAssociations must return a List.
                if ((param.GetParameterAssociations() as List<Parameter>).Contains(parent))
                {
                    return true;
                }

                // Depth-first: each associated parameter and channel is searched for parent
                // through the matching overload, and the first hit returns true.
                foreach (Parameter association in param.GetParameterAssociations())
                {
                    if (HasCircularAssociations(association, parent))
                    {
                        return true;
                    }
                }

                // Each channel association is cast to Channel and searched with the channel
                // overload.
                foreach (IChannel association in param.GetChannelAssociations())
                {
                    if (HasCircularAssociations((Channel)association, parent))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether [has circular associations] [the specified associated parameter].
        /// </summary>
        /// <param name="associatedParameter">associated parameter.</param>
        /// <param name="parent">The parent.</param>
        /// <returns>
        /// 	<c>true</c> if [has circular associations] [the specified associated parameter]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool HasCircularAssociations(Parameter associatedParameter, Channel parent)
        {
            // Same search as above, with parent being a channel.
            Parameter30 param = associatedParameter as Parameter30;
            if (param != null)
            {
                // The direct check here uses channel associations, since parent is a channel.
                if ((param.GetChannelAssociations() as List<IChannel>).Contains(parent))
                {
                    return true;
                }

                foreach (Parameter association in param.GetParameterAssociations())
                {
                    if (HasCircularAssociations(association, parent))
                    {
                        return true;
                    }
                }

                foreach (IChannel association in param.GetChannelAssociations())
                {
                    if (HasCircularAssociations((Channel)association, parent))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether [has circular associations] [the specified associated channel].
        /// </summary>
        /// <param name="associatedChannel">associated channel.</param>
        /// <param name="parent">The parent.</param>
        /// <returns>
        /// 	<c>true</c> if [has circular associations] [the specified associated channel]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool HasCircularAssociations(Channel associatedChannel, Parameter parent)
        {
            // A channel's associations come from the Base accessors; the parameter list is cast to
            // List<Parameter> for the direct check.
            if ((associatedChannel.GetParameterAssociationsBase() as List<Parameter>).Contains(parent))
            {
                return true;
            }

            // Then each associated parameter and channel is searched recursively for parent.
            foreach (Parameter association in associatedChannel.GetParameterAssociationsBase())
            {
                if (HasCircularAssociations(association, parent))
                {
                    return true;
                }
            }

            foreach (IChannel association in associatedChannel.GetChannelAssociationsBase())
            {
                if (HasCircularAssociations((Channel)association, parent))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether [has circular associations] [the specified associated channel].
        /// </summary>
        /// <param name="associatedChannel">associated channel.</param>
        /// <param name="parent">The parent.</param>
        /// <returns>
        /// 	<c>true</c> if [has circular associations] [the specified associated channel]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool HasCircularAssociations(Channel associatedChannel, Channel parent)
        {
            // For a channel parent, the direct check looks in the channel associations.
            if ((associatedChannel.GetChannelAssociationsBase() as List<IChannel>).Contains(parent))
            {
                return true;
            }

            // Then each associated parameter and channel is searched recursively, as in the other
            // overloads.
            foreach (Parameter association in associatedChannel.GetParameterAssociationsBase())
            {
                if (HasCircularAssociations(association, parent))
                {
                    return true;
                }
            }

            foreach (IChannel association in associatedChannel.GetChannelAssociationsBase())
            {
                if (HasCircularAssociations((Channel)association, parent))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns false only for a non-null type outside short, int, long, double, float, string
        /// and DateTime; a null type falls through to true.
        /// </summary>
        internal static bool IsValidType(Type type)
        {
            if (type != null &&
                !type.Equals(typeof(short)) &&
                !type.Equals(typeof(int)) &&
                !type.Equals(typeof(long)) &&
                !type.Equals(typeof(double)) &&
                !type.Equals(typeof(float)) &&
                !type.Equals(typeof(string)) &&
                !type.Equals(typeof(DateTime)))
            {
                return false;
            }

            return true;
        }

        internal static bool IsValidValue(Type type, object value)
        {
            // All three integer types are checked by int.TryParse on the value's text, which uses
            // the current culture.
            if (type.Equals(typeof(short)) ||
                type.Equals(typeof(int)) ||
                type.Equals(typeof(long)))
            {

                int val;
                // The value's text must parse as an int.
                if (int.TryParse(value.ToString(), out val))
                {
                    return true;
                }

                return false;
            }
            else if (type.Equals(typeof(double)) ||
                type.Equals(typeof(float)))
            {
                double val;
                // Floating types accept any text that double.TryParse reads in the current
                // culture.
                if (double.TryParse(value.ToString(), out val))
                {
                    return true;
                }

                return false;
            }
            else if (type.Equals(typeof(DateTime)))
            {
                DateTime val;
                // DateTime values must parse with DateTime.TryParse in the current culture.
                if (DateTime.TryParse(value.ToString(), out val))
                {
                    return true;
                }

                return false;
            }
            else
            {
                // Any other type, string included, requires the value's runtime type to equal the
                // given type exactly.
                if (value.GetType().Equals(type))
                {
                    return true;
                }
            }

            return false;
        }


        #endregion
    }
}
