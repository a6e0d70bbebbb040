using System;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.XPath;
using System.Linq;

using Velroren.Petrel.Log.IO.Basics;
using Velroren.Petrel.Log.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
	/// <summary>
	/// Holds at most one index channel, kept at position 0, plus an ordered list of data channels.
	/// Channel codes must be unique across both lists.
	/// </summary>
	public class ChannelSection : Section
	{
		private readonly NamedIndexCollection<IDataChannel> m_DataChannels;
		private readonly NamedIndexCollection<IIndexChannel> m_IndexChannels;
		/// <summary>
		/// When this is set, the section mirrors the reference section's channels. It is refilled
		/// whenever that section closes its edit and cleared whenever it opens one.
		/// </summary>
		private readonly ChannelSection m_ReferenceSection;

		/// <summary>
		/// Default page holds 1024 rows, and only one page is kept in memory at a time.
		/// </summary>
		private int m_FrameCountInPage = 1024;
		private BulkData m_BulkData;
		private bool m_IsEditable = true;
		private int m_PageCountToKeepInMemory = 1;
		private LasFile m_LasFile;
		private LasWriterConfiguration m_LasWriterCofiguration;
	
		protected internal ChannelSection(string sectionName) : base(sectionName)
		{
			this.m_DataChannels = new NamedIndexCollection<IDataChannel>();
			this.m_IndexChannels = new NamedIndexCollection<IIndexChannel>();
		}
	
		protected internal ChannelSection(string sectionName, ChannelSection referenceSection) : base(sectionName)
		{
			if (referenceSection == null)
			{
				throw new ArgumentNullException(SR.ArgumentNull);
			}

			// A section named with the curve section name cannot serve as a reference.
			if (referenceSection.Name.Equals(SR.CurveSection))
			{
                throw new ArgumentException(SR.InvalidReferenceDefinition);
			}

			this.m_ReferenceSection = referenceSection;
			this.m_ReferenceSection.EditOpened += new EventHandler(this.ReferenceSectionEditOpened);
			this.m_ReferenceSection.EditClosed += new EventHandler(this.ReferenceSectionEditClosed);

			this.m_DataChannels = new NamedIndexCollection<IDataChannel>();
			this.m_IndexChannels = new NamedIndexCollection<IIndexChannel>();
            // The definitions are copied once now, and after that only when the reference section
            // closes its edit.
            LasWriterHelper.CopyChannelDefinition(referenceSection, this);
		}

		public bool IsReferenced
		{
            get
			{
				if (m_ReferenceSection != null)
					return true;
				else
					return false;
			}
		}

        public bool IsEditable
        {
            get
            {
                return m_IsEditable;
            }
            internal set
            {
                m_IsEditable = value;
            }
        }

		public int FrameCountInPage
		{
			get
			{
				return m_FrameCountInPage;
			}
			set
			{
				m_FrameCountInPage = value;
			}
		}

		public bool FileCaching
		{
			get;
			set;
		}

		internal BulkData BulkData
		{
			get
			{
				return m_BulkData;
			}
			set
			{
				m_BulkData = value;
			}
		}

		internal int PageCountToKeepInMemory
		{
			get
			{
				return m_PageCountToKeepInMemory;
			}
		}

		internal ChannelSection ReferencedSection
		{
			get { return m_ReferenceSection; }
		} 

		internal Section Parent
		{
			get;
			set;
		}
        
        #region CreateChannelMethods

		/// <summary>
		/// Create IndexChannel instance.
		/// </summary>
		/// <param name="code">The unique identifier for the channel.</param>
		/// <param name="unit">The unit of measurement.</param>
		/// <param name="format">The export format.</param>
		/// <param name="logCode">The log code.</param>
		/// <param name="description">Detailed information about the channel.</param>
		/// <param name="isRegular">Indicates whether the index values are regular.</param>
		/// <param name="spacing">The interval between index values.</param>
		/// <param name="startIndex">The first index value.</param>
		/// <param name="dataType">The data type of the index channel.</param>
		/// <param name="isTimeIndex">Indicates whether the index is time based.</param>
		/// <returns></returns>
		public IndexChannel CreateIndexChannel(string code, string unit, LasDataFormat format, string logCode, string description, bool isRegular, double spacing, double startIndex, Type dataType,bool isTimeIndex)
		{
			IndexChannel indexChannel = null;
            // The file version decides which concrete channel type is built. The LasFile is looked
            // up through ServiceProvider, which must be set before the first call.
            if (this.IsLasFile20())
			{
                indexChannel = new IndexChannel(code, unit, format, logCode, description, isRegular, spacing, startIndex, dataType,isTimeIndex);
            }
            else
            {
                indexChannel = new IndexChannel30(code, unit, format, logCode, description, isRegular, spacing, startIndex, dataType, isTimeIndex);
            }
			return indexChannel;
		}

		/// <summary>
        /// Create IndexChannel instance.
		/// </summary>
		/// <param name="code">The unique identifier for the channel.</param>
		/// <param name="unit">The unit of measurement.</param>
		/// <param name="format">The export format.</param>
		/// <param name="logCode">The log code.</param>
		/// <param name="description">Detailed information about the channel.</param>
        /// <param name="dataType">The data type of the index channel.</param>
        /// <returns></returns>
		public IndexChannel CreateIndexChannel(string code, string unit, LasDataFormat format, string logCode, string description, Type dataType)
		{
			IndexChannel indexChannel = null;
            if (this.IsLasFile20())
			{
                indexChannel = new IndexChannel(code,unit,format,logCode,description,dataType);
            }
            else
            {
                indexChannel = new IndexChannel30(code, unit, format, logCode, description, dataType);
            }
			return indexChannel;
		}

		/// <summary>
		/// Create DataChannel instance.
		/// </summary>
		/// <param name="code">The unique identifier for the channel.</param>
		/// <param name="unit">The unit of measurement.</param>
        /// <param name="logCode">The log code.</param>
        /// <param name="count">The number of values for each frame.</param>
		/// <param name="format">The export format.</param>
		/// <param name="description">Detailed information about the channel.</param>
		/// <param name="dataType">The data type of the channel.</param>
		/// <returns></returns>
		public DataChannel CreateDataChannel(string code,string unit,string logCode,int count,LasDataFormat format,string description,Type dataType)
		{
			DataChannel dataChannel = null;
            if (this.IsLasFile20())
			{
                dataChannel = new DataChannel(code, unit, logCode, count, format, description, dataType);
            }
            else
            {
                dataChannel = new DataChannel30(code, unit, logCode, count, format, description, dataType);
            }
			return dataChannel;
		}

		/// <summary>
        /// Create DataChannel instance.
        /// </summary>
        /// <param name="code">The unique identifier for the channel.</param>
        /// <param name="unit">The unit of measurement.</param>
        /// <param name="logCode">The log code.</param>
        /// <param name="format">The export format.</param>
        /// <param name="description">Detailed information about the channel.</param>
        /// <param name="secondaryIndexChannels">The secondary index channel associated with the dimension of the data channel.</param>
		/// <param name="dataType">The data type of the channel.</param>
		/// <returns></returns>
        public DataChannel CreateDataChannel(string code, string unit, string logCode, LasDataFormat format, string description, IEnumerable<SecondaryIndexChannel> secondaryIndexChannels, Type dataType)
		{
			DataChannel dataChannel = null;
            if (this.IsLasFile20())
			{
                dataChannel = new DataChannel(code, unit, logCode, format, description, secondaryIndexChannels, dataType);
            }
            else
            {
                dataChannel = new DataChannel30(code, unit, logCode, format, description, secondaryIndexChannels, dataType);
            } 
			return dataChannel;
		}
        #endregion
        
        #region ManipulateChannel
        /// <summary>
        /// Set an index channel for this section.
        /// </summary>
        /// <param name="indexChannel">The index channel to be set.</param>
        /// <exception cref="ArgumentNullException">The given channel is null</exception>
        /// <exception cref="ArgumentException">The None of channel has the same code with another</exception>
        /// <exception cref="InvalidOperationException">The ChannelSection is non-Editable</exception>
        public void SetIndexChannel(IIndexChannel indexChannel)
        {
            if (m_IsEditable)
            {
                if (indexChannel == null || String.IsNullOrEmpty(indexChannel.Code))
                {
                    throw new ArgumentNullException(SR.ArgumentNull);
                }

                // Check channel code is a reserved keyword or not.
                XPathNavigator reservedKeyWords = LasWriterHelper.GetReservedKeywordNavigator();
                // Reserved words are checked per section name, so the same code can be allowed in
                // one section and rejected in another.
                if (LasWriterHelper.IsReservedKeyWord(reservedKeyWords, this.Name, indexChannel.Code))
                {
                    throw new ArgumentException(SR.ReservedKeyWordException);
                }

                Channel lChannel = indexChannel as Channel;
                if (lChannel != null)
                {
                    // Parent is assigned before the duplicate check, so a channel that is rejected
                    // still has this section as its parent.
                    lChannel.Parent = this;

                    // Check the channel name is exist in another channel or not. If so, Throw a 
                    // ItemAlreadyExistException.
                    if (m_IndexChannels.Contains(lChannel.Code))
                    {
                        throw new ArgumentException(SR.ItemAlreadyExistException);
                    }
                    else if (m_DataChannels.Contains(lChannel.Code))
                    {
                        throw new ArgumentException(SR.ItemAlreadyExistException);
                    }
                }
                
                // Replaces any existing index channel rather than adding a second one, which keeps
                // the single index channel at position 0.
                if (m_IndexChannels.Count > 0)
				{
                    m_IndexChannels.RemoveAt(0);
				}

                m_IndexChannels.Insert(0, indexChannel);
            }
            else
            {
                throw new InvalidOperationException(SR.ChannelSectionNonEditableException);
            }
        }

        /// <summary>
        /// Get the index channel for this section.
        /// </summary>
        /// <returns>IIndexChannel instance if exist, otherwise null.</returns>
        public IIndexChannel GetIndexChannel()
        {
            // Returns null when the stored channel is an IIndexChannel that is not an
            // IndexChannel.
            if (m_IndexChannels.Count > 0 && m_IndexChannels[0] is IndexChannel)
            {
                return m_IndexChannels[0];
            }

            return null;
        }

        /// <summary>
        /// Add a data channel to this section.
        /// </summary>
        /// <param name="dataChannel">The IDataChannel instance to be added.</param>
        /// <exception cref="ArgumentNullException">The channel to be added is null.</exception>
        /// <exception cref="InvalidOperationException">The ChannelSection is non-Editable.</exception>
        public void AddDataChannel(IDataChannel dataChannel)
        {
            if (m_IsEditable)
            {
                if (dataChannel == null || String.IsNullOrEmpty(dataChannel.Code))
                {
                    throw new ArgumentNullException(SR.ArgumentNull);
                }

                // Check channel code is a reserved keyword or not.
                XPathNavigator reservedKeyWords = LasWriterHelper.GetReservedKeywordNavigator();
                if (LasWriterHelper.IsReservedKeyWord(reservedKeyWords,this.Name,dataChannel.Code))
                {
                    throw new ArgumentException(SR.ReservedKeyWordException);
                }

                Channel lChannel = dataChannel as Channel;
                if (lChannel != null)
                {
                    lChannel.Parent = this;

                    // Check the channel name is exist in another channel or not. If so, Throw a 
                    // ItemAlreadyExistException.
                    if (m_IndexChannels.Contains(lChannel.Code))
                    {
                        throw new ArgumentException(SR.ItemAlreadyExistException);
                    }
                    else if (m_DataChannels.Contains(lChannel.Code))
                    {
                        throw new ArgumentException(SR.ItemAlreadyExistException);
                    }
                }

                m_DataChannels.Add(dataChannel);
            }
            else
            {
                throw new InvalidOperationException(SR.ChannelSectionNonEditableException);
            }
        }
		
		/// <summary>
		/// Get the IEnumerable<IDataChannel> instance for this section.
		/// </summary>
		/// <returns>IEnumerable<IDataChannel> instance.</returns>
		public IEnumerable<IDataChannel> GetDataChannels()
		{
            return m_DataChannels;
		}

		/// <summary>
		/// Remove a IChannel instance from this section.
		/// </summary>
		/// <param name="channel">The IChannel instance to be removed.</param>
		/// <returns>True if the channel was successfully removed , otherwise false.</returns>
		/// <exception cref="ArgumentNullException">The given channel is null.</exception>
		/// <exception cref="InvalidOperationException">The ChannelSection is non-Editable.</exception>
		public bool RemoveChannel(IChannel channel)
		{
			if (m_IsEditable)
			{
				if (channel == null || String.IsNullOrEmpty(channel.Code))
				{
					throw new ArgumentNullException(SR.ArgumentNull);
				}

				// Check if it's an index channel
				if (m_IndexChannels.Contains((channel as IChannel).Code))
				{
					// The index channel is removed by its code, while a data channel is removed by
					// its instance. A different object that shares a data channel's code can
					// therefore return false.
					return m_IndexChannels.Remove((channel as IChannel).Code);
				}
				// Check if it's a data channel
				else if (m_DataChannels.Contains((channel as IChannel).Code))
				{
					return m_DataChannels.Remove(channel as IDataChannel);
				}
				else
				{
					return false;
				}
			}
			else
			{
				throw new InvalidOperationException(SR.ChannelSectionNonEditableException);
			}
		}

		/// <summary>
		/// Remove a IChannel instance from this section based on the given channel name.
		/// </summary>
		/// <param name="name">The name of channel to be removed.</param>
		/// <returns>True if the channel was successfully removed , otherwise false.</returns>
		/// <exception cref="ArgumentNullException">The given channel is null.</exception>
		/// <exception cref="InvalidOperationException">The ChannelSection is non-Editable.</exception>
		public bool RemoveChannelByName(string name)
		{
			if (m_IsEditable)
			{
				if (string.IsNullOrEmpty(name))
				{
					throw new ArgumentNullException(SR.ArgumentNull);
				}

				// Check if it's an index channel
				if (m_IndexChannels.Contains(name))
				{
					return m_IndexChannels.Remove(name);
				}
				// Check if it's a data channel
				else if (m_DataChannels.Contains(name))
				{
					return m_DataChannels.Remove(name);
				}
				else
				{
					return false;
				}
			}
			else
			{
				throw new InvalidOperationException(SR.ChannelSectionNonEditableException);
			}
		}

		/// <summary>
		/// Get a data channel with a given code name.
		/// </summary>
		/// <param name="code"> The channel code name.</param>
		/// <returns></returns>
		public IDataChannel GetDataChannelByCode(string code)
		{
            if (String.IsNullOrEmpty(code))
            {
                throw new ArgumentNullException(SR.ArgumentNull);
            }
                
            if (m_DataChannels.Contains(code))
            {
                return m_DataChannels[code];
            }
            else
            {
                return null;
            }
		}

		/// <summary>
		/// Get a data channel at a given position.
		/// </summary>
		/// <param name="index"> The position of the channel.</param>
		/// <returns></returns>
		public IDataChannel GetDataChannelByIndex(int index)
		{
			if (index >= 0 && index < m_DataChannels.Count)
			{
				return m_DataChannels[index];
			}
			else
			{
				throw new ArgumentOutOfRangeException(SR.IndexOutOfRangeException);
			}
		}
        #endregion
        
        #region BulkDataMethods

		/// <summary>
		/// Creates an editable state. 
		/// </summary>
		/// <exception cref="InvalidOperationException">The given section is a reference section, and it connot be opened for edit.</exception>
		public void OpenEdit()
		{
			// A referencing section follows its reference's edit state through events and cannot
			// change that state itself.
			if (m_ReferenceSection != null)
			{
				throw new InvalidOperationException(SR.OperationOnReferencedSection);
			}

			this.IsEditable = true;
			// Fires EditOpened, which clears the channels of every section referencing this one.
			this.OnEditModeChanged(ChannelSectionStatus.Open);
		}

		/// <summary>
		/// Closes an editable state. 
		/// </summary>
		/// <exception cref="InvalidOperationException">The given section is a reference section, and it connot be closed for edit.</exception>
		public void CloseEdit()
		{
			if (m_ReferenceSection != null)
			{
				throw new InvalidOperationException(SR.OperationOnReferencedSection);
			}

			this.IsEditable = false;
			// Referencing sections copy the definitions again before the row store is rebuilt from
			// the final channel set.
			this.OnEditModeChanged(ChannelSectionStatus.Close);
			// A new, empty row store replaces any previous one each time editing closes.
			m_BulkData = CreateBulkData();
		}

		/// <summary>
		/// Prints the ~CURVE/~CUSTOM/~OTHER Section.
		/// </summary>
		/// <returns>a string which contains the ~CURVE/~CUSTOM/~OTHER section</returns>
		public override string ToString()
		{
			// Returns an empty string until a LasFile and a LasWriterConfiguration can both be
			// resolved.
			m_LasFile = ServiceProvider.GetService(typeof(LasFile)) as LasFile;
			if (m_LasFile != null)
			{
				m_LasWriterCofiguration = m_LasFile.ServiceProvider.GetService(typeof(LasWriterConfiguration)) as LasWriterConfiguration;
			}

			if (m_LasFile == null || m_LasWriterCofiguration == null)
			{
				return String.Empty;
			}
			
			// Format the section name.
			String sectionName = "~" + SR.CURVE;

			// If this channel section belongs to a LasDataSet, we should check 
			// this channel section is in what index.
			if (Parent is LasDataSet)
			{
				LasDataSet dataSet = Parent as LasDataSet;
				if (dataSet.IndexerCount > 0)
				{
					// When the section is in a data set with indexers, a CurrentIndex of 0 or less
					// still prints as [1].
					if (dataSet.CurrentIndex > 0)
					{
						sectionName = "~" + LasWriterHelper.ConvertFirtsLetterToUpperCase(dataSet.ChannelSection.Name) + "[" + dataSet.CurrentIndex.ToString(CultureInfo.InvariantCulture) + "]";
					}
					else
					{
						sectionName = "~" + LasWriterHelper.ConvertFirtsLetterToUpperCase(dataSet.ChannelSection.Name) + "[1]";
					}
				}
				else
				{
					sectionName = "~" + LasWriterHelper.ConvertFirtsLetterToUpperCase(dataSet.ChannelSection.Name);
				}
			}

			List<Channel> channels = new List<Channel>();

			// Validate this channel section against ~O section in LCVS rule folder.
			if (m_LasWriterCofiguration.ValidateAgainstLasCertify)
			{
				// Validation problems go into the file's Errors list and are not thrown, so
				// printing still goes ahead.
				ValidateChannelSection();
			}
            
            this.GetAllChannels(ref channels);
			if (channels != null && channels.Count > 0)
			{
				return SectionHelper.FormatChannelMetaData(channels, sectionName, this.Comments);
			}
			else
			{
				return String.Empty;
			}
		}
		#endregion

		internal bool IsChannelExist(Channel channel)
		{
			if (channel is DataChannel)
			{
				return m_DataChannels.Contains(channel as IDataChannel);
			}

			return channel is IndexChannel && m_IndexChannels.Contains(channel as IIndexChannel);
		}

		private void ValidateChannelSection()
		{
			// The required channel section is skipped here. Every other section is flagged when it
			// has no index channel or no data channels.
			if (!this.Equals(LasWriterHelper.GetRequiredChannelSection(m_LasFile)))
			{
				String sectionName;
				LasDataSet dataSet = Parent as LasDataSet;
				if (dataSet != null && dataSet.IndexerCount > 0)
				{
					sectionName = this.Name + "[" + dataSet.CurrentIndex.ToString(CultureInfo.InvariantCulture) + "]";
				}
				else
				{
					sectionName = this.Name;
				}

				if (!(GetIndexChannel() is IndexChannel))
				{
					m_LasFile.Errors.Add(new ArgumentException(sectionName + SR.IndexChannelNullException));
				}

				// This assumes the data channel collection can be cast to IList.
				if ((GetDataChannels() as IList<IDataChannel>).Count <= 0)
				{
					m_LasFile.Errors.Add(new ArgumentException(sectionName + SR.DataChannelNullException));
				}
			}
		}

		private void GetAllChannels(ref List<Channel> channels)
		{
			if (GetIndexChannel() != null)
			{
				// The index channel comes first so that the printed header matches the column
				// order used in CreateBulkData.
				channels.Insert(0, GetIndexChannel() as IndexChannel);
			}

			foreach (Channel channel in GetDataChannels())
			{
				channels.Add(channel);
			}
		}

		private bool IsLasFile20()
		{
            if (m_LasFile == null)
            {
                m_LasFile = this.ServiceProvider.GetService(typeof(LasFile)) as LasFile;
            }
			if (m_LasFile is LasFile20)
			{
				return true;
			}

			return false;
		}

		private void ReferenceSectionEditClosed(object sender, EventArgs e)
		{
			if (m_ReferenceSection != null)
			{
				LasWriterHelper.CopyChannelDefinition(m_ReferenceSection, this);
			}
		}

		private void ReferenceSectionEditOpened(object sender, EventArgs e)
		{
			if (m_ReferenceSection != null)
			{
				m_IndexChannels.Clear();
				m_DataChannels.Clear();
			}
		}

        internal BulkData CreateBulkData()
        {
            // Each channel is given its byte offset within the row. For example, column sizes of 8
            // and 4 give offsets 0 and 8, and a frameSize of 12.
            Int32 frameSize = 0;
            int indexChannelCount = 0;
            string nullValue = String.Empty;
            LasFile lasFile;

            if (this.ServiceProvider != null)
            {

                lasFile = this.ServiceProvider.GetService(typeof(LasFile)) as LasFile;
                // When ServiceProvider is null, the null value stays empty and the channels get a
                // zero-length null marker.
                var v = lasFile.WellSection.NullReference.Value;
                if (v is double)
                {
                    // The invariant culture keeps the decimal separator as '.', whatever the
                    // machine's locale.
                    nullValue = ((double)v).ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    nullValue = v.ToString();
                }
            }

            // Creat a bulkdata instance for this channel section.
            // Convert the NullValue to a Char[]
            System.Text.ASCIIEncoding encode = new ASCIIEncoding();
            // ASCII encoding turns any non-ASCII character into '?'.
            byte[] nullValueByte = encode.GetBytes(nullValue.ToCharArray());

            List<IBulkDataColumn> bulkDataColumns = new List<IBulkDataColumn>();
            
            // Convert the channel in this section to IBulkDataColumn for use in bulkdata.
            foreach (Channel channel in m_IndexChannels)
            {
                channel.InitializeBulk(frameSize, indexChannelCount, nullValueByte);
                frameSize += channel.ColumnSize;
                bulkDataColumns.Add(channel);     
                // The column ordinal keeps counting past the index channels, so data channels are
                // numbered after them.
                indexChannelCount++;
            }

            foreach (Channel channel in m_DataChannels)
            {
                channel.InitializeBulk(frameSize, indexChannelCount, nullValueByte);
                frameSize += channel.ColumnSize;
                bulkDataColumns.Add(channel);
                indexChannelCount++;
            }

            // The store starts with zero rows.
            BulkData bulkData = new BulkData(bulkDataColumns, 0, frameSize, this.FrameCountInPage, this.PageCountToKeepInMemory,this.FileCaching);
            return bulkData;
        }

        internal event EventHandler EditClosed;
        internal event EventHandler EditOpened; 

        internal void OnEditModeChanged(ChannelSectionStatus mode)
        {
            EventHandler handler = null;
            // Any other status raises no event.
            if (mode.Equals(ChannelSectionStatus.Open))
            {
                handler = EditOpened;
            }

            else if (mode.Equals(ChannelSectionStatus.Close))
            {
                handler = EditClosed;
            }

            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }
	}
}
