/*
 * Parses the channel section of a LAS text block into collections of index channels and data
 * channels, keeping comment lines and per-line errors. LoadSectionInfo treats the first line as
 * the section header and reads each later line as a vertical-bar-separated record.
 * UpdateChannelDataArray extends that record, and the line then goes one of three ways: a repeated
 * mnemonic is renamed, a bracketed array line becomes an element of the most recent data channel
 * through AddChannelElementToChannel, or the record is registered through the inherited
 * UpdateChannelSectionInfo. A local previousChannel carries the last channel or element added from
 * one line to the next, so each array line is checked against the line before it. Some malformed
 * lines abort the whole section with an exception, while others are recorded and skipped.
 */
using Velroren.Petrel.Log.Basics;
using Velroren.Petrel.Log.IO.Basics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Text;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Section provider for channel definitions; the constructor hands its token to the base class
    /// unchanged.
    /// </summary>
    internal class ChannelSectionProvider : SectionProvider
    {
        #region Public/private Constructors

        public ChannelSectionProvider(string token) : base(token) { }

        #endregion

        #region Public/Internal Methods

        /// <summary>
        /// Returns the section even when some lines failed. Lines that raise ArgumentException,
        /// FormatException or InvalidOperationException during registration are reported through
        /// errors, but an unparsable line or a bad array index throws InvalidDataException and ends
        /// the call.
        /// </summary>
        public override SectionInfo LoadSectionInfo(LasConfiguration configuration, string data, out ICollection<Exception> errors)
        {
            ICollection<Exception> exceptions = new Collection<Exception>();
            ChannelSectionInfo sectionInfo;

            // Splitting on both CR and LF with empty entries removed handles LF, CR and CRLF
            // endings alike; dataArray[0] is then read as the header, so data must hold at least
            // one non-empty line.
            string[] dataArray = data.Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            string sectionName = SectionProviderHelper.GetSectionName(dataArray[0]);

            NamedIndexCollection<IIndexChannel> indexChannels = new NamedIndexCollection<IIndexChannel>();
            NamedIndexCollection<IDataChannel> dataChannels = new NamedIndexCollection<IDataChannel>();
            Collection<string> comments = new Collection<string>();

            // Null until the first channel is registered. After that it holds the last data
            // channel, or that channel's last element when it has any, and bracketed lines are
            // compared with it.
            ChannelInfo previousChannel = null;

            for (int counter = 1; counter < dataArray.Length; counter++)
            {
                string trimmedData = dataArray[counter].Trim();
                // The test runs on the trimmed, upper-cased line, so indented comments are still
                // caught; comments are kept apart and attached after the loop in file order.
                if (trimmedData.ToUpper(CultureInfo.InvariantCulture).StartsWith(SR.HASH))
                {
                    comments.Add(trimmedData);
                    continue;
                }

                // GetChannelSectionInfo may also add to exceptions through the ref argument; an
                // empty result is fatal for the whole section rather than a collected error.
                string channelSectionInfo = SectionProviderHelper.GetChannelSectionInfo(trimmedData, ref exceptions);
                if (string.IsNullOrEmpty(channelSectionInfo))
                {
                    var ex = new InvalidDataException(SR.ChannelNotCreated);
                    ex.Data.Add(ex.Data.Count, trimmedData);
                    throw ex;
                }

                // Field 0 is used as the channel code and field 1 as its display code; only the
                // first character of SR.VerticalBar serves as the separator.
                string[] channelDataArray = channelSectionInfo.Split(SR.VerticalBar.ToCharArray()[0]);

                // This extended copy, with two slots appended, is what gets renamed and registered
                // below, while channelDataArray stays unchanged for the comparisons.
                string[] channelMetaDataArray = UpdateChannelDataArray(channelDataArray, dataArray);

                // A code already present in either collection is a repeat; the branch below
                // decides whether to rename it or to treat it as the next element of an array
                // channel.
                if (dataChannels.Contains(channelDataArray[0]) || indexChannels.Contains(channelDataArray[0]))
                {
                    // Display code without brackets: the line is renamed only when its display
                    // code matches the stored channel's display code, ignoring case. A repeated
                    // code with a different display code goes on to registration with its code
                    // unchanged.
                    if (channelDataArray[1].IndexOf(SR.OpenBracket) == -1 && channelDataArray[1].IndexOf(SR.ClosedBracket) == -1)
                    {
                        if (dataChannels.Contains(channelDataArray[0]))
                        {
                            int equals = string.Compare(((ChannelInfo)dataChannels[channelDataArray[0]]).DisplayCode, channelDataArray[1],
                                                        true, CultureInfo.InvariantCulture);
                            if (equals.Equals(0))
                            {
                                string code = SectionProviderHelper.GetUniqueChannelName(channelDataArray[0], channelDataArray[1],
                                                                                         dataChannels);
                                channelMetaDataArray[0] = code;
                            }
                        }
                        else
                        {
                            int equals = string.Compare(((ChannelInfo)indexChannels[channelDataArray[0]]).DisplayCode, channelDataArray[1],
                                                        true, CultureInfo.InvariantCulture);
                            if (equals.Equals(0))
                            {
                                string code = SectionProviderHelper.GetUniqueChannelName(channelDataArray[0], channelDataArray[1],
                                                                                       indexChannels);
                                channelMetaDataArray[0] = code;
                            }
                        }
                    }
                    else
                    {
                        // int.MinValue marks that no index has been read yet;
                        // AreChannelIndicesSequential fills both indices from the previous display
                        // code and the new one.
                        int channelUpperIndex = int.MinValue;
                        int channelLowerIndex = int.MinValue;
                        // Array lines are judged against the channel or element registered just
                        // before them; when the helper reports them as not sequential, the whole
                        // section is abandoned.
                        if (!SectionProviderHelper.AreChannelIndicesSequential(previousChannel.DisplayCode, channelDataArray[1], out channelLowerIndex, out channelUpperIndex))
                        {
                            var ex = new InvalidDataException(string.Format(SR.ArrayChannelNotSequential, channelDataArray[1]));
                            ex.Data.Add(ex.Data.Count, trimmedData);
                            throw ex;
                        }

                        int equals = string.Compare(previousChannel.DisplayCode, channelDataArray[1], true, CultureInfo.InvariantCulture);

                        // Because && binds tighter than ||, this renames the line in three cases:
                        // the display code equals the previous one; or the upper index is 0 or 1
                        // and either the lower index is not below it or the previous display code
                        // does not start with this code plus SR.OpenBracket; or the display code
                        // is already used in dataChannels and the previous line was not part of
                        // this array.
                        if (equals.Equals(0)
                            || (channelUpperIndex == 0 || channelUpperIndex == 1) &&
                               ((channelLowerIndex) >= (channelUpperIndex) ||
                                !(previousChannel.DisplayCode.ToUpper(CultureInfo.InvariantCulture).StartsWith(channelDataArray[0]
                                        .ToUpper(CultureInfo.InvariantCulture) + SR.OpenBracket)))
                            || (SectionProviderHelper.IsDisplayCodeRepeated(dataChannels, channelDataArray[1])
                                && !(previousChannel.DisplayCode.ToUpper(CultureInfo.InvariantCulture).StartsWith(channelDataArray[0].ToUpper(CultureInfo.InvariantCulture) + SR.OpenBracket))))
                        {
                            // Channel Mnemonics being repeated

                            string code = SectionProviderHelper.GetUniqueChannelName(channelDataArray[0], channelDataArray[1], dataChannels);
                            channelMetaDataArray[0] = code;
                        }
                        else
                        {
                            // Otherwise the line continues an array, and it joins as an element
                            // only when the most recently added data channel has this same code,
                            // compared ignoring case.
                            int comparison = string.Compare(dataChannels[dataChannels.Count - 1].Code, channelDataArray[0],
                                                      true, CultureInfo.InvariantCulture);
                            if (comparison.Equals(0))
                            {
                                AddChannelElementToChannel(dataChannels[channelDataArray[0]], channelMetaDataArray);
                                if (dataChannels.Count > 0)
                                {
                                    // previousChannel moves to the newest element, so the next
                                    // bracketed line is checked against it rather than against the
                                    // parent.
                                    previousChannel = (ChannelInfo)dataChannels[dataChannels.Count - 1];
                                    previousChannel = previousChannel.Count > 0 ? previousChannel[Convert.ToInt32(previousChannel.Count - 1)] : previousChannel;
                                }
                                continue;
                            }

                            // When the last channel's code contains SR.UnderScore, the part before
                            // its last SR.UnderScore is compared with this code. This lets an
                            // element join a parent whose code carries such a suffix, and the
                            // element then takes the parent's full code.
                            string previousChanelCode = dataChannels[dataChannels.Count - 1].Code;

                            if (previousChanelCode.Contains(SR.UnderScore))
                            {
                                previousChanelCode = previousChanelCode.Substring(0, previousChanelCode.LastIndexOf(SR.UnderScore));
                                if (string.Compare(previousChanelCode, channelDataArray[0], true, CultureInfo.InvariantCulture).Equals(0))
                                {
                                    channelMetaDataArray[0] = dataChannels[dataChannels.Count - 1].Code;
                                    AddChannelElementToChannel(dataChannels[channelMetaDataArray[0]], channelMetaDataArray);
                                    if (dataChannels.Count > 0)
                                    {
                                        previousChannel = (ChannelInfo)dataChannels[dataChannels.Count - 1];
                                        previousChannel = previousChannel.Count > 0 ? previousChannel[Convert.ToInt32(previousChannel.Count - 1)] : previousChannel;
                                    }
                                    continue;
                                }
                            }
                            // An array line that matches neither the last channel's code nor its
                            // stripped code cannot be placed, so it aborts the section.
                            var ex = new InvalidDataException(string.Format(SR.ArrayChannelNotSequential, channelDataArray[1]));
                            ex.Data.Add(ex.Data.Count, trimmedData);
                            throw ex;
                        }
                    }
                }

                try
                {
                    string displayCode = channelMetaDataArray[1];
                    // If SR.OpenBracket is absent, its IndexOf is -1, so the test reduces to
                    // SR.ClosedBracket lying past position 0, and count becomes all the text
                    // before SR.ClosedBracket.
                    if (displayCode.IndexOf(SR.ClosedBracket) > (displayCode.IndexOf(SR.OpenBracket) + 1))
                    {
                        string count = displayCode.Substring(displayCode.IndexOf(SR.OpenBracket) + 1,
                                                             displayCode.IndexOf(SR.ClosedBracket) -
                                                             (displayCode.IndexOf(SR.OpenBracket) + 1));
                        if (!string.IsNullOrEmpty(count))
                        {
                            int associationCount;
                            // A non-numeric count leaves associationCount at 0 and passes.
                            // Otherwise only 0 or 1 is accepted, so a bracket holding 2 throws
                            // here, and this InvalidDataException is not among the types caught
                            // below, so it ends the call.
                            Int32.TryParse(count, out associationCount);
                            if (associationCount != 0 && associationCount != 1)
                            {
                                var ex = new InvalidDataException(string.Format(SR.ArrayChannelNotSequential, channelMetaDataArray[1]));
                                ex.Data.Add(ex.Data.Count, trimmedData);
                                throw ex;
                            }
                        }
                    }
                    // The inherited UpdateChannelSectionInfo receives both collections and the
                    // configured delimiter; failures of the three caught kinds are recorded and
                    // the line is skipped.
                    UpdateChannelSectionInfo(channelMetaDataArray, indexChannels, dataChannels, configuration.Delimiter);
                    if (dataChannels.Count > 0)
                    {
                        previousChannel = (ChannelInfo)dataChannels[dataChannels.Count - 1];
                        previousChannel = previousChannel.Count > 0 ? previousChannel[Convert.ToInt32(previousChannel.Count - 1)] : previousChannel;
                    }
                }
                catch (ArgumentException ex)
                {
                    // The raw line is stored in the wrapper's Data under a key equal to the caught
                    // exception's Data count, and the loop moves on to the next line.
                    var newEx = new InvalidDataException(ex.Message, ex);
                    newEx.Data.Add(ex.Data.Count, trimmedData);
                    exceptions.Add(newEx);
                }
                catch (FormatException ex)
                {
                    var newEx = new InvalidDataException(ex.Message, ex);
                    newEx.Data.Add(ex.Data.Count, trimmedData);
                    exceptions.Add(newEx);
                }
                catch (InvalidOperationException ex)
                {
                    var newEx = new InvalidDataException(ex.Message, ex);
                    newEx.Data.Add(ex.Data.Count, trimmedData);
                    exceptions.Add(newEx);
                }

            }

            // The collections and the gathered comments are handed over only after every line has
            // been read.
            sectionInfo = new ChannelSectionInfo(sectionName, indexChannels, dataChannels);
            for (int counter = 0; counter < comments.Count; counter++)
            {
                sectionInfo.Comments.Add(comments[counter]);
            }
            errors = exceptions;
            return sectionInfo;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Adds one array element to an existing parent channel, typed from the parent's DataType
        /// compared by full name: int stays int, float becomes double, double and DateTime are
        /// kept, and any other type becomes string. Each element is built from fields 0 to 5 of the
        /// extended record, the parent's Rank and the chosen type, and field 6 then goes to
        /// UpdateUnidentifiedAssociations.
        /// </summary>
        private void AddChannelElementToChannel(IDataChannel dataChannel, string[] channelMetaDataArray)
        {
            var channel = dataChannel as ChannelInfo;
            if (dataChannel.DataType.FullName.Equals(typeof(int).FullName))
            {
                ChannelInfo channelElement = new DataChannelInfo(channelMetaDataArray[0],
                                                              channelMetaDataArray[1],
                                                              channelMetaDataArray[2],
                                                              channelMetaDataArray[3], ((DataChannelInfo)dataChannel).Rank, channelMetaDataArray[5], typeof(int), channelMetaDataArray[4]);
                UpdateUnidentifiedAssociations(channelMetaDataArray[6], channelElement);

                channel.AddChannelElement(channelElement);
                return;
            }
            // A float parent yields elements typed as double, not float.
            if (dataChannel.DataType.FullName.Equals(typeof(float).FullName))
            {
                ChannelInfo channelElement = new DataChannelInfo(channelMetaDataArray[0],
                                                              channelMetaDataArray[1],
                                                              channelMetaDataArray[2],
                                                              channelMetaDataArray[3], ((DataChannelInfo)dataChannel).Rank, channelMetaDataArray[5], typeof(double), channelMetaDataArray[4]);

                UpdateUnidentifiedAssociations(channelMetaDataArray[6], channelElement);

                channel.AddChannelElement(channelElement);
                return;
            }
            if (dataChannel.DataType.FullName.Equals(typeof(double).FullName))
            {
                ChannelInfo channelElement = new DataChannelInfo(channelMetaDataArray[0],
                                                              channelMetaDataArray[1],
                                                              channelMetaDataArray[2],
                                                              channelMetaDataArray[3], ((DataChannelInfo)dataChannel).Rank, channelMetaDataArray[5], typeof(double), channelMetaDataArray[4]);
                UpdateUnidentifiedAssociations(channelMetaDataArray[6], channelElement);

                channel.AddChannelElement(channelElement);
                return;
            }
            if (dataChannel.DataType.FullName.Equals(typeof(DateTime).FullName))
            {
                ChannelInfo channelElement = new DataChannelInfo(channelMetaDataArray[0],
                                                              channelMetaDataArray[1],
                                                              channelMetaDataArray[2],
                                                              channelMetaDataArray[3], ((DataChannelInfo)dataChannel).Rank, channelMetaDataArray[5], typeof(DateTime), channelMetaDataArray[4]);

                UpdateUnidentifiedAssociations(channelMetaDataArray[6], channelElement);

                channel.AddChannelElement(channelElement);
                return;
            }
            ChannelInfo channelElementString = new DataChannelInfo(channelMetaDataArray[0],
                                                               channelMetaDataArray[1],
                                                               channelMetaDataArray[2],
                                                               channelMetaDataArray[3], ((DataChannelInfo)dataChannel).Rank, channelMetaDataArray[5], typeof(string), channelMetaDataArray[4]);

            UpdateUnidentifiedAssociations(channelMetaDataArray[6], channelElementString);

            channel.AddChannelElement(channelElementString);
        }

        /// <summary>
        /// Returns a copy of the record with two slots appended. The first holds the number of
        /// lines in the whole section that start with the code directly followed by SR.OpenBracket,
        /// and the second holds the numeric text taken from each such line.
        /// </summary>
        private static string[] UpdateChannelDataArray(string[] channelDataArray, string[] channelInfos)
        {
            var newChannelDataArray = new string[channelDataArray.Length + 2];
            int subArrayCounter = 0;
            var builder = new StringBuilder();
            // Only display codes containing both brackets trigger the scan; for any other, the
            // count slot is 0 and the last slot is empty.
            if (channelDataArray[1].Contains(SR.OpenBracket) && channelDataArray[1].Contains(SR.ClosedBracket))
            {
                for (int counter = 0; counter < channelInfos.Length; counter++)
                {
                    // The scan covers every section line, including the header and comments, and
                    // the prefix match is case-sensitive.
                    if (channelInfos[counter].Trim().StartsWith(channelDataArray[0] + SR.OpenBracket))
                    {
                        subArrayCounter++;
                        // Copying starts one past the first SR.SemiColon, or at 0 if there is
                        // none, and takes digits and SR.Dot characters until any other character
                        // appears; a space right after SR.SemiColon therefore copies nothing.
                        for (int counter1 = channelInfos[counter].IndexOf(SR.SemiColon) + 1;
                             counter1 < channelInfos[counter].Length;
                             counter1++)
                        {
                            if (!(Char.IsDigit(channelInfos[counter][counter1])))
                            {
                                if (!channelInfos[counter][counter1].Equals(SR.Dot.ToCharArray()[0]))
                                    break;
                            }
                            builder.Append(channelInfos[counter][counter1]);
                        }
                        builder.Append(SR.COMMA);
                    }
                }
            }
            // With a single match the trailing SR.COMMA is kept, and it is removed only with two
            // or more; for example, matches yielding 12.5 and 3 leave 12.5, SR.COMMA, 3.
            if (subArrayCounter > 1)
            {
                builder.Remove(builder.Length - 1, 1);
            }
            channelDataArray.CopyTo(newChannelDataArray, 0);
            newChannelDataArray[newChannelDataArray.Length - 2] = subArrayCounter.ToString(CultureInfo.InvariantCulture);
            newChannelDataArray[newChannelDataArray.Length - 1] = builder.ToString();
            return newChannelDataArray;
        }

        #endregion
    }
}
