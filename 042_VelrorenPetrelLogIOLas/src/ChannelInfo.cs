namespace Velroren.Petrel.Log.IO.Las
{
    using Velroren.Petrel.Log.Basics;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// Represents a single parameter in the LAS ascii file.
    /// </summary>
    public abstract class ChannelInfo : IChannel
    {
        #region Internal Members

        /// <summary>
        /// Name of the channel code.
        /// </summary>
        private readonly string m_Code;

        /// <summary>
        /// Channel Description including code, unit and description.
        /// </summary>
        private readonly string m_Description;

        /// <summary>
        /// Code to display which is the first part of the description.
        /// </summary>
        private readonly string m_DisplayCode;

        /// <summary>
        /// Format of the channel.
        /// </summary>
        private readonly string m_Format;

        /// <summary>
        /// The lOG CODE.
        /// </summary>
        private readonly string m_LogCode;

        /// <summary>
        /// Rank of the channel.
        /// </summary>
        private readonly int m_Rank;

        /// <summary>
        /// Actual type of the code.
        /// </summary>
        private readonly Type m_Type;

        /// <summary>
        /// Not identified to Parameters or Channels.
        /// </summary>
        private readonly NamedIndexCollection<string> m_UnidentifiedParameters;

        /// <summary>
        /// Unit of the channel.
        /// </summary>
        private readonly string m_Unit;

        /// <summary>
        /// Channel Data.
        /// </summary>
        private ExtendedDictionary m_ArrayValues;

        /// <summary>
        /// The parameters.
        /// </summary>
        private NamedIndexCollection<IChannel> m_Channels;

        /// <summary>
        /// The frame start offset.
        /// </summary>
        private long m_FrameStartOffset;

        /// <summary>
        /// The parameters.
        /// </summary>
        private NamedIndexCollection<IParameter> m_Parameters;

        /// <summary>
        /// The parent section.
        /// </summary>
        private SectionInfo m_ParentSection;

        /// <summary>
        /// This will have overall Channels.
        /// </summary>
        private readonly Dictionary<int, ChannelInfo> m_ChannelElement;

        #endregion Internal Members

        #region Constructors

        /// <summary>
        /// Protected Contructor used by interited class.
        /// </summary>
        protected ChannelInfo()
        {
        }

        /// <summary>
        /// Internal Constructor used by ChannelProvider.
        /// </summary>
        /// <param name="code">The channel code without the curves id.</param>
        /// <param name="displayCode">The channel code which is displayed.</param>
        /// <param name="unit">The unit of this channel.</param>
        /// <param name="logCode">The curve on top of this channel.</param>
        /// <param name="rank">The rank of this channel.</param>
        /// <param name="format">The format.</param>
        /// <param name="type">The actual type of the channel.</param>
        /// <param name="description">The description of this channel.</param>
        internal ChannelInfo(string code, string displayCode, string unit, string logCode, int rank,
                                        string format, Type type, string description)
        {
            // Only the internal constructor sets these readonly fields; an instance made through
            // the protected parameterless constructor keeps m_ChannelElement and
            // m_UnidentifiedParameters null, so Count, the indexers and Append's key logic throw
            // on it.
            this.m_Code = code;
            this.m_DisplayCode = displayCode;
            this.m_Unit = unit;
            this.m_LogCode = logCode;
            this.m_Rank = rank;
            this.m_Format = format;
            this.m_Description = description;
            this.m_Type = type;
            this.m_UnidentifiedParameters = new NamedIndexCollection<string>();

            this.m_ChannelElement = new Dictionary<int, ChannelInfo>();
            // A display code carrying both bracket markers makes the channel its own element 0, so
            // Count starts at 1; otherwise Count starts at 0 and only AddChannelElement raises it.
            if (displayCode.Contains(SR.OpenBracket) && displayCode.Contains(SR.ClosedBracket))
            {
                // Keys are assigned as the current Count, so element keys stay dense from 0 in
                // insertion order and this[int] can address them directly.
                this.m_ChannelElement.Add(this.m_ChannelElement.Count, this);
            }
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets the number of frames.
        /// </summary>
        /// <value>The number of frames.</value>
        public long Count
        {
            // This is the number of channel elements, not the number of stored frames;
            // SetChannelData and GetCorrectedValue use it as the column width of rank 1 and 2
            // values.
            get { return this.m_ChannelElement.Count; }
        }

        /// <summary>
        /// Gets the parent container.
        /// </summary>
        /// <value>the parent container.</value>
        public object Parent
        {
            get
            {
                return this.m_ParentSection;
            }

            internal set
            {
                this.m_ParentSection = (SectionInfo)value;
            }
        }

        /// <summary>
        /// Gets the rank of this channel.
        /// </summary>
        /// <value>The rank of this channel.</value>
        public int Rank
        {
            get { return this.m_Rank; }
        }

        /// <summary>
        /// Gets or sets the frame end offset i.e last frame of this channel.
        /// </summary>
        /// <value>The frame end offset.</value>
        public long FrameEndOffset
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets or sets the frame position of the first frame.
        /// </summary>
        /// <value>The frame start offset.</value>
        public long FrameStartOffset
        {
            get { return this.m_FrameStartOffset; }
            internal set { this.m_FrameStartOffset = value; }
        }

        /// <summary>
        /// Gets the total frames.
        /// </summary>
        /// <value>The total frames.</value>
        public long? TotalFrames
        {
            get
            {
                // Resolved before the Parent check, so with no ChannelSectionInfo parent the
                // parser is default and the result is null; a SectionInfo parent that is not a
                // ChannelSectionInfo still reaches the call with a null parser.
                LasFileParser lasFileParser = this.GetService<LasFileParser>(typeof(LasFileParser));

                if (this.Parent != null)
                {
                    return lasFileParser.GetTotalFrameCountForSection(((SectionInfo)this.Parent).Name);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets Code to display which is the first part of the description.
        /// </summary>
        /// <value>A code to display.</value>
        public string DisplayCode
        {
            get { return this.m_DisplayCode; }
        }

        /// <summary>
        /// Gets format of the channel.
        /// </summary>
        /// <value>The format.</value>
        public string Format
        {
            get { return this.m_Format; }
        }

        /// <summary>
        /// Gets the logCode.
        /// </summary>
        /// <value>The lOG code.</value>
        public string LogCode
        {
            get { return this.m_LogCode; }
        }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <value>The parameters.</value>
        public NamedIndexCollection<IParameter> AssociatedParameters
        {
            get
            {
                // Resolution runs once and is cached; associations added to
                // UnidentifiedAssociations after the first read are never promoted to parameters.
                if (this.m_Parameters == null)
                {
                    this.m_Parameters = new NamedIndexCollection<IParameter>();
                    LasFileInfo lasFileInfo = this.GetService<LasFileInfo>(typeof(LasFileInfo));
                    // Iterates a snapshot because matched names are removed from
                    // m_UnidentifiedParameters inside the loop.
                    string[] paramArray = new string[this.m_UnidentifiedParameters.Count];

                    this.m_UnidentifiedParameters.CopyTo(paramArray, 0);
                    if (lasFileInfo != null)
                    {
                        object ob;
                        foreach (string value in paramArray)
                        {
                            ob = LasReaderHelper.GetAssociatedItem(value, lasFileInfo);
                            if (ob is IParameter)
                            {
                                this.m_Parameters.Add((IParameter)ob);
                                // Removing here means whichever of AssociatedParameters or
                                // AssociatedChannels is read first consumes its matches, and the
                                // other only sees what remains.
                                this.m_UnidentifiedParameters.Remove(value);
                            }
                        }
                    }
                }

                return this.m_Parameters;
            }
        }

        /// <summary>
        /// Gets the channels.
        /// </summary>
        /// <value>The channels.</value>
        public NamedIndexCollection<IChannel> AssociatedChannels
        {
            get
            {
                if (this.m_Channels == null)
                {
                    // Same caching and snapshot rule as AssociatedParameters, keeping only
                    // IChannel matches.
                    this.m_Channels = new NamedIndexCollection<IChannel>();
                    LasFileInfo lasFileInfo = this.GetService<LasFileInfo>(typeof(LasFileInfo));
                    string[] paramArray = new string[this.m_UnidentifiedParameters.Count];

                    this.m_UnidentifiedParameters.CopyTo(paramArray, 0);

                    if (lasFileInfo != null)
                    {
                        object ob; 
                        foreach (string value in paramArray)
                        {
                            ob = LasReaderHelper.GetAssociatedItem(value, lasFileInfo);

                            if (ob is IChannel)
                            {
                                this.m_Channels.Add((IChannel)ob);
                                this.m_UnidentifiedParameters.Remove(value);
                            }
                        }
                    }
                }

                return this.m_Channels;
            }
        }

        /// <summary>
        /// Gets the unidentified associations.
        /// </summary>
        /// <value>The unidentified associations.</value>
        public NamedIndexCollection<string> UnidentifiedAssociations
        {
            get { return this.m_UnidentifiedParameters; }
        }

        /// <summary>
        /// Gets the <see cref="ChannelInfo"/> with the specified index.
        /// </summary>
        /// <value></value>
        public ChannelInfo this[int index]
        {
            get
            {
                // Returns null for a missing index instead of throwing.
                return this.m_ChannelElement.ContainsKey(index) ? this.m_ChannelElement[index] : null;
            }
        }

        /// <summary>
        /// Gets the <see cref="ChannelInfo"/> with the specified channel name.
        /// </summary>
        /// <value></value>
        public ChannelInfo this[string channelName]
        {
            get
            {
                // First element whose DisplayCode matches exactly (ordinal, case-sensitive) wins;
                // duplicates after it are unreachable by name.
                foreach (KeyValuePair<int, ChannelInfo> keyValuePair in this.m_ChannelElement)
                {
                    if (keyValuePair.Value.DisplayCode.Equals(channelName))
                    {
                        return this.m_ChannelElement[keyValuePair.Key];
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Adds the channel element.
        /// </summary>
        /// <param name="channelElement">The channel element.</param>
        internal void AddChannelElement(ChannelInfo channelElement)
        {
            if (channelElement != null)
            {
                // A null element is ignored so that keys stay gap-free.
                this.m_ChannelElement.Add(this.m_ChannelElement.Count, channelElement);
            }
        }

        #endregion Public Properties

        #region Internal Methods

        /// <summary>
        /// Gets the service.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="type">Service type.</param>
        /// <returns>
        /// A service object defined by the passed type parameter.
        /// </returns>
        internal T GetService<T>(Type type)
        {
            // Every service lookup depends on the parent being a ChannelSectionInfo; callers such
            // as SetChannelData and GetData dereference the result without a null check.
            ChannelSectionInfo parent = this.Parent as ChannelSectionInfo;
            if (parent == null)
            {
                return default(T);
            }

            return (T)parent.ServiceProvider.GetService(type);
        }

        /// <summary>
        /// Appends the specified array values.
        /// </summary>
        /// <param name="arrayValues">The array values.</param>
        internal void Append(Array arrayValues)
        {
            // An empty batch leaves m_ArrayValues untouched, including leaving it null if nothing
            // was appended yet.
            if (arrayValues.Length <= 0)
            {
                return; // Do not read empty channels data.
            }

            if (this.m_ArrayValues == null)
            {
                this.m_ArrayValues = new ExtendedDictionary();
            }

            // Primary channels key values by absolute frame position, continuing after the last
            // stored key across calls; the secondary-index branch continues from the stored count.
            if (!this.Code.Contains(SR.SecondaryIndex))
            {
                long lastKey = 0;
                if (this.m_ArrayValues.Count == 0)
                {
                    // Example: FrameStartOffset 100 and a first batch of 3 gives keys 100, 101,
                    // 102; a next batch of 2 gets 103, 104.
                    lastKey = this.m_FrameStartOffset;
                }
                else
                {
                    lastKey = this.m_ArrayValues.LastKey + 1;
                }

                for (int itrCount = 0; itrCount < arrayValues.Length; itrCount++)
                {
                    // Existing keys are skipped so a frame is not stored twice; the base
                    // Dictionary.Add would otherwise throw on the duplicate.
                    if (!this.m_ArrayValues.ContainsKey(lastKey + itrCount))
                    {
                        this.m_ArrayValues.Add(lastKey + itrCount, arrayValues.GetValue(itrCount));
                    }
                }
            }
            else
            {
                for (int i = 0; i < arrayValues.Length; i++)
                {
                    // Keys continue from the number of stored values, so later batches follow the
                    // earlier ones.
                    this.m_ArrayValues.Add(this.m_ArrayValues.Count, arrayValues.GetValue(i));
                }
            }
        }

        /// <summary>
        /// Remove all the appended values.
        /// </summary>
        internal void Remove()
        {
            if (this.m_ArrayValues != null && this.m_ArrayValues.Count > 0)
            {
                // Drops all stored frames; the next Append recreates the store and restarts keys
                // at FrameStartOffset.
                this.m_ArrayValues = null;
            }
        }

        /// <summary>
        /// Gets the position of the given index value in the frame.
        /// </summary>
        /// <param name="indexValue">Index value to be searched.</param>
        /// <param name="isTopIndex">A value indicating whether this is top index or bottom index.</param>
        /// <param name="isIncreasingIndex">A value indicating whether this is increasing or decreasing index.</param>
        /// <param name="isExactMatch">A value indicating whether this is exact match or not.</param>
        /// <returns>
        /// Position of the given index value in the frame,
        /// or -1 if not found.
        /// </returns>
        internal long GetIndexValuePositionInBuffer(double indexValue, 
                                                    bool isTopIndex, 
                                                    bool isIncreasingIndex, 
                                                    out bool isExactMatch)
        {
            isExactMatch = false;

            #region not defined frame the index is in
            bool isAboveStartValue = false,
                 isBelowTopValue = false;

            #endregion not defined frame the index is in

            #region Check for Range

            if (this.m_ArrayValues != null)
            {
                // FirstValue returns -1 when the first value parses neither as a number nor as a
                // date, and this sentinel turns the clamping off; a real first index value of -1
                // turns it off too.
                if (this.m_ArrayValues.FirstValue != -1)
                {
                    if (isTopIndex)
                    {
                        // Clamping: a top value before the first frame maps to the first frame
                        // rather than failing.
                        if ((isIncreasingIndex && this.m_ArrayValues.FirstValue > indexValue))
                        {
                        // if index is increasing and the top value is smaller than top value in first frame, then return first frame position.
                            return this.m_ArrayValues.FirstKey;
                        }

                        if (!isIncreasingIndex && this.m_ArrayValues.FirstValue < indexValue)
                        {
                            // if index is decreasing and the top value is bigger than top value in first frame, then return first frame position.
                            return this.m_ArrayValues.FirstKey;
                        }
                    }
                    else 
                    {
                        // Clamping: a bottom value past the last frame maps to the last frame.
                        if ((isIncreasingIndex && this.m_ArrayValues.LastValue < indexValue))
                        {
                            // if index is increasing and the bottom value is bigger than the bottom value in last frame, then return 
                            // last frame position.
                            return this.m_ArrayValues.LastKey;
                        }

                        if (!isIncreasingIndex && this.m_ArrayValues.LastValue > indexValue)
                        {
                            // if index is decreasing and the bottom value is smaller than the bottom value in last frame, then return 
                            // last frame position.
                            return this.m_ArrayValues.LastKey;
                        }
                    }
                }
            }
            #endregion Check for Range

            double actualValue = 0.0;
            if (this.m_ArrayValues != null)
            {
                #region searching logic
                // Linear scan in Dictionary enumeration order, which is assumed to follow
                // insertion order; frame keys are only assumed to ascend, nothing enforces it.
                foreach (KeyValuePair<long, object> keyValuePair in this.m_ArrayValues)
                {
                    if (keyValuePair.Value != null)
                    {
                        #region Parse Field
                        // Values that are not numbers are tried as dates with bars and slashes
                        // turned to spaces, compared as OLE Automation dates the same way
                        // FirstValue and LastValue are; a value that fails both keeps the previous
                        // iteration's actualValue.
                        if (!double.TryParse(Convert.ToString(keyValuePair.Value, CultureInfo.InvariantCulture), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out actualValue))
                        {
                            string stringActualValue = keyValuePair.Value.ToString().Replace(SR.VerticalBar, SR.SPACE).Trim();
                            if (stringActualValue.Contains(SR.ForwardSlash))
                            {
                                stringActualValue = stringActualValue.Replace(SR.ForwardSlash, SR.SPACE);
                            }

                            DateTime firstValueAsDateTime;
                            if (DateTime.TryParse(stringActualValue, out firstValueAsDateTime))
                            {
                                actualValue = firstValueAsDateTime.ToOADate();
                            }
                        }
                        #endregion Parse Field

                        #region Checking for Match
                        // Exact double equality; a value that differs only by rounding falls
                        // through to the bracketing logic instead.
                        if (indexValue.Equals(actualValue))
                        {
                            isExactMatch = true;
                            return keyValuePair.Key;
                        }
                        #endregion Checking for Match

                        #region Determing Start and Stop Symbols
                        // The flags are sticky across iterations: once values on both sides of
                        // indexValue have been seen, the current frame is treated as the crossing
                        // point.
                        if (indexValue > actualValue)
                        {
                            isAboveStartValue = true;
                        }

                        if (indexValue < actualValue)
                        {
                            isBelowTopValue = true;
                        }
                        #endregion Determing Start and Stop Symbols

                        #region Determing the index found
                        if (isAboveStartValue)
                        {
                            if (isBelowTopValue)
                            {
                                isExactMatch = true;
                                // A top value between frames takes the frame before the crossing
                                // and a bottom value takes the crossing frame, so the returned
                                // range covers the requested interval; isExactMatch is also set
                                // true for this bracketed case.
                                return isTopIndex ? keyValuePair.Key - 1 : keyValuePair.Key;
                            }
                        }
                        #endregion Determing the index found
                    }
                }
                #endregion searching logic
            }

            // -1 when nothing brackets the value, for example an empty store or a value that is
            // outside the data range and was not clamped above.
            return -1;
        }

        /// <summary>
        /// Gets the data corrected as Null if missing any.
        /// </summary>
        /// <param name="array">The array in which data should be copied.</param>
        /// <param name="startPos">The start pos.</param>
        /// <param name="length">The length.</param>
        /// <param name="enableTypeConversion">if set to <c>true</c> [enable type conversion].</param>
        private void SetChannelData(Array array, int startPos, int length, bool enableTypeConversion)
        {
            object absentValue = null;
            object arrayValue = null;
            // Defaults to 0 when the well section has no null reference, so a stored value equal
            // to 0 is then treated as missing.
            object nullValue = 0;
            LasReader lasReader = this.GetService<LasReader>(typeof(LasReader));
            LasFileInfo lasFileInfo = this.GetService<LasFileInfo>(typeof(LasFileInfo));

            if (lasFileInfo.WellSectionInfo != null && lasFileInfo.WellSectionInfo.NullReference != null)
            {
                nullValue = SectionProviderHelper.GetParameterValue(lasFileInfo.WellSectionInfo.NullReference);
            }

            IAbsentValueProvider avp = lasReader.AbsentValueProvider;
            if (avp != null)
            {
                if (enableTypeConversion)
                {
                    // With type conversion a missing value becomes the provider's absent value for
                    // DataType or, failing that, GetDefaultValue; without it only a string absent
                    // value is used, and with no provider absentValue stays null.
                    if (avp[this.DataType] != null)
                    {
                        absentValue = avp[this.DataType].AbsentValue;
                    }
                    else
                    {
                        absentValue = GetDefaultValue(this.DataType);
                    }
                }
                else
                {
                    if (avp[typeof(string)] != null)
                    {
                        absentValue = avp[typeof(string)].AbsentValue;
                    }
                }
            }

            // Rank 0 copies a 1D slice of the ordered values list; startPos is a list index from
            // IndexOf, not a frame key.
            if (this.Rank == 0)
            {
                for (int itrCount = startPos; itrCount < startPos + length; itrCount++)
                {
                    arrayValue = this.m_ArrayValues.Values[itrCount];
                    this.GetData(absentValue, nullValue.ToString(), ref arrayValue);
                    array.SetValue(arrayValue, itrCount - startPos);
                }
            }
            else
            {
                for (int itrCount = 0; itrCount < length; itrCount++)
                {
                    // Multi-valued frames are object arrays; a frame that is not one is skipped
                    // and its row keeps the array's default entries.
                    object[] rankValue = this.m_ArrayValues.Values[startPos + itrCount] as object[];
                    if (rankValue != null)
                    {
                        // Columns are bounded by both Count and the frame's own length, so short
                        // rows leave their trailing cells at the default.
                        for (int itrCount2 = 0; itrCount2 < this.Count; itrCount2++)
                        {
                            if (rankValue.Length > itrCount2)
                            {
                                arrayValue = rankValue[itrCount2];
                                this.GetData(absentValue, nullValue.ToString(), ref arrayValue);
                                array.SetValue(arrayValue, itrCount, itrCount2);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the type converted data.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="type">The type.</param>
        /// <returns>Gets a value converted to specified type.</returns>
        private object GetTypeConvertedData(object[] values, Type type)
        {
            // Types are matched by FullName; only double[], string[], float[] and int[] are
            // supported, any other type gives null.
            if (type.FullName.Equals(typeof(double[]).FullName))
            {
                List<double> valueList = new List<double>();
                double valueParsed;
                foreach (object value in values)
                {
                    // Unparsable entries become NaN so positions stay aligned with the source
                    // values.
                    if (double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out valueParsed))
                    {
                        valueList.Add(valueParsed);
                    }
                    else
                    {
                        valueList.Add(double.NaN);
                    }
                }

                return valueList.ToArray();
            }
            
            if (type.FullName.Equals(typeof(string[]).FullName))
            {
                List<string> valueList = new List<string>();
                foreach (object value in values)
                {
                    // A null entry throws here, since ToString is called on it.
                    valueList.Add(value.ToString());
                }

                return valueList.ToArray();
            }
            
            if (type.FullName.Equals(typeof(float[]).FullName))
            {
                List<float> valueList = new List<float>();
                float valueParsed;
                foreach (object value in values)
                {
                    if (float.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out valueParsed))
                    {
                        valueList.Add(valueParsed);
                    }
                    else
                    {
                        valueList.Add(float.NaN);
                    }
                }

                return valueList.ToArray();
            }
            
            if (type.FullName.Equals(typeof(int[]).FullName))
            {
                List<int> valueList = new List<int>();
                int valueParsed;
                foreach (object value in values)
                {
                    if (int.TryParse(value.ToString(), out valueParsed))
                    {
                        valueList.Add(valueParsed);
                    }
                    else
                    {
                        // int has no NaN, so int.MinValue marks an unparsable entry.
                        valueList.Add(int.MinValue);
                    }
                }

                return valueList.ToArray();
            }

            return null;            
        }

        /// <summary>
        /// Modifies the value of Parameter with respect to Absent value.
        /// </summary>
        /// <param name="value">The value of this Parameter.</param>
        private void GetCorrectedValue(ref object value)
        {
            // Same absent-value rules as SetChannelData, but type conversion is read from
            // configuration instead of passed in.
            object absentValue = null;
            object arrayValue = null;
            object nullValue = 0;
            LasReader lasReader = this.GetService<LasReader>(typeof(LasReader));
            LasFileInfo lasFileInfo = this.GetService<LasFileInfo>(typeof(LasFileInfo));
            LasConfiguration lasConfiguration = this.GetService<LasConfiguration>(typeof(LasConfiguration));

            if (lasFileInfo.WellSectionInfo != null && lasFileInfo.WellSectionInfo.NullReference != null)
            {
                nullValue = SectionProviderHelper.GetParameterValue(lasFileInfo.WellSectionInfo.NullReference);
            }

            IAbsentValueProvider avp = lasReader.AbsentValueProvider;
            if (avp != null)
            {
                if (lasConfiguration.EnableTypeConversion)
                {
                    if (avp[this.DataType] != null)
                    {
                        absentValue = avp[this.DataType].AbsentValue;
                    }
                    else
                    {
                        absentValue = GetDefaultValue(this.DataType);
                    }
                }
                else
                {
                    if (avp[typeof(string)] != null)
                    {
                        absentValue = avp[typeof(string)].AbsentValue;
                    }
                }
            }

            switch (this.Rank)
            {
                // Ranks other than 0, 1 and 2 return the value uncorrected.
                default:
                    break;
                case 0:
                    this.GetData(absentValue, nullValue.ToString(), ref value);
                    break;
                case 1:
                case 2:
                    // Assumes rank 1 and 2 values are object arrays; any other value makes values
                    // null and the next line throws.
                    object[] values = value as object[];
                    // Sized to the source row, so entries at or beyond Count stay null.
                    object[] updatedValues = new object[values.Length];
                    for (int count = 0; count < this.Count; count++)
                    {
                        if (values.Length > count)
                        {
                            arrayValue = values[count];
                            this.GetData(absentValue, nullValue.ToString(), ref arrayValue);
                            updatedValues[count] = arrayValue;
                        }
                    }

                    value = updatedValues;
                    break;
            }
        }

        /// <summary>
        /// Gets the corrected value.
        /// </summary>
        /// <param name="defaultData">The default value.</param>
        /// <param name="nullValue">The absent value.</param>
        /// <param name="arrayValue">The value to correct.</param>
        /// <returns>The corrected value.</returns>
        private object GetData(object defaultData, string nullValue, ref object arrayValue)
        {
            LasConfiguration lasConfiguration = this.GetService<LasConfiguration>(typeof(LasConfiguration));

            // Bars are turned into spaces before any null comparison or type conversion.
            if (arrayValue.ToString().Contains(SR.VerticalBar))
            {
                arrayValue = arrayValue.ToString().Replace(SR.VerticalBar, SR.SPACE);
            }

            if (lasConfiguration.EnableTypeConversion)
            {
                // A value matching the null marker, or one the helper cannot convert, becomes
                // defaultData.
                arrayValue = this.GetSingleData(arrayValue.ToString(), nullValue);
                arrayValue = arrayValue != null ? arrayValue : defaultData;
            }
            else
            {
                // Without conversion a missing value is replaced only when an absent value exists;
                // otherwise the raw string is kept.
                if (CheckForNan(arrayValue, nullValue))
                {
                    arrayValue = defaultData != null ? defaultData : arrayValue;
                }
            }

            return arrayValue;
        }

        /// <summary>
        /// Gets the single data corrected as Null if any.
        /// </summary>
        /// <param name="channelValue">The channel value.</param>
        /// <param name="nullValue">The null value.</param>
        private object GetSingleData(string channelValue, object nullValue)
        {
            // Both sides are upper-cased invariantly so that text null markers compare without
            // case.
            if (CheckForNan(channelValue.Trim().ToUpper(CultureInfo.InvariantCulture),
                            nullValue.ToString().ToUpper(CultureInfo.InvariantCulture)))
            {
                return null;
            }

            return SectionProviderHelper.GetData(this.DataType, channelValue);
        }

        /// <summary>
        /// Gets the default value for a data type.
        /// </summary>
        /// <param name="type">the type.</param>
        /// <returns>Gets the default value for a data type.</returns>
        private static object GetDefaultValue(Type type)
        {
            // Each numeric type maps to a boxed zero of its own type.
            if (type.FullName.Equals(typeof(short).FullName))
            {
                return (short)0;
            }

            if (type.FullName.Equals(typeof(int).FullName))
            {
                return 0;
            }

            if (type.FullName.Equals(typeof(string).FullName))
            {
                return null;
            }

            if (type.FullName.Equals(typeof(double).FullName))
            {
                return 0.0;
            }

            if (type.FullName.Equals(typeof(float).FullName))
            {
                return 0.0f;
            }

            if (type.FullName.Equals(typeof(decimal).FullName))
            {
                return 0.0m;
            }

            if (type.FullName.Equals(typeof(DateTime).FullName))
            {
                return new DateTime();
            }

            if (type.FullName.Equals(typeof(char).FullName))
            {
                return '\0';
            }

            return null;
        }

        /// <summary>
        /// Checks for NAN
        /// </summary>
        /// <param name="oValue">the value</param>
        /// <param name="nullValue">The null value.</param>
        /// <returns>true if matching; otherwise false.</returns>
        private static bool CheckForNan(object oValue, string nullValue)
        {
            double enteredValue = 0.0;
            string sValue = oValue.ToString();
            // An empty text always counts as missing.
            if (String.IsNullOrEmpty(sValue))
            {
                return true;
            }

            // A null format provider means the current culture is used for both parses.
            bool isEnteredValueParsed = double.TryParse(sValue, 
                                                        NumberStyles.Float, 
                                                        null, 
                                                        out enteredValue);
            double nullValueParsed = 0.0;
            bool isNullValueParsed = false; 
            if (nullValue != null)
            {
                isNullValueParsed = double.TryParse(nullValue, 
                                                    NumberStyles.Float, 
                                                    null, 
                                                    out nullValueParsed);
            }
            else
            {
                // This text never parses as a number, so with a null marker only the string
                // comparison below can match, and sValue.Equals(null) is false.
                isNullValueParsed = double.TryParse("SPACE", 
                                                    NumberStyles.Float, 
                                                    null, 
                                                    out nullValueParsed);
            }

            // When both sides are numeric they are compared by value, so "-999.25" and "-999.250"
            // match.
            if (isEnteredValueParsed && isNullValueParsed != false)
            {
                if (enteredValue == nullValueParsed)
                {
                    return true;
                }

                return false;
            }
            else if (sValue.Equals(nullValue))
            {
                return true;
            }
            
            return false;
        }
        #endregion Internal Methods

        #region IChannel Members

        /// <summary>
        /// Gets the code.
        /// </summary>
        /// <value></value>
        public string Code
        {
            get { return this.m_Code; }
        }

        /// <summary>
        /// Gets the type of the data.
        /// </summary>
        /// <value>The type of the data.</value>
        public Type DataType
        {
            get { return this.m_Type; }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value></value>
        public string Description
        {
            get { return this.m_Description; }
        }

        /// <summary>
        /// Gets the range.
        /// </summary>
        /// <param name="framePosition">The frame position.</param>
        /// <param name="frameLength">Length of the frame.</param>
        /// <returns>An array with the specified range.</returns>
        public Array GetRange(long framePosition, long frameLength)
        {
            Array computedArray = null;
            LasConfiguration lasConfiguration = this.GetService<LasConfiguration>(typeof(LasConfiguration));
            if (this.m_ArrayValues != null && this.m_ArrayValues.Count > 0)
            {
                // The start must be an existing frame key; a position between or outside keys
                // returns null instead of being clamped.
                int indexValue = this.m_ArrayValues.IndexOf(framePosition);
                if (indexValue > -1)
                {
                    // Length is capped at the frames left after the start. Example: last key 110,
                    // position 105, requested 20 gives 110 - 105 + 1 = 6.
                    int actualLength =
                        Convert.ToInt32((this.m_ArrayValues.LastKey - framePosition + 1) < frameLength
                                            ? this.m_ArrayValues.LastKey - framePosition + 1
                                            : frameLength);

                    if (actualLength > 0)
                    {
                        if (this.Rank == 0)
                        {
                            if (this.m_ArrayValues.LastKey >= framePosition)
                            {
                                // Secondary index channels always produce double arrays, whatever
                                // the configuration says.
                                if (this.Code.Contains(SR.SecondaryIndex))
                                {
                                    computedArray = Array.CreateInstance(typeof(double), actualLength);
                                }
                                else
                                {
                                    if (lasConfiguration.EnableTypeConversion)
                                    {
                                        computedArray = Array.CreateInstance(this.DataType, actualLength);
                                    }
                                    else
                                    {
                                        computedArray = Array.CreateInstance(typeof(string), actualLength);
                                    }
                                }
                                
                                this.SetChannelData(computedArray,
                                                    indexValue,
                                                    actualLength,
                                                    lasConfiguration.EnableTypeConversion);
                                return computedArray;
                            }
                        }
                        else if (this.Rank == 1 || this.Rank == 2)
                        {
                            if (this.m_ArrayValues.LastKey >= framePosition)
                            {
                                if (lasConfiguration.EnableTypeConversion)
                                {
                                    // Second dimension is Count, the element count, not the
                                    // per-frame value length.
                                    computedArray = Array.CreateInstance(this.DataType, new long[] { actualLength, this.Count });
                                }
                                else
                                {
                                    computedArray = Array.CreateInstance(typeof(string), new long[] { actualLength, this.Count });
                                }
                                
                                this.SetChannelData(computedArray,
                                                    indexValue,
                                                    actualLength,
                                                    lasConfiguration.EnableTypeConversion);
                                return computedArray;
                            }
                        }
                    }
                }
            }

            // null for empty data, a missing frame or a non-positive length, and for ranks other
            // than 0, 1 and 2.
            return computedArray;
        }

        /// <summary>
        /// Gets the range.
        /// </summary>
        /// <param name="framePosition">The frame position.</param>
        /// <param name="frameLength">Length of the frame.</param>
        /// <param name="array">The array.</param>
        /// <returns>Actual length copied to the array.</returns>
        public long GetRange(long framePosition, long frameLength, ref Array array)
        {
            if (array == null)
            {
                throw new ArgumentNullException(SR.ArraySpecifiedIsNull);
            }

            // A rank 0 channel needs a 1D target and a rank 1 or 2 channel needs a 2D one.
            if ((array.Rank == 1 && this.Rank > 0) || (array.Rank != 1 && this.Rank == 0))
            {
                int requiredDimension = (this.Rank > 0) ? 2 : 1;
                throw new InvalidOperationException(string.Format(SR.ArrayDimensionToCopyvalues, requiredDimension));
            }

            Array actualArray = this.GetRange(framePosition, frameLength);

            if (actualArray == null)
            {
                return 0;
            }

            // Element types must match exactly; for example a double[] target fails when type
            // conversion is off and results are string[].
            if (!actualArray.GetType().Equals(array.GetType()))
            {
                throw new InvalidOperationException(SR.ArrayTypesMismatch);
            }

            if (this.Rank != 0)
            {
                if (array.GetLength(1) < actualArray.GetLength(1))
                {
                    throw new InvalidOperationException(string.Format(SR.ArrayLengthInSecondDimension, actualArray.GetLength(1)));
                }
            }

            // A first dimension of the wrong size swaps the caller's array for a new one through
            // ref, so the caller receives a different instance.
            if (array.GetLength(0) != actualArray.GetLength(0))
            {
                LasConfiguration lasConfiguration = this.GetService<LasConfiguration>(typeof(LasConfiguration));
                
                Array creationArray = null;
                if(lasConfiguration.EnableTypeConversion)
                {
                    if (this.Rank == 0)
                    {
                        creationArray = Array.CreateInstance(this.DataType, actualArray.GetLength(0));
                    }
                    else
                    {
                        // Keeps the caller's second dimension, which the check above guarantees is
                        // at least the data's width.
                        creationArray = Array.CreateInstance(this.DataType, actualArray.GetLength(0), array.GetLength(1));
                    }

                    //// Create new array for copying if Length differs.
                    array = creationArray;
                }
                else
                {
                    if (this.Rank == 0)
                    {
                        creationArray = Array.CreateInstance(actualArray.GetType().GetElementType(), actualArray.GetLength(0));
                    }
                    else
                    {
                        creationArray = Array.CreateInstance(typeof(string), actualArray.GetLength(0), array.GetLength(1));
                    }

                    //// Create new array for copying if Length differs.
                    array = creationArray;
                }
            }
            
            switch (this.Rank)
            {
                case 0:
                    actualArray.CopyTo(array, 0);
                    break;
                case 1:
                case 2:
                    for (int rowLength = 0; rowLength < actualArray.GetLength(0); rowLength++)
                    {
                        for (int columnLength = 0; columnLength < actualArray.GetLength(1); columnLength++)
                        {
                            array.SetValue(actualArray.GetValue(rowLength, columnLength), rowLength, columnLength);
                        }
                    }

                    break;
            }

            // The number of frames actually returned, which may be fewer than frameLength.
            return array.GetLength(0);
        }

        /// <summary>
        /// Gets the type specific value.
        /// </summary>
        /// <typeparam name="TElementType">The type of the element ype.</typeparam>
        /// <param name="framePosition">The frame position.</param>
        /// <returns>
        /// The value of the parameter.
        /// </returns>
        public TElementType GetValue<TElementType>(long framePosition)
        {
            if (this.m_ArrayValues == null)
            {
                return default(TElementType);
            }
            // Only exact frame keys are looked up; no clamping or interpolation.
            if (this.m_ArrayValues.ContainsKey(framePosition))
            {
                object arrayValue = this.m_ArrayValues[framePosition];
                this.GetCorrectedValue(ref arrayValue);
                switch (this.Rank)
                {
                    case 0:
                        // Rank 0 conversion uses the invariant culture, while the array path below
                        // parses with the current culture.
                        return (TElementType)Convert.ChangeType(arrayValue, typeof(TElementType), CultureInfo.InvariantCulture);
                    case 1:
                    case 2:
                        object[] values = arrayValue as object[];
                        // For rank 1 and 2, TElementType must be one of the supported array types,
                        // otherwise the default is returned.
                        object oArray = this.GetTypeConvertedData(values, typeof(TElementType));
                        if (oArray != null)
                        {
                            return (TElementType)oArray;
                        }
                        else
                        {
                            return default(TElementType);
                        }

                    default:
                        break;
                }
            }

            return default(TElementType);
        }

        /// <summary>
        /// Gets a value at the specified Frame position
        /// </summary>
        /// <param name="framePosition">The channel name.</param>
        /// <returns>The position of the frame at which the given channel value exists.</returns>
        public object GetValue(long framePosition)
        {
            if (this.m_ArrayValues == null)
            {
                return null;
            }

            // Unlike GetRange, this returns the corrected value in its stored shape, with no type
            // conversion of the container.
            if (this.m_ArrayValues.ContainsKey(framePosition))
            {
                object arrayValue = this.m_ArrayValues[framePosition];
                this.GetCorrectedValue(ref arrayValue);
                return arrayValue;
            }

            return null;
        }

        #endregion IChannel Members

        #region IElement Members

        /// <summary>
        /// Gets the unit.
        /// </summary>
        /// <value>The unit.</value>
        public string Unit
        {
            get { return this.m_Unit; }
        }

        #endregion IElement Members

        #region Nested Classes

        /// <summary>
        /// This will hold the channel values received from the read-write hander.
        /// </summary>
        private class ExtendedDictionary : System.Collections.Generic.Dictionary<long, object>
        {
            /// <summary>
            /// Keys in the separate ArrayList for indexing.
            /// </summary>
            private ArrayList m_Keys;

            /// <summary>
            /// Values in the separate Arraylist for indexing.
            /// </summary>
            private ArrayList m_Values;

            #region Constructor

            /// <summary>
            /// Initializes a new instance of the <see cref="ExtendedDictionary"/> class.
            /// </summary>
            public ExtendedDictionary()
            {
                this.Initialize();
            }

            #endregion Constructor

            #region Public Properties

            /// <summary>
            /// Gets the keys.
            /// </summary>
            public new ArrayList Keys
            {
                get { return this.m_Keys; }
            }

            /// <summary>
            /// Gets the values.
            /// </summary>
            public new ArrayList Values
            {
                get { return this.m_Values; }
            }

            /// <summary>
            /// Gets or sets the last key.
            /// </summary>
            /// <value>The last key.</value>
            public long LastKey { get; set; }

            /// <summary>
            /// Gets the first key.
            /// </summary>
            /// <value>The first key.</value>
            public long FirstKey
            {
                get
                {
                    if (this.Keys.Count > 0)
                    {
                        // Keys and Values mirror insertion order, so index 0 is the first appended
                        // frame.
                        return (long)this.Keys[0];
                    }

                    return -1;
                }
            }

            /// <summary>
            /// Gets the first value.
            /// </summary>
            /// <value>The first value.</value>
            public double FirstValue
            {
                get
                {
                    if (this.Values.Count >= 1)
                    {
                        double firstValue;

                        // Same number-then-date parse as the search, with -1 meaning unparsable.
                        string tempFirstValue = Convert.ToString(this.Values[0], CultureInfo.InvariantCulture);
                        if (double.TryParse(tempFirstValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out firstValue))
                        {
                            return firstValue;
                        }

                        string stringFirstValue = tempFirstValue.Replace(SR.VerticalBar, SR.SPACE).Trim();
                        if (stringFirstValue.Contains(SR.ForwardSlash))
                        {
                            stringFirstValue = stringFirstValue.Replace(SR.ForwardSlash, SR.SPACE);
                        }

                        DateTime firstValueAsDateTime;
                        if (DateTime.TryParse(stringFirstValue, out firstValueAsDateTime))
                        {
                            firstValue = firstValueAsDateTime.ToOADate();
                            return firstValue;
                        }
                    }

                    return -1.0;
                }
            }

            /// <summary>
            /// Gets the last value.
            /// </summary>
            /// <value>The last value.</value>
            public double LastValue
            {
                get
                {
                    if (this.Values.Count >= 1)
                    {
                        double lastValue;

                        string tempLastValue = Convert.ToString(this.Values[this.Values.Count - 1], CultureInfo.InvariantCulture);
                        if (double.TryParse(tempLastValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out lastValue))
                        {
                            return lastValue;
                        }

                        string stringLastValue = tempLastValue.Replace(SR.VerticalBar, SR.SPACE).Trim();
                        if (stringLastValue.Contains(SR.ForwardSlash))
                        {
                            stringLastValue = stringLastValue.Replace(SR.ForwardSlash, SR.SPACE);
                        }

                        DateTime lastValueAsDateTime;
                        if (DateTime.TryParse(stringLastValue, out lastValueAsDateTime))
                        {
                            lastValue = lastValueAsDateTime.ToOADate();
                            return lastValue;
                        }
                    }

                    // Same -1 sentinel as FirstValue.
                    return -1;
                }
            }

            #endregion Public Properties

            #region Public Method

            /// <summary>
            /// Intializes this instance.
            /// </summary>
            private void Initialize()
            {
                this.m_Keys = new ArrayList();
                this.m_Values = new ArrayList();
            }

            /// <summary>
            /// Get the value at the specified index.
            /// </summary>
            /// <param name="key">The key value.</param>
            /// <returns> Value at the specified index.</returns>
            public int IndexOf(long key)
            {
                // Boxed long comparison; the key must be a long to match, so an int key would not
                // be found.
                return this.Keys.IndexOf(key);
            }

            /// <summary>
            /// Holds the value in the dictionary.
            /// </summary>
            /// <param name="key">The key value.</param>
            /// <param name="value">Channel Value.</param>
            public new void Add(long key, object value)
            {
                // LastKey follows the latest Add, not the largest key; Append relies on appends
                // being in increasing order.
                this.LastKey = key;
                this.m_Keys.Add(key);
                this.m_Values.Add(value);
                // The base Add runs last, so a duplicate key throws after the key and value lists
                // were already extended and LastKey moved, leaving them out of step with the
                // dictionary.
                base.Add(key, value);
            }
            #endregion Public Method
        }
        #endregion Nested Classes
    }
}
