/*
 * Holds one LAS channel section's index and data channels and loads their curve values in buffered
 * chunks. Every load gets its collaborators (reader, file info, configuration and parser) from the
 * ServiceProvider, so that must be set before LoadBulkDataBuffer is called. LoadBulkDataBuffer
 * filters the section's channels, then reads either by frame number or by index value. The index
 * path turns a fixed-spacing interval into frame positions and reuses the frame-number reader,
 * while variable spacing scans index values one frame at a time. Each buffer starts by emptying
 * every channel except secondary-index ones, AppendData splits the parsed text into channel
 * buffers and sets frame offsets, and the reader's NewDataArrived and BufferFull events follow
 * chunks and buffers, with a true return stopping the load. The reader's IsBusy and
 * IsRealTimeReadOn flags coordinate a clear or a frame-number load with a running real-time read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Velroren.Petrel.Log.Basics;
using Velroren.Petrel.Log.IO.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Instance of this type is returned by LasFileInfo.ChannelSections property.  
    /// Encapsulates all the channels found in a LAS file including the curve definition section
    /// (the equivalent section header in a WellLogML file is log header) to the end of the curve
    /// data section.  An encapsulation of all the channels found in the Curve Data Section of a LAS file.
    /// </summary>
    /// <example> 
    /// In this example, the data reader channels contained in one of the ChannelSections within the LAS file are listed
    /// to the console.
    /// <code lang="CS">   
    /// using Velroren.Petrel.Log.Basics;
    /// using Velroren.Petrel.Log.IO;
    /// using Velroren.Petrel.Log.IO.Las;
    /// using System.Collections.Generic;
    /// using System; 
    /// 
    /// namespace LasFileConsoleTester
    /// {
    ///     public class LasFileExample
    ///     {
    ///         public void LoadLasFileData(string inputFile)
    ///         {
    ///             LasReader reader = new LasReader(new LasConfiguration());
    ///             LasFileInfo lasInfo = (LasFileInfo)reader.GetMetadata(inputFile);
    ///             LocationInfo locationInfo = lasInfo.LocationInfo;
    ///             LogInfo logInfo = lasInfo.TryGetLogInfo();
    ///             ChannelSectionInfo channelSection =  (ChannelSectionInfo)lasInfo.ChannelSections[0];        
    ///             IDataChannel channel = channelSection.Channels[0] as IDataChannel;
    ///             reader.LoadBulkData(channel);
    /// 
    ///             for (int frame = 0; frame < channel.Count; frame++)
    ///             {
    ///                 // convert to Log value type and print to console
    ///                 double Value = Convert.ToDouble(channel[frame]);
    ///                 Console.WriteLine(Value);
    ///             }
    ///         }
    ///     }
    /// }
    ///  </code> 
    /// </example>
    public sealed class ChannelSectionInfo : SectionInfo, IBulkDataReader, IEnumerable<IChannel>
    {
        /// <summary>
        /// Data channel collection owned by the section. ValueChannels returns this same instance,
        /// not a copy, so changes made through it change the section. Dispose sets it to null.
        /// </summary>
        private NamedIndexCollection<IDataChannel> m_DataChannels = null;
        /// <summary>
        /// Index channel collection, returned as is by IndexChannels after Parent is stamped on
        /// each entry. Dispose sets it to null.
        /// </summary>
        private NamedIndexCollection<IIndexChannel> m_IndexChannels = null;

        /// <summary>
        /// The section name goes to the base type. The two collections are stored as given, so the
        /// caller and the section share them from then on.
        /// </summary>
        internal ChannelSectionInfo(string sectionName, NamedIndexCollection<IIndexChannel> indexChannels, NamedIndexCollection<IDataChannel> dataChannels)
            : base(sectionName)
        {
            // Both collections are required because the accessors, the indexer and the loads
            // enumerate them without null checks.
            if (indexChannels == null || dataChannels == null)
            {
                throw new ArgumentNullException(SR.ChannelPropertiesIsNull);
            }
            m_IndexChannels = indexChannels;        // Index channels
            m_DataChannels = dataChannels;          // Data channels
        }

        #region Overrides

        /// <summary>
        /// Returns the service provider of this object of this type.
        /// </summary>
        public override IServiceProvider ServiceProvider
        {
            // Pass-through to the base. The load and clear methods get LasReader, LasFileInfo,
            // LasConfiguration and LasFileParser from this provider, so it must be set before any
            // of them runs.
            get { return base.ServiceProvider; }
            set { base.ServiceProvider = value; }
        }

        /// <summary>
        /// Gets a channel by its name, searching the index channels first and then the data channels.
        /// Returns null when no channel has that name.
        /// </summary>
        /// <param name="channelName">The name of the channel object to return.</param>
        public IChannel this[string channelName]
        {
            get
            {
                // Index channels are searched first, so when an index channel and a data channel
                // share a name, the index channel is returned.
                IChannel channel = null;

                try
                {
                    channel = m_IndexChannels[channelName];
                }
                catch (KeyNotFoundException)
                {
                    // m_IndexChannels[channelName] in case if the channel is not found.
                }

                // Reached when the index lookup threw, or returned null without throwing. A miss
                // in the data channels ends with null rather than an exception.
                if (channel == null)
                {
                    try
                    {
                        channel = m_DataChannels[channelName];
                    }
                    catch (KeyNotFoundException)
                    {
                        // m_DataChannels[channelName] in case if the channel is not found.
                        return null;
                    }
                }

                return channel;
            }
        }
        #endregion

        #region Channels

        /// <summary>
        /// Gets all channels within this section, index channels first followed by data channels.
        /// </summary>
        public NamedIndexCollection<IChannel> Channels
        {
            get
            {
                // A new collection is built on every access, so ChannelCount, both enumerators and
                // clearDataBuffer each rebuild it. Adding to or removing from the returned
                // collection does not change the section.
                NamedIndexCollection<IChannel> channels = new NamedIndexCollection<IChannel>();
                // Each channel must be a ChannelInfo, or the casts throw InvalidCastException.
                // Parent is set here so every channel handed out points back to this section.
                foreach (IChannel channel in m_IndexChannels)
                {
                    ((ChannelInfo)channel).Parent = this;
                    channels.Add(channel);
                }
                foreach (IChannel channel in m_DataChannels)
                {
                    // Data channels with elements also get Parent set on each element, which is
                    // the same rule ValueChannels follows.
                    if (((ChannelInfo)channel).Count > 0)
                    {
                        for (int i = 0; i < ((ChannelInfo)channel).Count; i++)
                        {
                            ((ChannelInfo)channel)[i].Parent = this;
                        }
                    }
                    ((ChannelInfo)channel).Parent = this;
                    channels.Add(channel);
                }

                return channels;
            }
        }

        /// <summary>
        /// Gets all index channels encapsulated by this object type in which the index channels are found in this channel section.
        /// </summary>
        public NamedIndexCollection<IIndexChannel> IndexChannels
        {
            get
            {
                // Stamps Parent, then returns the live field rather than a copy.
                foreach (ChannelInfo channel in m_IndexChannels)
                {
                    channel.Parent = this;
                }
                return m_IndexChannels;
            }
        }
        /// <summary>
        /// Gets all data channels (value channels) encapsulated by this object type for each of the channel definition found in this channel section.
        /// </summary>
        public NamedIndexCollection<IDataChannel> ValueChannels
        {
            get
            {
                // Elements of each data channel get Parent as well as the channel itself, the same
                // as in Channels.
                foreach (ChannelInfo channel in m_DataChannels)
                {
                    if (channel.Count > 0)
                    {
                        for (int i = 0; i < channel.Count; i++)
                        {
                            channel[i].Parent = this;
                        }
                    }
                    channel.Parent = this;
                }
                return m_DataChannels;
            }
        }

        /// <summary>
        /// Gets the number of channel elements contained in this channel section info.
        /// </summary>
        public int ChannelCount
        {
            get
            {
                // Index plus data channels, found by building the whole combined collection.
                return Channels.Count;
            }
        }

        #endregion

        #region IBulkDataReader Members
        
        /// <summary>
        /// This method is used to read curve values into the data buffer for each data channel
        /// </summary>
        /// <remarks>
        /// This method can raise various version of NewDataArrived and BufferFull events.
        /// The number of index value to be loaded at a time depends on the configured buffer size.
        /// This member function loads curve values of all data channels encapsulated in this instance into memory.
        /// </remarks>
        public void LoadBulkDataBuffer()
        {
            // IsBusy is raised before anything else. A real-time frame read checks it after each
            // chunk that returns data and stops there.
            LasReader reader = LasReaderHelper.GetService<LasReader>(ServiceProvider);
            reader.IsBusy = true;
            try
            {
                LasFilter tempfilter = null;
                LasFileInfo lasFileInfo = LasReaderHelper.GetService<LasFileInfo>(ServiceProvider);
                if (lasFileInfo == null)
                {
                    throw new InvalidOperationException(SR.LasFileMetaDataNotLoaded);
                }
                // Metadata must be fully loaded. A missing file info and a pending status both end
                // with the same exception, before any channel is touched.
                if (lasFileInfo.LoadStatus.Equals(LoadStatus.MetadataPending))
                {
                    throw new InvalidOperationException(SR.LasFileMetaDataNotLoaded);
                }
                if (lasFileInfo.ChannelSections.Count <= 0)
                {
                    throw new InvalidOperationException(SR.NoChannelSections);
                }

                LasConfiguration channelLoadOptions = LasReaderHelper.GetService<LasConfiguration>(ServiceProvider);
                LasReaderHelper.CheckAndUpdateIntervalInfo(channelLoadOptions);
                // With no configured filter a default LasFilter is used. FilterInChannels then
                // fills filteredChannels with the channels of this section, found by Name, that
                // pass the filter.
                tempfilter = (channelLoadOptions.Filter == null) ? new LasFilter() : channelLoadOptions.Filter;
                List<IChannel> filteredChannels = new List<IChannel>();
                LasReaderHelper.FilterInChannels(ref tempfilter, ref filteredChannels, Name, ServiceProvider);
                // A load that selects nothing still raises LoadCompleted, with an empty error
                // list, so listeners see it complete.
                if (filteredChannels.Count == 0)
                {
                    reader.raiseLoadCompleted(LoadType.Bulk, new Collection<Exception>());
                    return;
                }
                // Row-count mismatches found while reading are collected here instead of being
                // thrown, and are handed to LoadCompleted at the end.
                ICollection<Exception> cumulativeLoadErrors = new Collection<Exception>();
                readBulkDataAndRaiseEvents(filteredChannels, channelLoadOptions.IntervalInfo, cumulativeLoadErrors);
                // IsBusy is cleared in all cases, including exceptions and an empty filter result.
                reader.raiseLoadCompleted(LoadType.Bulk, cumulativeLoadErrors);            
            }
            finally
            {
                reader.IsBusy = false;
            }
        }

        /// <summary>
        /// Clears the curve values for all Data Channels from the current buffer.
        /// </summary>
        /// <remarks>
        ///  Clears the current buffered curve values for all data channels.
        /// </remarks>
        public void ClearBulkDataBuffer()
        {
            // Setting IsBusy makes a running real-time read stop at its next IsBusy check and
            // clear IsRealTimeReadOn. The loop below polls every 15 ms until that happens, so
            // buffers are not removed while a real-time read is still appending to them.
            LasReader reader = LasReaderHelper.GetService<LasReader>(ServiceProvider);
            reader.IsBusy = true;
            while (reader.IsRealTimeReadOn)
            {
                Thread.Sleep(15);
            }
            ChannelInfo tempChannel;
            foreach (IChannel channel in Channels)
            {
                tempChannel = channel as ChannelInfo;
                // A channel whose Code contains SR.SecondaryIndex keeps its values. Every other
                // channel is emptied.
                if (!channel.Code.Contains(SR.SecondaryIndex))
                {
                    tempChannel.Remove();
                }
            }
            reader.IsBusy = false;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Reads data into the owner channel section's data channel buffers.
        /// </summary>
        /// <param name="channels">Channels to read from the file.</param>
        /// <param name="intervalInfo">Interval used for constructing data array.</param>
        /// <param name="loadErrors">List of errors, if any.</param>
        private void readBulkDataAndRaiseEvents(List<IChannel> channels, IntervalInfo intervalInfo, ICollection<Exception> loadErrors)
        {
            // An empty selection reads nothing and raises no events here.
            if (channels.Count <= 0)
            {
                return;
            }

            // Frame-number intervals first wait for any real-time read to end. The frame reader is
            // then called with zero positions and int.MinValue sentinels, which tell it to take
            // the range from IntervalInfo and the sizes from the configuration.
            if (intervalInfo.IntervalType.Equals(IntervalType.FrameNumber))
            {
                LasReader reader = LasReaderHelper.GetService<LasReader>(ServiceProvider);                
                while (reader.IsRealTimeReadOn)
                {
                    Thread.Sleep(15);
                }
                readBulkDataByFrameNumber(channels, loadErrors, 0, 0, int.MinValue, int.MinValue, false);
                return;
            }
            // Any other interval type is read by index value.
            readBulkDataByIndexValue(channels, loadErrors);
        }

        /// <summary>
        /// Reads bulk data based on the frame number.
        /// </summary>
        /// <param name="sortedChannels">Sorted list of channels.</param>
        /// <param name="loadErrors">List of cumulative errors.</param>
        /// <param name="startFramePosition">Start position of the frame.</param>
        /// <param name="stopFramePosition">Last position of the frame.</param>
        /// <param name="dataInterval">Data interval.</param>
        /// <param name="bufferSize">Size of the bufffer.</param>
        /// <param name="isRealTimeData">Flag to specify read for the real time data.</param>
        internal void readBulkDataByFrameNumber(List<IChannel> sortedChannels, ICollection<Exception> loadErrors, long startFramePosition,
                    long stopFramePosition, int dataInterval, int bufferSize, bool isRealTimeData)
        {
            // Reads the frame range in buffers of maxBufferSize frames. A buffer may be split into
            // chunks of loopFor frames, each followed by a NewDataArrived event.
            LasConfiguration channelLoadOptions = LasReaderHelper.GetService<LasConfiguration>(ServiceProvider);
            LasFileParser las = LasReaderHelper.GetService<LasFileParser>(ServiceProvider);
            LasReader lasReader = LasReaderHelper.GetService<LasReader>(ServiceProvider);
            IntervalInfo intervalInfo = channelLoadOptions.IntervalInfo;

            ArrayList tempBulkChannelData;
            long actualStopPosition;
            long actualStartPosition;
            long bufferStopPosition;
            long totalFramesToBeRead;            
            long maxBufferSize;
            long loopFor;
            int dataIntervalFrameNum;
            bool isNewBuffer = false;
            char lasDelimiter;
            StringBuilder errorString = new StringBuilder();
            int[] channelNameDataCount;
            int[] channelIndex;
            ChannelSectionInfo syncObject = this;

            // Locking the section keeps two frame reads on it from interleaving their buffer
            // clears and appends.
            lock (syncObject)
            {
                #region Initialization
                isNewBuffer = false;
                // int.MinValue marks a size argument as not supplied. The index-value path passes
                // real values for both arguments.
                maxBufferSize = bufferSize != int.MinValue ? bufferSize : channelLoadOptions.BufferSize;
                dataIntervalFrameNum = (dataInterval != int.MinValue) ? dataInterval : (int)intervalInfo.NewDataInterval;
                lasDelimiter = SectionProviderHelper.GetDelimiter(ServiceProvider);
                actualStopPosition = actualStartPosition = totalFramesToBeRead = bufferStopPosition = 0;
                // A zero buffer size reads nothing. Without this return, the buffer count below
                // would take a remainder by zero and throw.
                if (maxBufferSize == 0)
                {
                    return;
                }
                if (intervalInfo != null)
                {
                    // A defaulted call with a negative interval stop reads nothing. So does a
                    // reversed interval when the buffer size comes from the configuration.
                    if ((intervalInfo.Stop < 0 && stopFramePosition == 0)
                        || (intervalInfo.Stop < intervalInfo.Start && bufferSize.Equals(int.MinValue)))
                    {
                        return;
                    }
                }
                // Zero start and stop mean "use the interval", with negative bounds clamped to
                // frame 0. Explicit positions set IsRealTimeReadOn until the method ends. An
                // index-path call whose frames both come out as 0 also takes the interval branch.
                if (startFramePosition == 0 && stopFramePosition == 0)
                {
                    actualStartPosition = (long)(intervalInfo.Start < 0 ? 0 : intervalInfo.Start);
                    actualStopPosition = (long)(intervalInfo.Stop < 0 ? 0 : intervalInfo.Stop);
                }
                else
                {
                    actualStartPosition = startFramePosition;
                    actualStopPosition = stopFramePosition;
                    lasReader.IsRealTimeReadOn = true;
                }

                // loopFor is the chunk size for NewDataArrived. It is zero when the interval is
                // unset or larger than a buffer, which means one read per buffer. Example:
                // interval 100 with buffer 300 gives loopFor 100, so three chunks per buffer.
                if (dataIntervalFrameNum == 0 || dataIntervalFrameNum > maxBufferSize)
                {
                    loopFor = 0;
                }
                else
                {
                    loopFor = Convert.ToInt32(dataIntervalFrameNum);
                }

                // These arrays are filled once by GetChannelCountAndIndices and are passed
                // unchanged to every ReadBulkData call in this read.
                channelNameDataCount = new int[sortedChannels.Count];
                channelIndex = new int[sortedChannels.Count];
                LasReaderHelper.GetChannelCountAndIndices(sortedChannels, ref syncObject, ref channelNameDataCount, ref channelIndex,
                                                                    las.IsIndexInTwoColumns);
                long startFrame = actualStartPosition;
                #endregion

                // totalFramesToBeRead counts frames already read. The loop ends once it passes the
                // range length minus one, or when indicesLeft is false after a stop, a null read
                // or a cancelling event.
                while (totalFramesToBeRead <= actualStopPosition - actualStartPosition)
                {
                    // Number of buffers, rounded up and at least 1. Example: frames 0 to 999 (1000
                    // frames) with buffer 300 gives 1000/300 = 3 with remainder 100, so 4 buffers.
                    int bufferLoopBoundary = (int)((actualStopPosition - actualStartPosition + 1) < maxBufferSize ? 1 :
                                                              ((actualStopPosition - actualStartPosition + 1) % maxBufferSize == 0) ?
                                                              (actualStopPosition - actualStartPosition + 1) / maxBufferSize :
                                                              ((actualStopPosition - actualStartPosition + 1) / maxBufferSize) + 1);

                    bool indicesLeft = true;
                    for (int bufferloop = 1; bufferloop <= bufferLoopBoundary; bufferloop++)
                    {
                        // Each buffer starts empty, secondary-index channels aside, so each event
                        // carries only that buffer's values.
                        clearDataBuffer();
                        isNewBuffer = true;
                        indicesLeft = false;
                        bool isNewDataArived = false;
                        if (loopFor != 0)
                        {
                            // Last frame of this buffer, capped at the range end. Example:
                            // startFrame 900, buffer 300 and stop 999 give 999.
                            bufferStopPosition = ((startFrame + maxBufferSize) <= actualStopPosition) ? startFrame + maxBufferSize - 1 : actualStopPosition;
                            // Chunks in this buffer, rounded up. Example: 300 frames with loopFor
                            // 100 gives 3; 100 frames gives 1.
                            int numberOfIterations = (int)((bufferStopPosition - startFrame + 1) < loopFor ? 1 :
                                                            ((bufferStopPosition - startFrame + 1) % loopFor == 0) ?
                                                            (bufferStopPosition - startFrame + 1) / loopFor :
                                                            ((bufferStopPosition - startFrame + 1) / loopFor) + 1);
                            indicesLeft = false;
                            for (int realTimeLoop = 1; realTimeLoop <= numberOfIterations; realTimeLoop++)
                            {
                                // Chunk length is loopFor, cut first to what remains of the range
                                // and then to what remains of the buffer. Example: 950 of 1000
                                // frames read, startFrame 950, bufferStop 999 and loopFor 100 give
                                // 50.
                                long actualFramesToBeRead = ((totalFramesToBeRead + loopFor) > (actualStopPosition - actualStartPosition + 1)) ?
                                                                            (actualStopPosition - actualStartPosition + 1) - totalFramesToBeRead : loopFor;
                                {
                                    actualFramesToBeRead = ((startFrame + actualFramesToBeRead - 1) > bufferStopPosition) ?
                                                            (bufferStopPosition - startFrame + 1)
                                                            : actualFramesToBeRead;
                                }
                                tempBulkChannelData = las.ReadBulkData(Name, startFrame, actualFramesToBeRead, lasDelimiter,
                                                                                    channelNameDataCount, channelIndex, ref errorString);
                                // Non-empty error text becomes an InvalidDataException, with the
                                // text stored in its Data, added to loadErrors. The read carries
                                // on.
                                if (errorString.Length > 0)
                                {
                                    InvalidDataException ide = new InvalidDataException(string.Format(
                                        CultureInfo.InvariantCulture,
                                        SR.ChannelDataCountMismatchExceptionMessage, Name));
                                    ide.Data.Add(ide.Data.Count, errorString.ToString());
                                    loadErrors.Add(ide);
                                }
                                if (tempBulkChannelData != null)
                                {
                                    indicesLeft = true;
                                    isNewDataArived = true;
                                    // isNewBuffer is true only for the first chunk of a buffer.
                                    // AppendData therefore resets the start offset once and
                                    // extends the end offset for the chunks after it.
                                    AppendData(ref tempBulkChannelData, ref sortedChannels, lasDelimiter, startFrame, 0, isNewBuffer);
                                    if (!isRealTimeData)
                                    {
                                        // A true return stops the whole load. The chunk loop
                                        // breaks, isNewDataArived false makes the buffer loop
                                        // exit, and indicesLeft false ends the outer loop.
                                        if (lasReader.raiseNewDataArrived(sortedChannels.ToArray(), false))
                                        {
                                            indicesLeft = false;
                                            isNewDataArived = false;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // Real-time reads give way as soon as IsBusy is set, which
                                        // is how ClearBulkDataBuffer and LoadBulkDataBuffer make
                                        // them stop.
                                        if (lasReader.IsBusy)
                                        {
                                            indicesLeft = false;
                                            break;
                                        }
                                        if (lasReader.raiseNewDataArrived(sortedChannels.ToArray(), true))
                                        {
                                            indicesLeft = false;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // A null read means no rows came back, so all reading stops.
                                    indicesLeft = false;
                                    break;
                                }
                                isNewBuffer = false;
                                startFrame += actualFramesToBeRead;
                                totalFramesToBeRead += (int)actualFramesToBeRead;
                            }
                            // A real-time read handles one buffer per pass of the outer while loop
                            // and raises no BufferFull. A cancelled or empty buffer also leaves
                            // here.
                            if (!isNewDataArived || isRealTimeData)
                            {
                                break;
                            }
                            // BufferFull follows the buffer's chunk events. A true return stops
                            // the load.
                            if (lasReader.raiseBufferFull(sortedChannels.ToArray()))
                            {
                                indicesLeft = false;
                                break;
                            }
                            continue;
                        }
                        // Whole-buffer read of maxBufferSize frames, or of what is left. Example:
                        // startFrame 900, stop 999 and buffer 300 give 100.
                        long framesToBeRead = ((startFrame + maxBufferSize - 1) < actualStopPosition) ? maxBufferSize :
                                        (actualStopPosition - startFrame) + 1;
                        tempBulkChannelData = las.ReadBulkData(Name, startFrame, framesToBeRead, lasDelimiter,
                                       channelNameDataCount, channelIndex, ref errorString);
                        if (errorString.Length > 0)
                        {
                            InvalidDataException ide = new InvalidDataException(string.Format(SR.ChannelDataCountMismatchExceptionMessage, Name));
                            ide.Data.Add(ide.Data.Count, errorString.ToString());
                            loadErrors.Add(ide);
                        }
                        if (tempBulkChannelData != null)
                        {
                            indicesLeft = true;
                            // The buffer was just cleared, so offsets start at startFrame.
                            AppendData(ref tempBulkChannelData, ref sortedChannels, lasDelimiter, startFrame, 0, true);
                            // Without chunks, a normal load raises BufferFull once per buffer, and
                            // a real-time load raises NewDataArrived instead.
                            if (!isRealTimeData)
                            {
                                if (lasReader.raiseBufferFull(sortedChannels.ToArray()))
                                {
                                    indicesLeft = false;
                                    break;
                                }
                            }
                            else
                            {
                                if (lasReader.IsBusy)
                                {
                                    indicesLeft = false;
                                    break;
                                }
                                if (lasReader.raiseNewDataArrived(sortedChannels.ToArray(), true))
                                {
                                    indicesLeft = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            indicesLeft = false;
                            break;
                        }
                        startFrame += framesToBeRead;
                        totalFramesToBeRead += (int)framesToBeRead;
                    }
                    if (!indicesLeft)
                    {
                        break;
                    }
                }                                                                                                
                // Cleared when the loop ends, stop or not, which releases the waits in
                // ClearBulkDataBuffer and readBulkDataAndRaiseEvents.
                lasReader.IsRealTimeReadOn = false;
            }
        }

        /// <summary>
        /// Fixed-spacing index channels are turned into frame positions and handed to
        /// readBulkDataByFrameNumber. Variable spacing scans index values one frame at a time to
        /// find the frames in each chunk.
        /// </summary>
        private void readBulkDataByIndexValue(List<IChannel> sortedChannels, ICollection<Exception> loadErrors)
        {
            #region Initialization
            LasConfiguration channelLoadOptions = LasReaderHelper.GetService<LasConfiguration>(ServiceProvider);
            LasFileParser las = LasReaderHelper.GetService<LasFileParser>(ServiceProvider);
            LasReader lasReader = LasReaderHelper.GetService<LasReader>(ServiceProvider);
            IntervalInfo intervalInfo = channelLoadOptions.IntervalInfo;
            StringBuilder errors = new StringBuilder();
            ArrayList tempBulkChannelData = new ArrayList();
            char lasDelimiter = SectionProviderHelper.GetDelimiter(ServiceProvider);
            double factor = 1;
            // An index channel with unknown direction is treated as increasing. IndexChannels must
            // contain at least one channel.
            bool increasingIndex = IndexChannels[0].IsIncreasingIndex == null || IndexChannels[0].IsIncreasingIndex.Value;
            // Time-based files skip unit conversion and keep factor 1.
            if (!las.IsTimeBasedlas)
            {
                factor = getDataConversionFactor(channelLoadOptions.IntervalInfo);
            }
            double start;
            double stop;
            // start and stop are put in the order of the index direction. Example: an increasing
            // index with Start 2000 and Stop 1000 ends up with start 1000 and stop 2000.
            if ((increasingIndex && intervalInfo.Start < intervalInfo.Stop) ||
                (!increasingIndex && intervalInfo.Start > intervalInfo.Stop))
            {
                start = intervalInfo.Start;
                stop = intervalInfo.Stop;
            }
            else
            {
                // If start-stop not milting with increasing or decreasing scenario, swap them
                start = intervalInfo.Stop;
                stop = intervalInfo.Start;
            }
            // GetRevisedStartIndices may move start and stop through ref. A false result loads
            // nothing.
            if (!LasReaderHelper.GetRevisedStartIndices(factor, Name, ServiceProvider, ref start, ref stop, increasingIndex))
            {
                return;
            }
            // Both bounds are divided by the conversion factor before they are compared with index
            // values from the file.
            double actualStart = start / factor;
            double actualStop = stop / factor;
            #endregion
            double incrValue = 0;
            double maxReadTime;
            int linearChannelLoop = 1;
            double loopVariable;
            double loopBoundary;
            long bufferCountToBeRead;
            double indexOffset = 0;
            // A known spacing means the index steps evenly, so frame numbers can be computed
            // directly instead of scanned.
            if (IndexChannels[0].Spacing != null)
            {
                double intervalSpacing = (double)IndexChannels[0].Spacing.Value;
                long startFrame = las.GetFramePositionForIndexValue(Name, actualStart, true);
                long stopFrame = las.GetFramePositionForIndexValue(Name, actualStop, false);
                // -1 from the lookup is treated as not found, and the load ends without reading.
                if (startFrame == -1 || stopFrame == -1)
                {
                    return;
                }
                // stopFrame is capped at the index channel's TotalFrames when that value is known.
                if (((ChannelInfo)IndexChannels[0]).TotalFrames != null)
                {
                    if (stopFrame > ((ChannelInfo)IndexChannels[0]).TotalFrames)
                    {
                        stopFrame = ((ChannelInfo)IndexChannels[0]).TotalFrames.Value;
                    }
                }
                // Frames per NewDataArrived chunk, with the sign dropped and raised to 1 when an
                // interval is set but is smaller than one step. Example: interval 50, factor 1 and
                // spacing 0.5 give 100 frames; interval 0.2 gives 0, which becomes 1.
                int dataInterval = (int)(intervalInfo.NewDataInterval / factor / intervalSpacing);
                if (dataInterval < 0)
                {
                    dataInterval *= -1;
                }
                if (dataInterval == 0 && intervalInfo.NewDataInterval != 0)
                {
                    dataInterval = 1;
                }
                // Buffer length in frames; BufferSize/factor is truncated to int before dividing.
                // Example: BufferSize 300, factor 1 and spacing 0.5 give 600. A result of 0
                // becomes 1.
                int bufferFrames = (int)((int)(channelLoadOptions.BufferSize / factor) / intervalSpacing);
                if (bufferFrames == 0)
                {
                    bufferFrames = 1;
                }
                // Positions are passed one lower than the lookup returned them. The explicit
                // interval and size override the int.MinValue defaults.
                readBulkDataByFrameNumber(sortedChannels, loadErrors, startFrame - 1, stopFrame - 1, dataInterval, bufferFrames, false);
                return;
            }
            else
            {
                #region Variable Depth Channel
                double indexValueDifference = 0;
                int loopValue = 1;
                bool variableSpacingTotalframesNoSatisfied = false;
                // The stop is moved to the index value actually found at its frame, so the range
                // matches the data.
                long stopFramePos = las.GetFramePositionForIndexValue(Name, actualStop, false);
                if (stopFramePos == -1)
                {
                    return;
                }
                actualStop = las.GetIndexValue(Name, SR.Tilde, stopFramePos);
                // indexRange is the absolute span of the range. indexValueDifference, the distance
                // scanned from the start, is checked against it.
                double indexRange = actualStart > actualStop ? actualStart - actualStop : actualStop - actualStart;
                if (las.IsTimeBasedlas)
                {
                    // Time-based index values are OLE Automation dates counted in days, so
                    // BufferSize and NewDataInterval are added as seconds and become fractions of
                    // a day. Example: BufferSize 3600 gives maxReadTime 1/24, about 0.0417.
                    DateTime startDate = DateTime.FromOADate(actualStart);
                    maxReadTime = startDate.AddSeconds(channelLoadOptions.BufferSize).ToOADate() - actualStart;
                    if (intervalInfo.NewDataInterval == 0 || intervalInfo.NewDataInterval > channelLoadOptions.BufferSize)
                    {
                        incrValue = maxReadTime;
                    }
                    else
                    {
                        DateTime incrDate = DateTime.FromOADate(actualStart);
                        incrValue = incrDate.AddSeconds(intervalInfo.NewDataInterval).ToOADate() - actualStart;
                    }
                }
                else
                {
                    // For non-time indexes, BufferSize sets the window width and NewDataInterval
                    // the chunk width. The chunk falls back to the buffer when the interval is 0
                    // or larger, and both are divided by factor. Example: factor 1, BufferSize 300
                    // and interval 100 give 300-wide windows and 100-wide chunks.
                    incrValue = (intervalInfo.NewDataInterval == 0 ||
                        intervalInfo.NewDataInterval > channelLoadOptions.BufferSize)
                        ? channelLoadOptions.BufferSize : intervalInfo.NewDataInterval;
                    incrValue /= factor;
                    maxReadTime = channelLoadOptions.BufferSize / factor;
                }
                int[] channelNameDataCount = new int[sortedChannels.Count];
                int[] channelIndex = new int[sortedChannels.Count];
                ChannelSectionInfo syncObject = this;
                LasReaderHelper.GetChannelCountAndIndices(sortedChannels, ref syncObject, ref channelNameDataCount, ref channelIndex,
                                                                    las.IsIndexInTwoColumns);
                #endregion


                // Start frame of the first chunk. -1 ends the load.
                long actFramePos = las.GetFramePositionForIndexValue(Name, actualStart, true);
                if (actFramePos == -1)
                {
                    return;
                }
                // Starts the sequential index scan that EndIndexValueRead closes. The value
                // returned seeds indexOffset.
                indexOffset = las.InitializeIndexValueRead(Name, SR.Tilde, actFramePos);
                // Equals is used because NaN == NaN is false, while Double.Equals treats NaN as
                // equal to itself.
                if (indexOffset.Equals(Double.NaN))
                {
                    return;
                }
                // Outer loop handles one buffer window per pass. Each window starts with emptied
                // channels and reset frame offsets.
                while (indexValueDifference <= indexRange)
                {
                    bool isNewBuffer = true;
                    bool isBufferExceeded = false;
                    clearDataBuffer();
                    LasReaderHelper.ResetFrameOffsets(sortedChannels);
                    // Window end lies linearChannelLoop steps of maxReadTime from the start.
                    // Example: start 1000, maxReadTime 300 and an increasing index give 1300, then
                    // 1600, and so on.
                    if (increasingIndex)
                    {
                        loopVariable = actualStart + (maxReadTime * linearChannelLoop);
                    }
                    else
                    {
                        loopVariable = actualStart - (maxReadTime * linearChannelLoop);
                    }
                    // Middle loop handles one chunk per pass until the scanned index reaches the
                    // window end.
                    while (increasingIndex ? (indexOffset < loopVariable) : (indexOffset > loopVariable))
                    {
                        bool skipLoop1 = false;
                        long framePosition = 0;
                        bufferCountToBeRead = 0;
                        isBufferExceeded = false;
                        // Chunk boundary. loopValue is never reset, so boundaries continue across
                        // windows: with incrValue 100 they are 1100, 1200 and so on. When
                        // incrValue equals maxReadTime, each window holds one chunk.
                        if (increasingIndex)
                        {
                            loopBoundary = actualStart + (incrValue * loopValue);
                        }
                        else
                        {
                            loopBoundary = actualStart - (incrValue * loopValue);
                        }
                        // Inner loop reads index values one frame at a time, counting frames in
                        // bufferCountToBeRead, until the value passes the boundary, the stop or
                        // the range.
                        while (increasingIndex ? (indexOffset < loopBoundary) : (indexOffset > loopBoundary))
                        {
                            bool readNextValue = false;
                            indexValueDifference = increasingIndex ? indexOffset - actualStart : actualStart - indexOffset;
                            if (indexValueDifference > indexRange
                                || (increasingIndex ? (indexOffset > loopBoundary) : (indexOffset < loopBoundary))
                                || (increasingIndex && indexOffset > actualStop)
                                || (!increasingIndex && indexOffset < actualStop))
                            {
                                #region Condition to break when limit of loop exceeded
                                break;
                                #endregion
                            }
                            #region Condition for channel(s) present in Data
                            if (bufferCountToBeRead == 0
                                && (increasingIndex ? (indexOffset > loopBoundary) : (indexOffset < loopBoundary)))
                            {
                                skipLoop1 = true;
                            }
                            else
                            {
                                indexOffset = las.ReadNextIndexValue(Name, SR.Tilde);
                                readNextValue = true;
                            }
                            #endregion
                            #region Condition for the channel present for certain index values
                            // -1 from ReadNextIndexValue ends the scan. The frame is still counted
                            // before the loop exits.
                            if (indexOffset == -1)
                            {
                                bufferCountToBeRead++;
                                break;
                            }

                            if (!skipLoop1)
                            {
                                if (readNextValue)
                                {
                                    bufferCountToBeRead++;
                                }
                            }
                            #endregion
                        }
                        loopValue++;
                        // Turns the counted frames into a range. Example: actFramePos 11 and count
                        // 5 give framePosition 15. Both are then lowered by one, so 5 frames are
                        // read from 10 to 14. actFramePos then becomes 16, which the next chunk's
                        // decrement turns into 15.
                        if (bufferCountToBeRead > 0)
                        {
                            framePosition = actFramePos + bufferCountToBeRead - 1;
                            actFramePos--;
                            framePosition--;
                        }
                        // A range ending at the first channel's FrameEndOffset was already
                        // appended and is skipped, except when framePosition is 0. A count of 0
                        // reads nothing.
                        if (((ChannelInfo)sortedChannels[0]).FrameEndOffset != framePosition || framePosition == 0)
                        {
                            if (bufferCountToBeRead != 0)
                            {
                                tempBulkChannelData = las.ReadBulkData(Name, actFramePos, bufferCountToBeRead, lasDelimiter,
                                            channelNameDataCount, channelIndex, ref errors);
                                if (errors.Length > 0)
                                {
                                    InvalidDataException ide = new InvalidDataException(string.Format(
                                         CultureInfo.InvariantCulture,
                                            SR.ChannelDataCountMismatchExceptionMessage, Name));
                                    ide.Data.Add(ide.Data.Count, errors.ToString());
                                    loadErrors.Add(ide);
                                }
                                // A null read ends this window's chunks.
                                if (tempBulkChannelData == null)
                                {
                                    break;
                                }
                                // The explicit end is passed so that AppendData sets
                                // FrameEndOffset to framePosition instead of deriving it from the
                                // value count.
                                AppendData(ref tempBulkChannelData, ref sortedChannels, lasDelimiter, actFramePos,
                                                    framePosition, isNewBuffer);
                                actFramePos = framePosition + 2;
                                isBufferExceeded = true;
                            }
                        }
                        #region Condition to save buffer before BufferSize reaches
                        // NewDataArrived per chunk is raised only for an interval between 0 and
                        // BufferSize. After it, later chunks in the window append without
                        // resetting the start offset. A true return stops the load.
                        if (isBufferExceeded && intervalInfo.NewDataInterval < channelLoadOptions.BufferSize
                            && intervalInfo.NewDataInterval != 0)
                        {
                            isNewBuffer = false;
                            if (lasReader.raiseNewDataArrived(sortedChannels.ToArray(), false))
                            {
                                variableSpacingTotalframesNoSatisfied = true;
                                break;
                            }
                        }
                        #endregion
                        // The scan reached the stop, the range end or the end of the data.
                        if (indexValueDifference > indexRange ||
                                                (increasingIndex && indexOffset > actualStop) ||
                                                (!increasingIndex && indexOffset < actualStop) || indexOffset == -1)
                        {
                            break;
                        }
                    }
                    // BufferFull is raised only when the window's last chunk appended data. A true
                    // return from it, or an earlier cancelling event, stops the load.
                    if (variableSpacingTotalframesNoSatisfied || (isBufferExceeded && lasReader.raiseBufferFull(sortedChannels.ToArray())))
                    {
                        break;
                    }
                    ++linearChannelLoop;
                    if (indexValueDifference > indexRange ||
                                            (increasingIndex && indexOffset > actualStop) ||
                                            (!increasingIndex && indexOffset < actualStop) || indexOffset == -1)
                    {
                        break;
                    }
                }
                // Closes the sequential index scan begun by InitializeIndexValueRead.
                las.EndIndexValueRead(false);
            }
        }

        /// <summary>
        /// Clears the data buffer.
        /// </summary>
        private void clearDataBuffer()
        {
            // Called at the start of each buffer. It follows the same keep rule as
            // ClearBulkDataBuffer but neither touches IsBusy nor waits for real-time reads.
            ChannelInfo tempChannel;
            foreach (IChannel channel in Channels)
            {
                tempChannel = channel as ChannelInfo;
                if (!channel.Code.Contains(SR.SecondaryIndex))
                {
                    tempChannel.Remove();
                }
            }
        }

        /// <summary>
        /// Gets the data conversion factor.
        /// </summary>
        /// <param name="intervalInfo">Interval used for constructing data array.</param>
        /// <returns>Conversion factor for the units.</returns>
        private double getDataConversionFactor(IntervalInfo intervalInfo)
        {
            // The converter gives the factor only when the interval has a unit, an index channel
            // exists, the units differ ignoring case, and a converter is set; otherwise the factor
            // is 1. Example: index unit "m" and interval unit "M" give 1 without calling the
            // converter.
            if (!string.IsNullOrEmpty(intervalInfo.Unit)
                && IndexChannels.Count > 0
                && !IndexChannels[0].Unit.ToUpper(CultureInfo.InvariantCulture).Equals(intervalInfo.Unit.ToUpper(CultureInfo.InvariantCulture))
                && intervalInfo.UnitTypeConverter != null)
            {
                return intervalInfo.UnitTypeConverter(IndexChannels[0].Unit, intervalInfo.Unit);
            }
            return 1;
        }

        /// <summary>
        /// Appends the data read into the respective channels buffer.
        /// </summary>
        /// <param name="bulkData">Channel values bulk data.</param>
        /// <param name="sortedChannels">Sorted list of channels.</param>
        /// <param name="delimiter">LAS file respective delimiter</param>
        /// <param name="startPosition">Frame Start offset for the channel.</param>
        /// <param name="endPosition">Frame End offset for the channel.</param>
        /// <param name="isNewBuffer">Flag specifying if buffer is indices HAS been read previously or not.</param>
        private static void AppendData(ref ArrayList bulkData, ref List<IChannel> sortedChannels, char delimiter,
                                            long startPosition, long endPosition, bool isNewBuffer)
        {
            // bulkData is positional: entry count holds the delimited text for
            // sortedChannels[count]. Channels beyond bulkData's length are left untouched.
            ChannelInfo channel;
            int word;
            for (int count = 0; count < sortedChannels.Count; count++)
            {
                channel = sortedChannels[count] as ChannelInfo;
                if (bulkData.Count > count)
                {
                    Array lasCurveData = null;
                    // Channels whose Count is above 0 get one string[] per frame, split on the
                    // vertical bar; other channels get plain strings. Example with ',' as
                    // delimiter: "1|2,3|4" becomes {1,2},{3,4}.
                    if (channel.Count > 0)
                    {
                        word = 0;
                        // Blank text leaves lasCurveData null, so such a channel gets nothing
                        // appended and keeps its offsets.
                        if (!string.IsNullOrEmpty(bulkData[count].ToString().Trim()))
                        {
                            //trim the '|' at index location in case of value+index at same index can not be read
                            if (bulkData[count].ToString().EndsWith(SR.VerticalBar))
                            {
                                bulkData[count] = bulkData[count].ToString().Remove(bulkData[count].ToString().Length - 1, 1);
                            }
                            string[] readData = bulkData[count].ToString().Split(delimiter);
                            lasCurveData = Array.CreateInstance(typeof(string[]), readData.Length);
                            for (; word < readData.Length; word++)
                            {
                                string[] parseData = readData[word].Split(SR.VerticalBar.ToCharArray()[0]);
                                if (parseData.Length > 0)
                                {
                                    lasCurveData.SetValue(parseData, word);
                                }
                            }
                        }
                    }
                    else
                    {
                        lasCurveData = bulkData[count].ToString().Split(delimiter);
                    }
                    if (lasCurveData != null)
                    {
                        // An endPosition of 0 means the offsets come from the value count.
                        // Example: a new buffer at 300 with 100 values gives 300 to 399, and a
                        // further 100 values outside a new buffer move the end to 499.
                        if (endPosition == 0)
                        {
                            if (isNewBuffer)
                            {
                                channel.FrameStartOffset = startPosition;
                                channel.FrameEndOffset = channel.FrameStartOffset + lasCurveData.Length - 1;
                            }
                            else
                            {
                                channel.FrameEndOffset = channel.FrameEndOffset + lasCurveData.Length;
                            }
                        }
                        else
                        {
                            // A non-zero endPosition is used as given, and the start moves only
                            // for a new buffer.
                            if (isNewBuffer)
                            {
                                channel.FrameStartOffset = startPosition;
                            }
                            channel.FrameEndOffset = endPosition;
                        }
                        //Assigning values read to Channel Buffer
                        channel.Append(lasCurveData);
                    }
                }
            }
        }
        #endregion

        #region IEnumerable<Channel> Members

        /// <summary>
        /// Returns an IEnumerator for this object to iterate through all channels in this channel section.
        /// </summary>
        public IEnumerator<IChannel> GetEnumerator()
        {
            // Enumerates a freshly built Channels collection, so iterating also stamps Parent and
            // walks a snapshot of the channel list.
            return Channels.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Returns an IEnumerator for this object to iterate through all channels in this channel section.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // Same snapshot as the generic enumerator.
            return Channels.GetEnumerator();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Performs necessary clean-up by disposing collection variables. 
        /// </summary>
        public void Dispose()
        {
            // Once both fields are null, the section must not be used again, because the accessors
            // and the loads dereference them.
            m_DataChannels = null;
            m_IndexChannels = null;
        }
        #endregion
    }
}
