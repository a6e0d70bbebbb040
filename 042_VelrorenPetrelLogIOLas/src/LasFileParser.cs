/*
 * Parses a LAS file in two passes and then serves random-access reads from it. LoadMetaData scans
 * the header lines, raises section events to listeners and records the offset of each data section
 * header in m_SectionRows. CreateIndexMap then builds an IndexMapper per section on thread-pool
 * threads, placing a map every BufferSize rows, and raises IndexMapCreated once all of them are
 * done. ReadBulkData, GetFramePositionForIndexValue, GetIndexValue and the Initialize, ReadNext
 * and End index readers seek a CustomReader to the nearest map and walk forward with the two
 * GetNextLine helpers, polling while maps are still loading. Parser-wide flags record whether the
 * index is numeric, a time, or split over two fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using Velroren.Petrel.Log.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Keeps per-file state across calls: header offsets gathered once by LoadMetaData, one
    /// IndexMapper per data section, parser-wide flags describing the index column, and up to three
    /// open CustomReader instances. Callers release those readers through EndRealTimeDataRead,
    /// EndIndexValueRead or Dispose. Index maps are filled on thread-pool threads while the
    /// caller's thread may already be reading, and the read methods bridge that gap by polling each
    /// mapper until it yields a map or reports LoadCompleted.
    /// </summary>
    internal class LasFileParser : IDisposable
    {
        #region Fields

        /// <summary>
        /// Maps the reader offset taken just after a header line to that line's raw text.
        /// LoadMetaData adds every header here. When a listener accepts a header whose name is
        /// neither SR.A nor SR.ASCII and does not contain SR._DATA, the row is removed again, so
        /// accepted rows that remain are the data sections. Headers that no listener accepted,
        /// whether none was attached or one cancelled, stay in the dictionary. CreateIndexMap and
        /// backgroundWorker_DoWork enumerate these keys.
        /// </summary>
        private readonly Dictionary<long, string> m_SectionRows;
        /// <summary>
        /// Last stream offset reported to callers: set just before SectionDataParsed is raised in
        /// LoadMetaData and after each ReadBulkData pass, where it points past the last row read.
        /// </summary>
        private long m_CurrentStreamPosition;
        private bool m_Disposed;
        /// <summary>
        /// Length reported by the metadata reader, refreshed for each line LoadMetaData reads.
        /// </summary>
        private long m_FileLength;
        /// <summary>
        /// Section name to IndexMapper. CreateIndexMap adds and removes entries on the caller's
        /// thread before the background work starts; the worker jobs then only look up and fill the
        /// mapper they find, and the readers wait on its LoadCompleted flag.
        /// </summary>
        private Dictionary<string, IndexMapper> m_IndexMaps;
        /// <summary>
        /// Reader kept between InitializeIndexValueRead(sectionName, token, framePosition) and
        /// EndIndexValueRead(false), so ReadNextIndexValue(sectionName, token) continues from the
        /// last row read.
        /// </summary>
        private CustomReader m_IndexValueReader;
        /// <summary>
        /// Set when a first data row's index field is not a number and the row contains no slash;
        /// LoadMetaData and CreateIndexMap additionally require the whole row to parse as a
        /// DateTime. The flag is parser-wide and steers later reads to the two-field GetNextLine
        /// path and to the TAB/COMMA-to-SPACE DateTime parse.
        /// </summary>
        private bool m_IsIndexInTwoColumns;
        /// <summary>
        /// Set when a first data row's index field does not parse as an invariant-culture double.
        /// From then on index values are turned into OLE Automation dates with ToOADate, so they
        /// can be compared and stored as doubles.
        /// </summary>
        private bool m_IsTimeBasedLas;
        /// <summary>
        /// Assigned by backgroundWorker_DoWork; the MapCounter setter locks on it.
        /// </summary>
        private object m_Lock;
        /// <summary>
        /// Outstanding index-map jobs plus one count held by backgroundWorker_DoWork while it is
        /// still queuing them.
        /// </summary>
        private int m_MapCounter;
        /// <summary>
        /// Opened by LoadMetaData and left open so GetStopValue can seek back to the stop line;
        /// EndRealTimeDataRead or Dispose releases it.
        /// </summary>
        private CustomReader m_MetaDataReader;
        /// <summary>
        /// LoadMetaData checks this for null; the other methods that need configuration or header
        /// info call GetService on it directly.
        /// </summary>
        private readonly IServiceProvider m_ServiceProvider;
        /// <summary>
        /// Offset of the first stop line found inside a section whose name starts with SR.W. It
        /// stays 0 when no such line was found, and GetStopValue then parses whatever line lies at
        /// offset 0.
        /// </summary>
        private long m_StopParameterStreamPosition;
        /// <summary>
        /// Reader kept between the file-path overload of InitializeIndexValueRead and
        /// EndIndexValueRead(true); the ReadNextIndexValue overload that takes a channel count
        /// continues from it.
        /// </summary>
        private CustomReader m_ValidatorIndexReader;

        #endregion

        #region Constructors

        /// <summary>
        /// Only allocates the two dictionaries and keeps the provider; no file is opened until
        /// LoadMetaData runs.
        /// </summary>
        public LasFileParser(IServiceProvider provider)
        {
            m_IndexMaps = new Dictionary<string, IndexMapper>();
            m_SectionRows = new Dictionary<long, string>();
            m_ServiceProvider = provider;
        }

        #endregion

        #region Properties

        /// <summary>
        /// True once a first data row has shown a non-numeric index; index values are then OLE
        /// Automation dates.
        /// </summary>
        internal bool IsTimeBasedlas
        {
            get { return m_IsTimeBasedLas; }
        }

        /// <summary>
        /// True when the index is read from the first two fields together, such as a date and a
        /// time.
        /// </summary>
        internal bool IsIndexInTwoColumns
        {
            get { return m_IsIndexInTwoColumns; }
        }

        /// <summary>
        /// The setter locks on m_Lock, which backgroundWorker_DoWork assigns; the index-map jobs
        /// bypass this setter and change m_MapCounter through Interlocked.
        /// </summary>
        public int MapCounter
        {
            get { return m_MapCounter; }
            set
            {
                lock (m_Lock)
                {
                    m_MapCounter = value;
                }
            }
        }

        public long FileLength
        {
            get { return m_FileLength; }
        }

        public long CurrentStreamPosition
        {
            get { return m_CurrentStreamPosition; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// to dispose
        /// </summary>
        public void Dispose()
        {
            // Runs CleanUp and suppresses finalization; a second call does nothing because
            // Dispose(bool) checks m_Disposed.
            Dispose(true);
        }

        #endregion

        #region Events

        [HostProtection(SecurityAction.LinkDemand, SharedState = true)]
        private delegate void SectionDataParsedDelegate(object source, SectionDataEventArgs args);

        /// <summary>
        /// Raised for each header line examined by LoadMetaData, CreateIndexMap and
        /// backgroundWorker_DoWork. A handler that leaves Cancel false accepts the section; with no
        /// handler attached, no section is accepted.
        /// </summary>
        public event EventHandler<SectionDataEventArgs> SectionHeaderParsed;

        /// <summary>
        /// Carries a finished section's accumulated text. LoadMetaData raises it when the next
        /// header line begins.
        /// </summary>
        public event EventHandler<SectionDataEventArgs> SectionDataParsed;

        /// <summary>
        /// Raised from the BackgroundWorker completion handler. backgroundWorker_DoWork returns
        /// only after every queued index-map job has signalled.
        /// </summary>
        public event AsyncCompletedEventHandler IndexMapCreated;

        /// <summary>
        /// Raised by LoadMetaData when a new header's name, cut at its first SR.OpenBracket
        /// character, is a prefix of an earlier recorded header line with that line's first
        /// character removed.
        /// </summary>
        public event EventHandler<SectionDataEventArgs> IndexedDataSectionParsed;

        #endregion

        #region Internal methods

        /// <summary>
        /// Scans the file from its start until a header named SR.A or SR.ASCII, or until EOF. Lines
        /// that contain token and do not start with SR.HASH are headers. Other lines are added to
        /// the open section's text, and while no header is open and none has been recorded they
        /// become file comments. The scan also records header offsets, the first stop line and the
        /// declared delimiter. With a filePath it then samples the first data row after each
        /// recorded header to set the time flags; an empty filePath reads the configured file and
        /// skips that sampling.
        /// </summary>
        public void LoadMetaData(string token, string filePath)
        {
            var definitionSectionName = string.Empty;
            var header = string.Empty;
            // Stays a space unless a DLM line inside an SR.V section names another delimiter. Only
            // the sampling loop after the scan uses it.
            char delimiter = ' ';
            var stopParameterFound = false;
            var delimiterFound = false;
            var sb = new StringBuilder();

            LasConfiguration lasConfig = null;
            LasFileInfo lasHeader = null;
            if (m_ServiceProvider != null)
            {
                lasConfig = m_ServiceProvider.GetService(typeof (LasConfiguration)) as LasConfiguration;
                lasHeader = m_ServiceProvider.GetService(typeof (LasFileInfo)) as LasFileInfo;
            }

            if (string.IsNullOrEmpty(filePath))
            {
                // With no path, the configured file is read; lasConfig is only looked up when a
                // provider was supplied.
                m_MetaDataReader = new CustomReader(lasConfig.FileName);
            }
            else
            {
                m_MetaDataReader = new CustomReader(filePath);
            }

            while (!m_MetaDataReader.EOF)
            {
                m_FileLength = m_MetaDataReader.Length;

                string lineData = m_MetaDataReader.GetNextLine();
                // The token may appear anywhere in the line, but a line whose trimmed text starts
                // with SR.HASH is never a header.
                if (lineData.Contains(token) && !lineData.Trim().StartsWith(SR.HASH))
                {
                    // A new header closes the section in progress: its text is raised with the
                    // offset taken after reading this new header line, and both the name and the
                    // buffer are cleared. Without a SectionDataParsed handler nothing is cleared,
                    // so the text keeps accumulating across sections.
                    if (!string.IsNullOrEmpty(definitionSectionName) && SectionDataParsed != null)
                    {
                        m_CurrentStreamPosition = this.m_MetaDataReader.CurrentOffset;
                        SectionDataParsed(this,
                            new SectionDataEventArgs(definitionSectionName, "", sb.ToString(),
                                m_MetaDataReader.CurrentOffset));
                        definitionSectionName = String.Empty;
                        sb.Length = 0;
                    }

                    // The name is the first space-separated word after the leading token; see
                    // GetTokenHeaderName.
                    var headerTokenName = GetTokenHeaderName(token, lineData.Trim());
                    // Each header recorded so far loses its first character and is tested against
                    // the new name up to its first SR.OpenBracket. The first match raises
                    // IndexedDataSectionParsed once and ends the search.
                    foreach (string value in m_SectionRows.Values)
                    {
                        header = value.Remove(0, 1);
                        if (header.StartsWith(headerTokenName.Split(new[] {SR.OpenBracket.ToCharArray()[0]})[0]))
                        {
                            if (IndexedDataSectionParsed != null)
                                IndexedDataSectionParsed(this,
                                    new SectionDataEventArgs(headerTokenName,
                                        lineData, string.Empty, 0));

                            break;
                        }
                    }

                    // ContainsKey guards Add, which throws on a key that is already present.
                    if (!m_SectionRows.ContainsKey(this.m_MetaDataReader.CurrentOffset))
                    {
                        m_SectionRows.Add(m_MetaDataReader.CurrentOffset, lineData);
                    }

                    SectionDataEventArgs args;
                    // Offers the header to SectionHeaderParsed listeners. When one accepts it,
                    // this line opens a new section. Unless the name is SR.A or SR.ASCII or
                    // contains SR._DATA, its row is taken back out of m_SectionRows, so only data
                    // sections are left for index mapping.
                    if (ShouldReadTokenData(token, lineData, false, out args, this.m_MetaDataReader.CurrentOffset))
                    {
                        if (!headerTokenName.Equals(SR.A, StringComparison.OrdinalIgnoreCase)
                            && !headerTokenName.Equals(SR.ASCII, StringComparison.OrdinalIgnoreCase)
                            && (!headerTokenName.ToUpper(CultureInfo.InvariantCulture).Contains(SR._DATA)))
                        {
                            m_SectionRows.Remove(m_MetaDataReader.CurrentOffset);
                        }
                        definitionSectionName = headerTokenName;
                        sb.AppendLine(lineData);
                    }

                    // An SR.A or SR.ASCII header ends the scan whether or not a listener accepted
                    // it. No SectionDataParsed event is raised for this header's section.
                    if (headerTokenName.ToUpper(CultureInfo.InvariantCulture).Equals(SR.A)
                        || headerTokenName.ToUpper(CultureInfo.InvariantCulture).Equals(SR.ASCII))
                    {
                        break;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(definitionSectionName))
                    {
                        // Only the first stop line inside a section whose upper-cased name starts
                        // with SR.W is recorded. The reader is reset before its offset is captured
                        // and the line is then read again, so m_StopParameterStreamPosition is a
                        // position from which GetStopValue reads this same line back.
                        if (!stopParameterFound
                            && definitionSectionName.ToUpper(CultureInfo.InvariantCulture).StartsWith(SR.W)
                            && lineData.Trim().ToUpper(CultureInfo.InvariantCulture).StartsWith(SR.STOP))
                        {
                            m_MetaDataReader.ResetGetNextLine();
                            m_StopParameterStreamPosition = m_MetaDataReader.CurrentOffset;
                            m_MetaDataReader.GetNextLine();
                            stopParameterFound = true;
                        }
                        // The first DLM line inside an SR.V section gives the delimiter. Its value
                        // lies between the first SR.SPACE after the first SR.Dot and the first
                        // SR.Colon. With SR.Dot at index 3, the next SR.SPACE at 4 and SR.Colon at
                        // 12, Substring(4, 8) is taken and trimmed, and GetDelimiter maps that
                        // text to a character.
                        if ((!delimiterFound) && definitionSectionName.ToUpper(CultureInfo.InvariantCulture).StartsWith(SR.V)
                            && lineData.Trim().ToUpper(CultureInfo.InvariantCulture).StartsWith(SR.DLM))
                        {
                            var strDelimiter = lineData.Substring(lineData.IndexOf(SR.SPACE, lineData.IndexOf(SR.Dot)),
                                lineData.IndexOf(SR.Colon) - (lineData.IndexOf(SR.SPACE, lineData.IndexOf(SR.Dot)))).
                                Trim();

                            delimiter = GetDelimiter(strDelimiter);
                            delimiterFound = true;
                        }
                        // Every non-header line inside a section is added to the section text,
                        // including the stop and delimiter lines.
                        sb.AppendLine(lineData);
                    }
                    else if (this.m_SectionRows.Count == 0 && lasHeader != null)
                    {
                        // Lines met before any header has been recorded become file comments.
                        lasHeader.Comments.Add(lineData);
                    }
                }
            }
            // we need this loop to find the section headers and check 
            // whether data is time based
            if (!string.IsNullOrEmpty(filePath))
            {
                // Each recorded header gets its own reader, seeked to the offset after the header,
                // and one data row is read as two fields to decide how the index is written. A
                // first field that parses as a double leaves the flags as they are. Otherwise the
                // file is marked time-based, and a row without a slash that parses as a DateTime
                // as a whole also marks the index as split over two fields.
                foreach (var startPosition in m_SectionRows.Keys)
                {
                    var sectionName = m_SectionRows[startPosition];
                    var sectionReader = new CustomReader(filePath);
                    sectionReader.CurrentOffset = startPosition;
                    var lineReadComplete = false;
                    string data = string.Empty;
                    long frames;
                    var frameCount = frames = 0;
                    var maximumLength = 0;
                    string lastIndexValue = string.Empty;
                    string errorLine;
                    // channelCount 2 with wrap off reads a single physical line. With channel
                    // indices 0 and 1 and zero array counts, the result is the first two fields
                    // joined by delimiter; the error line is ignored here.
                    data = this.GetNextLine(ref sectionReader, token, 0, false, 2, delimiter, SR.HASH, false, new int[2] { 0, 1 }, new int[2], out frames, out lineReadComplete, out frameCount, out errorLine, ref lastIndexValue, ref maximumLength);

                    if (!string.IsNullOrEmpty(data))
                    {
                        // RemoveEmptyEntries makes the first non-empty field the index, even when
                        // the row begins with delimiters.
                        string indexValue = data.Split(new char[] { delimiter }, StringSplitOptions.RemoveEmptyEntries)[0];
                        double d = 0;
                        if (!double.TryParse(indexValue, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                        {
                            m_IsTimeBasedLas = true;
                            if (!data.Contains("/"))
                            {
                                DateTime t = DateTime.MinValue;
                                // A row without a slash that does not parse as a DateTime leaves
                                // m_IsTimeBasedLas set but not the two-field flag; the reader is
                                // closed before moving to the next header.
                                if (!DateTime.TryParse(data, out t))
                                {
                                    sectionReader.Close();
                                    continue;
                                }
                                m_IsIndexInTwoColumns = true;
                            }
                        }
                    }
                    sectionReader.Close();
                }
            }
        }

        /// <summary>
        /// Returns the value text of the stop line recorded by LoadMetaData. It returns null when
        /// that line has no value, when the value equals the well section's null value as text or
        /// as a number, or when the metadata reader has been released. Because it seeks and reads
        /// m_MetaDataReader, it must run after LoadMetaData and before EndRealTimeDataRead, and it
        /// moves that reader's position.
        /// </summary>
        public string GetStopValue()
        {
            object nullValue = null;
            string reqStop = null;
            // The provider must return a LasFileInfo here, because the result is dereferenced
            // without a check.
            var lasHeader = m_ServiceProvider.GetService(typeof (LasFileInfo)) as LasFileInfo;
            if (lasHeader.WellSectionInfo != null && lasHeader.WellSectionInfo.NullReference != null)
            {
                nullValue = SectionProviderHelper.GetParameterValue(lasHeader.WellSectionInfo.NullReference);
            }

            if (m_MetaDataReader != null)
            {
                m_MetaDataReader.CurrentOffset = m_StopParameterStreamPosition;
                string lineData = this.m_MetaDataReader.GetNextLine();
                // The value is cut out the same way as the delimiter in LoadMetaData. startPos is
                // -1 when no SR.SPACE follows the SR.Dot, and the check also rejects a colon that
                // comes before startPos.
                int startPos = lineData.IndexOf(SR.SPACE, lineData.IndexOf(SR.Dot));
                if ((lineData.IndexOf(SR.Colon) - startPos > 0) && (startPos > -1))
                {
                    reqStop =
                        lineData.Substring(startPos,
                            (lineData.IndexOf(SR.Colon) - (startPos))).Trim();
                    if (string.IsNullOrEmpty(reqStop) || (nullValue != null && reqStop.Equals(nullValue.ToString())))
                        return null;
                    else
                    {
                        double d;
                        // double.Equals(object) is true only when nullValue is a boxed double of
                        // the same value; a null value held as another type matches only through
                        // the text comparison above.
                        if (double.TryParse(reqStop,
                            NumberStyles.Float, CultureInfo.InvariantCulture, out d) && d.Equals(nullValue))
                            return null;
                    }
                }
            }
            return reqStop;
        }

        /// <summary>
        /// Must follow LoadMetaData. For each recorded header that SectionHeaderParsed accepts
        /// again, it creates an empty IndexMapper sized by getExactDataColumnCount and reads the
        /// first data row. The mapper is dropped when that row is missing, or when its non-numeric
        /// index has no slash and does not parse as a DateTime. It then starts a BackgroundWorker
        /// that fills the mappers on thread-pool threads and raises IndexMapCreated on completion,
        /// so the method returns before any map has loaded.
        /// </summary>
        public void CreateIndexMap(string token, bool wrap, char delimiter)
        {
            var config = m_ServiceProvider.GetService(typeof (LasConfiguration)) as LasConfiguration;
            foreach (var position in m_SectionRows.Keys)
            {
                var lineData = m_SectionRows[position];
                SectionDataEventArgs args = null;
                if (ShouldReadTokenData(token, lineData, true, out args, position))
                {
                    // A section with an empty name gets no map.
                    if (string.IsNullOrEmpty(args.DefinitionSectionName))
                        continue;
                    //lets get the index channel name from curves
                    var indexChannelName = GetTokenHeaderName(SR.Tilde, lineData.Trim());
                    // Array channels count as their Count values, so this is the number of fields
                    // a data row of the section should carry.
                    int arrayCount = getExactDataColumnCount(args.DefinitionSectionName);

                    var indexMapper = new IndexMapper(indexChannelName, config.BufferSize, arrayCount);
                    // Dictionary.Add throws when two accepted headers produce the same section
                    // name.
                    m_IndexMaps.Add(args.DefinitionSectionName, indexMapper);
                    CustomReader sectionReader = null;
                    try
                    {
                        sectionReader = new CustomReader(config.FileName);
                        sectionReader.CurrentOffset = position;
                        bool lineReadComplete = false;
                        string data = string.Empty;
                        long frames;
                        var frameCount = frames = 0;
                        int maximumLength = 0;
                        string lastIndexValue = string.Empty;
                        string errorLine;
                        // The same first-row sample as in LoadMetaData, but with the section's
                        // real field count and wrap setting, so a wrapped row is gathered over
                        // several lines.
                        data = this.GetNextLine(ref sectionReader, token, 0, wrap, arrayCount, delimiter,
                            SR.HASH, false, new int[2] { 0, 1 }, new int[2], out frames,
                            out lineReadComplete, out frameCount, out errorLine, ref lastIndexValue,
                            ref maximumLength);

                        // A section with no data row before the next header or EOF gets no map;
                        // continue still runs the finally block, which closes the reader.
                        if (string.IsNullOrEmpty(data))
                        {
                            m_IndexMaps.Remove(args.DefinitionSectionName);
                            continue;
                        }
                        string indexValue = data.Split(new char[] {delimiter}, StringSplitOptions.RemoveEmptyEntries)
                            [0];
                        double d = 0;
                        if (!double.TryParse(indexValue, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                        {
                            m_IsTimeBasedLas = true;
                            if (!data.Contains("/"))
                            {
                                DateTime t = DateTime.MinValue;
                                if (DateTime.TryParse(data, out t))
                                    m_IsIndexInTwoColumns = true;
                                else
                                {
                                    m_IndexMaps.Remove(args.DefinitionSectionName);
                                    continue;
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (sectionReader != null)
                            sectionReader.Close();
                    }
                    var lasHeader = m_ServiceProvider.GetService(typeof (LasFileInfo)) as LasFileInfo;
                    // m_IsIndexInTwoColumns is parser-wide, so once it is set this applies to this
                    // section and to each later one in the loop. The first value channel is
                    // removed from the section's channel list, and the mapper reads one field
                    // fewer.
                    if (m_IsIndexInTwoColumns)
                    {
                        lasHeader.ChannelSections[args.DefinitionSectionName].ValueChannels.RemoveAt(0);
                        indexMapper.ChannelCount = arrayCount - 1;
                    }
                }
            }
            // Token, wrap and delimiter travel as an object array that backgroundWorker_DoWork
            // unpacks by position.
            var backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += backgroundWorker_DoWork;
            backgroundWorker.RunWorkerAsync(new object[] {token, wrap, delimiter});
            backgroundWorker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// Reads up to frameLength rows, starting at the row that the frame number plus one selects
        /// through the index maps. It returns one StringBuilder per requested channel, each holding
        /// that channel's values for all rows joined by delimiter. Rows whose field count differs
        /// from the mapper's ChannelCount are copied to errorDataLines. It returns null for a zero
        /// length, an unknown section, no map once loading is complete, or when no text was read.
        /// </summary>
        public ArrayList ReadBulkData(string sectionName, long frameNumber, long frameLength, char delimiter,
            int[] channelIndices, int[] channelArrayCounts, ref StringBuilder errorDataLines)
        {
            // The caller's builder is replaced, so anything it held is discarded.
            errorDataLines = new StringBuilder();
            if (frameLength == 0)
                return null;
            var sb = new StringBuilder();
            long frames = 0;
            long currentPosition = 0;
            var lastRead = false;

            int maxLength = 0;
            if (!m_IndexMaps.ContainsKey(sectionName))
                return null;
            // The frame number is shifted by one before it is compared with map frame numbers.
            frameNumber = frameNumber + 1;
            var indexMapper = m_IndexMaps[sectionName];
            var indexMap = indexMapper.GetNearestIndexMap(frameNumber);
            // Maps are filled on thread-pool threads. Until one covers this frame, the call polls
            // every 15 ms, and it gives up only when the mapper reports LoadCompleted and still
            // has no map.
            while (indexMap == null && !indexMapper.LoadCompleted)
            {
                Thread.Sleep(15);
                indexMap = indexMapper.GetNearestIndexMap(frameNumber);
            }
            if (indexMap == null)
                return null;
            var config = m_ServiceProvider.GetService(typeof (LasConfiguration)) as LasConfiguration;

            CustomReader sectionReader = null;
            try
            {
                sectionReader = new CustomReader(config.FileName);
                string errorLine;
                var lastValue = string.Empty;
                sectionReader.CurrentOffset = indexMap.StreamPosition;
                // When the map's row is not the one wanted, the first call skips frameNumber -
                // indexMap.FrameNumber rows. With a map at frame 101 and frameNumber 150, it reads
                // 50 rows from the map's offset and keeps only the 50th. Otherwise the loop below
                // starts at the map row itself.
                if (frameNumber != indexMap.FrameNumber)
                {
                    string data = this.GetNextLine(ref sectionReader, SR.Tilde, frameNumber - indexMap.FrameNumber,
                        config.Wrap, indexMapper.ChannelCount, delimiter, SR.HASH, false, channelIndices,
                        channelArrayCounts, out frames, out lastRead, out currentPosition, out errorLine, ref lastValue,
                        ref maxLength);

                    if (!string.IsNullOrEmpty(errorLine))
                    {
                        errorDataLines.AppendLine(errorLine);
                        errorLine = string.Empty;
                    }

                    sb.Append(data);
                    // Rows are joined with SR.Tilde so they can be split apart again below. A
                    // blank row adds nothing but still uses up one count of frameLength.
                    if (!string.IsNullOrEmpty(data.Trim()))
                        sb.Append(SR.Tilde);
                    frameLength--;
                }
                // Stops early at the next section header (lastRead) or at EOF, so fewer rows than
                // requested can come back.
                while (frameLength > 0 && (!lastRead && !sectionReader.EOF))
                {
                    string data = this.GetNextLine(ref sectionReader, SR.Tilde, 0, config.Wrap, indexMapper.ChannelCount,
                        delimiter,
                        SR.HASH, false, channelIndices, channelArrayCounts, out frames, out lastRead, out currentPosition,
                        out errorLine, ref lastValue, ref maxLength);

                    if (!string.IsNullOrEmpty(errorLine))
                    {
                        errorDataLines.AppendLine(errorLine);
                        errorLine = string.Empty;
                    }

                    sb.Append(data);
                    if (!string.IsNullOrEmpty(data.Trim()))
                        sb.Append(SR.Tilde);
                    frameLength--;
                }
                m_CurrentStreamPosition = sectionReader.CurrentOffset;
            }
            finally
            {
                if (sectionReader != null)
                    sectionReader.Close();
            }

            if (sb.Length <= 0)
                return null;

            // One builder per requested channel, in the order of channelIndices, which is also the
            // order GetNextLine writes the fields in.
            var channelDataList = new List<StringBuilder>(channelIndices.Length);

            for (int index = 0; index < channelIndices.Length; index++)
            {
                var channelData = new StringBuilder();
                channelDataList.Add(channelData);
            }

            // Splitting on the first character of SR.Tilde, with empty entries removed, recovers
            // the rows.
            string[] arry = sb.ToString().Split(new char[] {(SR.Tilde.ToCharArray())[0]},
                StringSplitOptions.RemoveEmptyEntries);

            if (arry.Length > 0)
            {
                for (int i = 0; i < arry.Length; i++)
                {
                    // Each row is split on delimiter, and field j goes to channel j followed by
                    // delimiter even when the row has no field j, so each channel keeps one slot
                    // per row. With rows "1D5" and "2D6" (D being the delimiter) and two channels,
                    // channel 0 becomes "1D2" and channel 1 "5D6" once the trailing delimiter is
                    // removed below.
                    string[] columnChannels = arry[i].Split(delimiter);
                    for (int j = 0; j < channelDataList.Count; j++)
                    {
                        if (columnChannels.Length > j)
                        {
                            channelDataList[j].Append(columnChannels[j]);
                        }
                        channelDataList[j].Append(delimiter.ToString());
                    }
                }

                for (int j = 0; j < channelDataList.Count; j++)
                {
                    // Drops the delimiter appended after the last row's value.
                    channelDataList[j].Remove(channelDataList[j].Length - 1, 1);
                }
            }

            return new ArrayList(channelDataList);
        }

        /// <summary>
        /// Finds the frame whose index equals indexValue, or the frame that bounds it when it
        /// serves as the start or end of a range. It takes the nearest map by index value and
        /// returns that map's frame on an exact match. Otherwise it walks up to BufferSize + 1 rows
        /// from the map, reading only the index. Past the last index in the index direction it
        /// returns -1 for a start and TotalFrameCount for an end. It also returns -1 for an unknown
        /// section, when there is no map, or when there is no configuration.
        /// </summary>
        public long GetFramePositionForIndexValue(string sectionName, double indexValue, bool isStartIndex)
        {
            var nonSmallerIndexValueFound = false;
            var nonGreaterIndexValueFound = false;

            if (m_IndexMaps.ContainsKey(sectionName))
            {
                var indexMapper = m_IndexMaps[sectionName];
                var map = indexMapper.GetNearestIndexMap(indexValue);
                var m = m_ServiceProvider.GetService(typeof (LasFileInfo)) as LasFileInfo;
                // The first index channel's IsIncreasingIndex decides which side counts as past
                // the end; an unset value is treated as increasing.
                bool isIndexIncreasing = m.ChannelSections[sectionName].IndexChannels[0].IsIncreasingIndex ?? true;
                while (map == null && !indexMapper.LoadCompleted)
                {
                    Thread.Sleep(15);
                    map = indexMapper.GetNearestIndexMap(indexValue);
                }
                double topValue = 0;
                // With no map after loading, an index at or beyond EndIndexValue counts as past
                // the end, where beyond means smaller for a decreasing index. For an increasing
                // index with EndIndexValue 2500 and indexValue 2600, a start gets -1 and an end
                // gets TotalFrameCount.
                if (map == null && double.TryParse(indexMapper.EndIndexValue, NumberStyles.Any, CultureInfo.InvariantCulture, out topValue))
                {
                    if((isIndexIncreasing && indexValue >= topValue) || !isIndexIncreasing && indexValue <= topValue)
                    {
                        if (isStartIndex)
                            return -1;
                        return indexMapper.TotalFrameCount;
                    }
                }
                if (map == null)
                    return -1;
                // The map's stored index is converted with SectionProviderHelper.GetData before
                // this exact comparison.
                if (indexValue.Equals(SectionProviderHelper.GetData(typeof (double), map.IndexValue.ToString())))
                    return map.FrameNumber;
                var config = m_ServiceProvider.GetService(typeof (LasConfiguration)) as LasConfiguration;
                if (config != null)
                {
                    long filelength = 0;
                    long frameLength = 0;
                    bool sectionEnd = false;
                    var maxLineLength = 0;
                    string lineData = string.Empty;
                    string errorLine;
                    CustomReader configReader = null;
                    try
                    {
                        configReader = new CustomReader(config.FileName);
                        configReader.CurrentOffset = map.StreamPosition;
                        string tempLineData = string.Empty;
                        double iValue = 0;
                        // BufferSize + 1 rows cover the map's own row and the rows up to the next
                        // map, since maps are placed BufferSize rows apart.
                        for (int i = 0; i < config.BufferSize + 1; i++)
                        {
                            // Both branches return only the index. For a split index that is the
                            // date and time fields joined by the delimiter; otherwise it is the
                            // first field.
                            if (m_IsIndexInTwoColumns)
                            {
                                lineData = this.GetNextLine(ref configReader, SR.Tilde, 0, config.Wrap,
                                    indexMapper.ChannelCount, SectionProviderHelper.GetDelimiter(m_ServiceProvider),
                                    SR.HASH,
                                    true, new int[2] {0, 1}, new int[2], out frameLength,
                                    out sectionEnd, out filelength, out errorLine, ref tempLineData,
                                    ref maxLineLength);
                            }
                            else
                            {
                                lineData = GetNextLine(ref configReader, SR.Tilde, 0, config.Wrap, indexMapper.ChannelCount,
                                    SectionProviderHelper.GetDelimiter(m_ServiceProvider), SR.HASH,
                                    true, 0, out frameLength, out sectionEnd, out filelength, out errorLine,
                                    ref tempLineData, ref maxLineLength);
                            }
                            if (!string.IsNullOrEmpty(lineData))
                            {
                                if (m_IsTimeBasedLas)
                                {
                                    if (m_IsIndexInTwoColumns)
                                    {
                                        DateTime timeBased;
                                        // TAB and COMMA are replaced with SPACE, so a date and a
                                        // time joined by a tab or comma delimiter parse as one
                                        // DateTime. A failed TryParse leaves DateTime.MinValue.
                                        DateTime.TryParse(
                                            lineData.Trim().Replace(SR.TAB, SR.SPACE).Replace(SR.COMMA, SR.SPACE), out timeBased);
                                        iValue = timeBased.ToOADate();
                                    }
                                    else
                                    {
                                        DateTime timeBased;
                                        // A single-field time index must match
                                        // SR.HorizonDateFormat exactly.
                                        DateTime.TryParseExact(lineData, SR.HorizonDateFormat,
                                            CultureInfo.InvariantCulture,
                                            DateTimeStyles.None, out timeBased);
                                        iValue = timeBased.ToOADate();
                                    }
                                }
                                else
                                    double.TryParse(lineData, NumberStyles.Float, CultureInfo.InvariantCulture,
                                        out iValue);

                                // Values are compared as doubles, so a time index is compared
                                // through its ToOADate value.
                                if (indexValue.Equals(iValue))
                                    return map.FrameNumber + (long) i;
                                // The two flags record a row below the target and a row above it;
                                // once both have been seen, the target lies between row i - 1 and
                                // row i. With a map at frame 101, rows 10.0, 10.5 and 11.0, and
                                // target 10.7, row 2 completes the pair, so a start gets 102 and
                                // an end gets 103.
                                if (indexValue > iValue)
                                    nonSmallerIndexValueFound = true;
                                if (indexValue < iValue)
                                    nonGreaterIndexValueFound = true;
                                if (nonSmallerIndexValueFound && nonGreaterIndexValueFound)
                                {
                                    if (isStartIndex)
                                        return map.FrameNumber + (long) (i - 1);
                                    return map.FrameNumber + (long) i;
                                }
                            }
                        }
                        // After the scan, iValue holds the last value read. A target at or beyond
                        // it in the index direction is treated as past the end of the data; if
                        // neither case holds, -1 is returned below.
                        if ((isIndexIncreasing && indexValue >= iValue) || !isIndexIncreasing && indexValue <= iValue )
                        {
                            if (isStartIndex)
                                return -1;
                            return indexMapper.TotalFrameCount;
                        }
                    }
                    finally
                    {
                        if (configReader != null)
                            configReader.Close();
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Null until the section's map has finished loading, and null for an unknown section.
        /// </summary>
        public long? GetTotalFrameCountForSection(string sectionName)
        {
            if (m_IndexMaps.ContainsKey(sectionName))
            {
                var indexMapper = m_IndexMaps[sectionName];
                return indexMapper.LoadCompleted ? indexMapper.TotalFrameCount : (long?) null;
            }

            return null;
        }

        /// <summary>
        /// Takes the last key in m_IndexMaps' key enumeration and returns it when its first
        /// space-separated word, upper-cased, equals SR.CURVE or SR.C. Otherwise, or when there are
        /// no maps, it returns an empty string.
        /// </summary>
        public string GetValidSectionForRealTimeLas()
        {
            if (m_IndexMaps != null && m_IndexMaps.Count > 0)
            {
                var keys = new string[m_IndexMaps.Count];
                m_IndexMaps.Keys.CopyTo(keys, 0);
                if (keys[keys.Length - 1].Split(SR.SPACE.ToCharArray()[0])[0].ToUpper(CultureInfo.InvariantCulture)
                    .Equals(SR.CURVE)
                    || keys[keys.Length - 1].Split(SR.SPACE.ToCharArray()[0])[0].ToUpper(CultureInfo.InvariantCulture)
                        .Equals(SR.C))
                    return keys[keys.Length - 1];
            }
            return string.Empty;
        }

        /// <summary>
        /// Extends a loaded section's index maps after more rows have been written to the file.
        /// Reading starts at the last existing map. It first jumps BufferSize rows to place the
        /// next map, then adds one map for each further BufferSize rows until the next header or
        /// EOF, while totalCount collects the rows read. Finally it overwrites TotalFrameCount and
        /// sets LoadCompleted.
        /// </summary>
        public void UpdateIndexMapsForSection(string sectionName, string token)
        {
            if (m_IndexMaps.ContainsKey(sectionName))
            {
                var complete = false;
                var reqLineReadComplete = false;
                long frames = 0;
                long totalCount = 0;
                long existingCount = 0;
                var maxLineLength = 0;
                CustomReader sectionReader = null;
                try
                {
                    var indexMapper = m_IndexMaps[sectionName];

                    existingCount = indexMapper.IndexMapsCount;

                    var lastMap = indexMapper.GetLastIndexMap();
                    var config = m_ServiceProvider.GetService(typeof (LasConfiguration)) as LasConfiguration;
                    sectionReader = new CustomReader(config.FileName);
                    sectionReader.CurrentOffset = lastMap.StreamPosition;

                    // Rows before the last map are counted arithmetically: with BufferSize 100 and
                    // three maps, 200 rows are assumed before the third map's row, and the reads
                    // below count the rest.
                    totalCount = (existingCount - 1)*config.BufferSize;
                    string errorLine;
                    string lastIndexValue = string.Empty;
                    DateTime dt = DateTime.MinValue;
                    while (!sectionReader.EOF && !complete)
                    {
                        long linePosition = 0;
                        if (!reqLineReadComplete)
                        {
                            string data = string.Empty;
                            if (m_IsIndexInTwoColumns)
                            {
                                // The out arguments follow GetNextLine's order: frames receives
                                // the stream offset of the returned row, complete whether a header
                                // ended the read, and linePosition the number of rows read.
                                // Skipping BufferSize rows from the last map returns the row
                                // BufferSize past it, which becomes the next map. With BufferSize
                                // 100 and three maps, its frame argument is 301.
                                data = this.GetNextLine(ref sectionReader, token,
                                    config.BufferSize, config.Wrap,
                                     indexMapper.ChannelCount, SectionProviderHelper.GetDelimiter(m_ServiceProvider), SR.HASH, true,
                                     new int[2] { 0, 1 }, new int[2], out frames, out complete, out linePosition,
                                     out errorLine, ref lastIndexValue, ref maxLineLength);
                            }
                            else
                            {
                                data = GetNextLine(ref sectionReader, token,
                                    config.BufferSize, config.Wrap,
                                     indexMapper.ChannelCount, SectionProviderHelper.GetDelimiter(m_ServiceProvider), SR.HASH, true,
                                     0, out frames, out complete, out linePosition,
                                     out errorLine, ref lastIndexValue, ref maxLineLength);
                            }
                            if (!string.IsNullOrEmpty(data))
                            {
                                if (m_IsTimeBasedLas)
                                {
                                    if (m_IsIndexInTwoColumns)
                                    {
                                        // Unlike the TryParse calls elsewhere, Parse and
                                        // ParseExact throw on text they cannot read; the finally
                                        // block still closes the reader.
                                        dt = DateTime.Parse(data.Trim().Replace(SR.TAB, SR.SPACE).Replace(SR.COMMA, SR.SPACE), CultureInfo.InvariantCulture);
                                    }
                                    else
                                    {
                                        dt = DateTime.ParseExact(data.Trim(), SR.HorizonDateFormat, 
                                        CultureInfo.InvariantCulture);
                                    }
                                    indexMapper.AddIndexMapValue(frames, ((config.BufferSize*existingCount) + 1),
                                        dt.ToOADate().ToString(CultureInfo.InvariantCulture));
                                }
                                else
                                    indexMapper.AddIndexMapValue(frames, ((config.BufferSize*existingCount) + 1),
                                        data.Trim());
                            }
                            totalCount += linePosition;
                            // The jump from the last map happens once. Each later pass reads
                            // BufferSize rows: BufferSize - 1 skipped plus the one returned.
                            reqLineReadComplete = true;
                        }
                        // existingCount is raised before the next map's frame is computed, so maps
                        // continue at BufferSize * n + 1.
                        existingCount++;

                        string lineData = string.Empty;
                        if (m_IsIndexInTwoColumns)
                        {
                            lineData = this.GetNextLine(ref sectionReader, token, config.BufferSize - 1, config.Wrap,
                                indexMapper.ChannelCount, SectionProviderHelper.GetDelimiter(m_ServiceProvider), SR.HASH, true,
                                new int[2] { 0, 1 }, new int[2], out frames, out complete, out linePosition,
                                out errorLine, ref lastIndexValue, ref maxLineLength);
                        }
                        else
                        {
                            lineData = GetNextLine(ref sectionReader, token, config.BufferSize - 1, config.Wrap,
                                indexMapper.ChannelCount, SectionProviderHelper.GetDelimiter(m_ServiceProvider), SR.HASH, true,
                                0, out frames, out complete, out linePosition,
                                out errorLine, ref lastIndexValue, ref maxLineLength);
                        }
                        if (!string.IsNullOrEmpty(lineData))
                        {
                            if (m_IsTimeBasedLas)
                            {
                                if (m_IsIndexInTwoColumns)
                                {
                                    dt = DateTime.Parse(lineData.Trim().Replace(SR.TAB, SR.SPACE).Replace(SR.COMMA, SR.SPACE), CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    dt = DateTime.ParseExact(lineData.Trim(), SR.HorizonDateFormat,
                                    CultureInfo.InvariantCulture);
                                }

                                indexMapper.AddIndexMapValue(frames, ((config.BufferSize*existingCount) + 1),
                                    dt.ToOADate().ToString(CultureInfo.InvariantCulture));
                            }
                            else
                                indexMapper.AddIndexMapValue(frames, ((config.BufferSize*existingCount) + 1),
                                    lineData.Trim());

                            totalCount += linePosition;
                        }
                    }
                    indexMapper.TotalFrameCount = totalCount;
                    indexMapper.LoadCompleted = true;
                }
                finally
                {
                    if (sectionReader != null)
                        sectionReader.Close();
                }
            }
        }

        /// <summary>
        /// Returns the index value at framePosition as a double. It returns NaN for position -1 or
        /// when no map exists once loading is done, and -1 for an unknown section or when no value
        /// could be read. A position on a map row comes straight from the map. Any other position
        /// is read by skipping framePosition - map.FrameNumber rows from the map's offset, so with
        /// a map at 101 and position 150, 50 rows are read and the 50th is parsed.
        /// </summary>
        public double GetIndexValue(string sectionName, string token, long framePosition)
        {
            if (framePosition == -1)
                return double.NaN;
            //first we are getting required mapper for index value search.
            IndexMapper indexMapper = null;
            IndexMap map = null;
            CustomReader indexValueReader = null;
            bool reqLineReadComplete = false;
            double curveDepthValue = -1;
            long filelength = 0;
            var maxLineLength = 0;
            string lineData = string.Empty;
            if (m_IndexMaps.ContainsKey(sectionName))
                indexMapper = m_IndexMaps[sectionName];
            if (indexMapper != null)
            {
                map = indexMapper.GetNearestIndexMap(framePosition);
                while (map == null && !indexMapper.LoadCompleted)
                {
                    Thread.Sleep(15);
                    map = indexMapper.GetNearestIndexMap(framePosition);
                }
                if (map == null)
                    return double.NaN;
                string errorLine = string.Empty;
                string lastIndexValue = string.Empty;
                //index map found
                if (map != null)
                {
                    //we need to find index values frame by frame hence we need offset frame here.
                    long offsetFrame = framePosition - map.FrameNumber;
                    var config = m_ServiceProvider.GetService(typeof (LasConfiguration)) as LasConfiguration;
                    if (offsetFrame == 0)
                    {
                        // On a map row, the stored IndexValue is converted with the invariant
                        // culture and the file is not touched.
                        return Convert.ToDouble(map.IndexValue, CultureInfo.InvariantCulture);
                    }
                    indexValueReader = new CustomReader(config.FileName);
                    indexValueReader.CurrentOffset = map.StreamPosition;
                    // The read is repeated only while the result is empty and neither EOF nor a
                    // header has been reached.
                    while (!indexValueReader.EOF && !reqLineReadComplete)
                    {
                        long linePosition = 0;
                        if (m_IsIndexInTwoColumns)
                        {
                            lineData = this.GetNextLine(ref indexValueReader, token, offsetFrame, config.Wrap,
                                indexMapper.ChannelCount, GetDelimiter(), SR.HASH, true,
                                new int[2] {0, 1}, new int[2], out filelength, out reqLineReadComplete, out linePosition,
                                out errorLine, ref lastIndexValue, ref maxLineLength);
                        }
                        else
                        {
                            lineData = GetNextLine(ref indexValueReader, token, offsetFrame, config.Wrap,
                                indexMapper.ChannelCount, GetDelimiter(), SR.HASH, true, 0, out filelength,
                                out reqLineReadComplete, out linePosition, out errorLine, ref lastIndexValue,
                                ref maxLineLength);
                        }
                        if (!string.IsNullOrEmpty(lineData))
                        {
                            if (m_IsTimeBasedLas)
                            {
                                if (m_IsIndexInTwoColumns)
                                {
                                    DateTime timeBasedValue;
                                    DateTime.TryParse(lineData.Trim().Replace(SR.TAB, SR.SPACE).Replace(SR.COMMA, SR.SPACE),
                                        out timeBasedValue);
                                    // The reader is closed before each value is returned.
                                    indexValueReader.Close();
                                    return timeBasedValue.ToOADate();
                                }
                                else
                                {
                                    DateTime timeBasedValue;
                                    DateTime.TryParseExact(lineData, SR.HorizonDateFormat, CultureInfo.InvariantCulture,
                                        DateTimeStyles.None, out timeBasedValue);
                                    indexValueReader.Close();
                                    return timeBasedValue.ToOADate();
                                }
                            }
                            else if (double.TryParse(lineData, NumberStyles.Float, CultureInfo.InvariantCulture,
                                out curveDepthValue))
                            {
                                indexValueReader.Close();
                                return curveDepthValue;
                            }
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Opens m_IndexValueReader at the nearest map, reads forward to framePosition and returns
        /// that row's index. The reader is left where ReadNextIndexValue(sectionName, token)
        /// continues one row at a time until EndIndexValueRead(false). It returns -1 for an unknown
        /// section, and NaN for position -1, when no map exists after loading, or when no row is
        /// read. A numeric row that fails to parse gives 0, the value double.TryParse leaves in
        /// curveDepthValue on failure.
        /// </summary>
        public double InitializeIndexValueRead(string sectionName, string token, long framePosition)
        {
            if (framePosition == -1)
                return double.NaN;
            //first we are getting required mapper for index value search.
            IndexMapper indexMapper = null;
            IndexMap map = null;
            bool reqLineReadComplete = false;
            double curveDepthValue = double.NaN;
            string lastIndexValue = string.Empty;
            long filelength = 0;
            var maxLineLength = 0;
            string lineData = string.Empty;
            if (m_IndexMaps.ContainsKey(sectionName))
                indexMapper = m_IndexMaps[sectionName];
            else
                return -1;
            if (indexMapper != null)
            {
                map = indexMapper.GetNearestIndexMap(framePosition);
                while (map == null && !indexMapper.LoadCompleted)
                {
                    Thread.Sleep(15);
                    map = indexMapper.GetNearestIndexMap(framePosition);
                }
                if (map == null)
                    return double.NaN;
                string errorLine = string.Empty;
                //index map found
                if (map != null)
                {
                    var config = m_ServiceProvider.GetService(typeof (LasConfiguration)) as LasConfiguration;
                    // Callers pair this with EndIndexValueRead(false), which disposes this reader.
                    m_IndexValueReader = new CustomReader(config.FileName);
                    //we need to find index values frame by frame hence we need offset frame here.
                    m_IndexValueReader.CurrentOffset = map.StreamPosition;
                    // An offset of 0 still reads one row, the map row itself.
                    long offsetFrame = framePosition - map.FrameNumber;
                    long linePosition = 0;
                    if (m_IsIndexInTwoColumns)
                    {
                        lineData = this.GetNextLine(ref m_IndexValueReader, token, offsetFrame, config.Wrap,
                            indexMapper.ChannelCount, GetDelimiter(), SR.HASH, true, new int[2] {0, 1}, new int[2],
                           out filelength, out reqLineReadComplete, out linePosition, out errorLine, ref lastIndexValue, ref maxLineLength);
                    }
                    else
                    {
                        lineData = GetNextLine(ref m_IndexValueReader, token, offsetFrame, config.Wrap,
                            indexMapper.ChannelCount, GetDelimiter(), SR.HASH, true, 0, out filelength,
                            out reqLineReadComplete, out linePosition, out errorLine, ref lastIndexValue, ref maxLineLength);
                    }
                    if (!string.IsNullOrEmpty(lineData))
                    {
                        if (m_IsTimeBasedLas)
                        {
                            if (m_IsIndexInTwoColumns)
                            {
                                DateTime timeBasedValue;
                                DateTime.TryParse(lineData.Trim().Replace(SR.TAB, SR.SPACE).Replace(SR.COMMA, SR.SPACE),
                                    out timeBasedValue);

                                return timeBasedValue.ToOADate();
                            }
                            else
                            {
                                DateTime timeBasedValue;
                                DateTime.TryParseExact(lineData, SR.HorizonDateFormat, CultureInfo.InvariantCulture,
                                    DateTimeStyles.None, out timeBasedValue);
                                return timeBasedValue.ToOADate();
                            }
                        }
                        if (double.TryParse(lineData, NumberStyles.Float, CultureInfo.InvariantCulture,
                            out curveDepthValue))
                        {
                            return curveDepthValue;
                        }
                    }
                }
            }
            return curveDepthValue;
        }

        /// <summary>
        /// Continues m_IndexValueReader from where the last read left it and returns the next row's
        /// index. It returns -1 when no read was initialized, the section is unknown, or no row
        /// remains. A non-numeric row that fails double.TryParse yields 0, the value TryParse
        /// leaves on failure.
        /// </summary>
        public double ReadNextIndexValue(string sectionName, string token)
        {
            if (m_IndexValueReader == null)
                return -1;
            IndexMapper indexMapper = null;
            long linePosition = 0;
            long fileReadLength = 0;
            bool reqLineReadComplete = false;
            double curveDepthValue = -1;
            var maxLineLength = 0;
            string errorLine = string.Empty;
            string lastIndexValue = string.Empty;
            string lineData = string.Empty;

            var config = m_ServiceProvider.GetService(typeof (LasConfiguration)) as LasConfiguration;
            if (m_IndexMaps.ContainsKey(sectionName))
                indexMapper = m_IndexMaps[sectionName];
            else
                return curveDepthValue;

            if (m_IsIndexInTwoColumns)
            {
                lineData = this.GetNextLine(ref m_IndexValueReader, token, 0, config.Wrap,
                    indexMapper.ChannelCount, GetDelimiter(), SR.HASH, true, new int[2] {0, 1}, new int[2],
                   out linePosition, out reqLineReadComplete, out fileReadLength, out errorLine, ref lastIndexValue, ref maxLineLength);
            }
            else
            {
                lineData = GetNextLine(ref m_IndexValueReader, token, 0, config.Wrap,
                    indexMapper.ChannelCount, GetDelimiter(), SR.HASH, true, 0, out linePosition,
                    out reqLineReadComplete, out fileReadLength, out errorLine, ref lastIndexValue, ref maxLineLength);
            }
            if (!string.IsNullOrEmpty(lineData))
            {
                if (m_IsTimeBasedLas)
                {
                    if (m_IsIndexInTwoColumns)
                    {
                        DateTime timeBasedValue;
                        DateTime.TryParse(lineData.Trim().Replace(SR.TAB, SR.SPACE).Replace(SR.COMMA, SR.SPACE), out timeBasedValue);
                        return timeBasedValue.ToOADate();
                    }
                    else
                    {
                        DateTime timeBasedValue;
                        DateTime.TryParseExact(lineData, SR.HorizonDateFormat, CultureInfo.InvariantCulture,
                            DateTimeStyles.None, out timeBasedValue);
                        return timeBasedValue.ToOADate();
                    }
                }
                if (double.TryParse(lineData, NumberStyles.Float, CultureInfo.InvariantCulture,
                    out curveDepthValue))
                {
                    return curveDepthValue;
                }
            }
            return curveDepthValue;
        }

        /// <summary>
        /// Disposes and clears the validator reader when isValidatorCall is true, and the section
        /// index reader otherwise; when the chosen reader is already null, nothing happens.
        /// </summary>
        public void EndIndexValueRead(bool isValidatorCall)
        {
            if (isValidatorCall)
            {
                if (m_ValidatorIndexReader != null)
                {
                    m_ValidatorIndexReader.Dispose();
                    m_ValidatorIndexReader = null;
                }
            }
            else
            {
                if (m_IndexValueReader != null)
                {
                    m_IndexValueReader.Dispose();
                    m_IndexValueReader = null;
                }
            }
        }

        /// <summary>
        /// Releases the metadata reader. After this, GetStopValue returns null because it needs
        /// that reader.
        /// </summary>
        public void EndRealTimeDataRead()
        {
            if (m_MetaDataReader != null)
            {
                m_MetaDataReader.Dispose();
                m_MetaDataReader = null;
            }
        }

        /// <summary>
        /// Returns the start or end index recorded by CreateIndexMapForSection, parsed as a double;
        /// for a time index the stored text is already an OLE Automation date. double.MinValue
        /// means an unknown section or no end value yet. Text that fails to parse gives 0, because
        /// TryParse sets depthValue to 0 on failure.
        /// </summary>
        public double GetIndexValueFromIndexMap(string sectionName, bool isStartIndexValue)
        {
            IndexMapper indexMapper = null;
            double depthValue = double.MinValue;
            if (m_IndexMaps.ContainsKey(sectionName))
                indexMapper = m_IndexMaps[sectionName];
            if (indexMapper != null)
            {
                if (isStartIndexValue)
                {
                    if (double.TryParse(indexMapper.StartIndexValue, NumberStyles.Float, CultureInfo.InvariantCulture, out depthValue))
                    {
                        return depthValue;
                    }
                }
                else
                {
                    if (indexMapper.EndIndexValue == null)
                        return depthValue;
                    else if (double.TryParse(indexMapper.EndIndexValue, NumberStyles.Float, CultureInfo.InvariantCulture,
                        out depthValue))
                    {
                        return depthValue;
                    }
                }
            }
            return depthValue;
        }

        #endregion

        #region Destructor

        /// <summary>
        /// The finalizer only marks the instance disposed; the readers are released only through an
        /// explicit Dispose.
        /// </summary>
        ~LasFileParser()
        {
            Dispose(false);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// CleanUp and SuppressFinalize run only on the explicit path and only the first time.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                if (disposing)
                {
                    CleanUp();
                    GC.SuppressFinalize(this);
                }
                m_Disposed = true;
            }
        }

        /// <summary>
        /// Clears the maps and disposes all three readers, then sets m_IndexMaps to null, so any
        /// later call that reads m_IndexMaps fails with NullReferenceException. The readers are
        /// disposed only while m_IndexMaps is still set.
        /// </summary>
        private void CleanUp()
        {
            if (m_IndexMaps != null)
            {
                m_IndexMaps.Clear();
                if (m_IndexValueReader != null)
                    m_IndexValueReader.Dispose();
                if (m_MetaDataReader != null)
                    m_MetaDataReader.Dispose();
                if (m_ValidatorIndexReader != null)
                    m_ValidatorIndexReader.Dispose();
                m_IndexMaps = null;
            }
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread. It offers each recorded header to
        /// SectionHeaderParsed again and queues one CreateIndexMapForSection job per accepted
        /// header on the thread pool, then blocks until the shared event is set, so
        /// RunWorkerCompleted, and with it IndexMapCreated, follows the last job. With two accepted
        /// headers the counter goes 1, 2, 3; after the worker's own decrement it is at most 2, and
        /// the second job to finish takes it to 0.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            m_Lock = new object();
            // The worker holds one count of its own until every section is queued, so a section
            // that finishes early cannot release the wait.
            m_MapCounter = 1;
            var sink = new ManualResetEvent(false);
            var args = e.Argument as object[];
            string token = args[0] as string;
            bool wrap = (bool) args[1];
            char delimiter = (char) args[2];
            var config = m_ServiceProvider.GetService(typeof (LasConfiguration)) as LasConfiguration;
            SectionDataEventArgs sectionHeader = null;
            foreach (var position in m_SectionRows.Keys)
            {
                var lineData = m_SectionRows[position];

                if (ShouldReadTokenData(token, lineData, true, out sectionHeader, position))
                {
                    // ThreadRun unpacks this list by position, so the order of these Add calls
                    // must match it.
                    IList parameters = new List<object>();
                    parameters.Add(config.FileName);
                    parameters.Add(position);
                    parameters.Add(token);
                    parameters.Add(wrap);
                    parameters.Add(delimiter);
                    parameters.Add(sectionHeader.DefinitionSectionName);
                    // CreateIndexMapForSection replaces this channel count with
                    // getExactDataColumnCount.
                    parameters.Add(sectionHeader.ChannelCount);
                    parameters.Add(sink);
                    // Headers whose mapper CreateIndexMap dropped are still queued; their job
                    // finds no mapper and only signals.
                    Interlocked.Increment(ref m_MapCounter);
                    ThreadPool.QueueUserWorkItem(ThreadRun, parameters);
                }
            }
            // The worker drops its own count; whoever takes the counter to zero sets the sink.
            if (Interlocked.Decrement(ref m_MapCounter) <= 0)
                sink.Set();
            // Blocks the worker thread until the last job has finished; if no job was queued, the
            // worker's own decrement has already set the event.
            sink.WaitOne();
        }

        /// <summary>
        /// Unpacks the job list built in backgroundWorker_DoWork by position. Values are
        /// round-tripped through ToString and parsed back, and null slots become 0, false or '\0'.
        /// </summary>
        private void ThreadRun(object state)
        {
            var parameters = state as IList;
            string fileName = parameters[0] as string;
            long currentOffset = parameters[1] == null ? 0 : long.Parse(parameters[1].ToString(), CultureInfo.InvariantCulture);
            string token = parameters[2] as string;
            bool wrap = parameters[3] != null && bool.Parse(parameters[3].ToString());
            char delimiter = parameters[4] == null ? '\0' : char.Parse(parameters[4].ToString());
            string defSectionName = parameters[5] as string;
            int channelCount = parameters[6] == null ? 0 : int.Parse(parameters[6].ToString(), CultureInfo.InvariantCulture);
            var handle = parameters[7] as ManualResetEvent;
            CreateIndexMapForSection(fileName, currentOffset, token, wrap, delimiter, defSectionName, channelCount, handle);
        }

        /// <summary>
        /// Returns true only when at least one SectionHeaderParsed handler is attached and Cancel
        /// on the shared args is still false after the handlers ran; with no handler it returns
        /// false. args is set in every case, giving handlers the header name, the line, the
        /// indexMapping flag and the offset.
        /// </summary>
        private bool ShouldReadTokenData(string token, string lineData, bool indexMapping, out SectionDataEventArgs args, long offset)
        {
            args = null;
            string headerTokenName = GetTokenHeaderName(token, lineData.Trim());

            args = new SectionDataEventArgs(headerTokenName, lineData, "", indexMapping, offset);
            if (SectionHeaderParsed != null)
            {
                SectionHeaderParsed(this, args);
                if (!args.Cancel)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Strips a leading token and returns the first space-separated word. With a one-character
        /// token T and data "Tname rest", Substring(1, 9) gives "name rest" and "name" is returned.
        /// Data that does not start with the token keeps its first word, and "T name" gives an
        /// empty name, which the index-map code skips.
        /// </summary>
        private static string GetTokenHeaderName(string token, string data)
        {
            if (data.StartsWith(token) && data.IndexOf(token) == 0)
                data = data.Substring(data.IndexOf(token) + 1, data.Length - token.Length);
            string[] sArray = data.Split(new[] {' '});

            return sArray[0];
        }

        /// <summary>
        /// Thread-pool job that fills one section's IndexMapper. The first data row is added with
        /// frame argument 1 and becomes StartIndexValue; then one map is added for each further
        /// block of BufferSize rows until the next header or EOF. TotalFrameCount receives the rows
        /// read, EndIndexValue comes from the last row seen, and LoadCompleted is set. Each exit,
        /// including the early returns for an empty name and for a missing mapper, decrements
        /// m_MapCounter and sets the event when it reaches zero.
        /// </summary>
        private void CreateIndexMapForSection(string fileName, long currentOffset, string token, bool wrap,
            char delimiter, string definitionSectionName, int channelCount, ManualResetEvent resetEvent)
        {
            if (string.IsNullOrEmpty(definitionSectionName))
            {
                if (Interlocked.Decrement(ref m_MapCounter) <= 0)
                    resetEvent.Set();
                return;
            }
            CustomReader sectionReader = null;
            try
            {
                sectionReader = new CustomReader(fileName);
                sectionReader.CurrentOffset = currentOffset;
                bool complete = false;
                string data = string.Empty;
                long frames = 0;
                long fileCount = 0;
                long totalCount = 0;
                long lineCount = 0;
                int maximumLength = 0;
                var config = m_ServiceProvider.GetService(typeof (LasConfiguration)) as LasConfiguration;
                // The channel count passed in is replaced by the section's expected field count.
                channelCount = getExactDataColumnCount(definitionSectionName);
                var indexMapper = m_IndexMaps.ContainsKey(definitionSectionName)
                    ? m_IndexMaps[definitionSectionName]
                    : null;
                if (indexMapper == null)
                    return;
                string lineData, indexValue;
                var timeBased = DateTime.MinValue;
                string lastIndexValue = string.Empty;
                data = this.GetNextLine(ref sectionReader, token, 0, wrap, channelCount, delimiter,
                    SR.HASH, false, new int[2] {0, 1}, new int[2], out frames,
                    out complete, out lineCount, out lineData, ref lastIndexValue, ref maximumLength);

                // The index is the first non-empty field of the row; for a split index the whole
                // row is parsed as a DateTime below.
                indexValue = data.Split(new[] {delimiter}, StringSplitOptions.RemoveEmptyEntries)[0];
                if (m_IsTimeBasedLas)
                {
                    if (m_IsIndexInTwoColumns)
                    {
                        DateTime.TryParse(data.Trim().Replace(SR.TAB, SR.SPACE).Replace(SR.COMMA, SR.SPACE),out timeBased);
                    }
                    else
                    {
                        DateTime.TryParseExact(indexValue, SR.HorizonDateFormat,
                        CultureInfo.InvariantCulture, DateTimeStyles.None, out timeBased);
                    }
                    // Time values are stored as invariant-culture OLE Automation date text, so
                    // every map holds an index that parses as a double.
                    indexMapper.AddIndexMapValue(frames, 1, timeBased.ToOADate().ToString(CultureInfo.InvariantCulture));
                    indexMapper.StartIndexValue = timeBased.ToOADate().ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    indexMapper.AddIndexMapValue(frames, 1, indexValue.Trim());
                    indexMapper.StartIndexValue = indexValue.Trim();
                }
                totalCount += lineCount;

                // Each pass reads BufferSize rows (BufferSize - 1 skipped plus the one returned)
                // and adds a map for the returned row at frame BufferSize * fileCount + 1. With
                // BufferSize 100, maps fall at 1, 101, 201 and so on.
                while (!sectionReader.EOF && !complete)
                {
                    fileCount++;
                    if (m_IsIndexInTwoColumns)
                    {
                        data = this.GetNextLine(ref sectionReader, token, config.BufferSize - 1, wrap,
                            channelCount, delimiter, SR.HASH, true,
                                new int[2] { 0, 1 }, new int[2], out frames, out complete, out lineCount, out lineData, ref lastIndexValue, ref maximumLength);
                    }
                    else
                    {
                        data = GetNextLine(ref sectionReader, token, config.BufferSize - 1, wrap,
                            channelCount, delimiter, SR.HASH, true,
                            0, out frames, out complete, out lineCount,
                            out lineData, ref lastIndexValue, ref maximumLength);
                    }
                    if (!string.IsNullOrEmpty(data))
                    {
                        if (m_IsTimeBasedLas)
                        {
                            if (m_IsIndexInTwoColumns)
                            {
                                DateTime.TryParse(data.Trim().Replace(SR.TAB, SR.SPACE).Replace(SR.COMMA, SR.SPACE),
                                    out timeBased);
                            }
                            else
                            {
                                DateTime.TryParseExact(data.Trim(), SR.HorizonDateFormat,
                                    CultureInfo.InvariantCulture, DateTimeStyles.None, out timeBased);
                            }

                            indexMapper.AddIndexMapValue(frames, ((config.BufferSize*fileCount) + 1),
                                timeBased.ToOADate().ToString(CultureInfo.InvariantCulture));
                        }
                        else
                            indexMapper.AddIndexMapValue(frames, ((config.BufferSize*fileCount) + 1), data);
                    }
                    totalCount += lineCount;
                }
                // Sums the rows counted by every GetNextLine call for this section, the first-row
                // read included.
                indexMapper.TotalFrameCount = totalCount;

                // lastIndexValue carries the leading field or fields of the last row that
                // GetNextLine read. Its first delimiter-separated part becomes EndIndexValue,
                // while a split index parses the whole text as a DateTime after the
                // TAB/COMMA-to-SPACE replacement.
                if (!string.IsNullOrEmpty(lastIndexValue))
                {
                    indexValue = lastIndexValue.Split(new[] { delimiter }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                    if (m_IsTimeBasedLas)
                    {
                        if (m_IsIndexInTwoColumns)
                        {
                            DateTime.TryParse(lastIndexValue.Trim().Replace(SR.TAB, SR.SPACE).Replace(SR.COMMA, SR.SPACE),
                                out timeBased);
                        }
                        else
                        {
                            DateTime.TryParseExact(indexValue, SR.HorizonDateFormat,
                                CultureInfo.InvariantCulture, DateTimeStyles.None, out timeBased);
                        }
                        indexMapper.EndIndexValue = timeBased.ToOADate().ToString(CultureInfo.InvariantCulture);
                    }
                    else
                        indexMapper.EndIndexValue = indexValue;
                }

                // Readers polling on this mapper stop waiting once this is set.
                indexMapper.LoadCompleted = true;
            }
            finally
            {
                if (sectionReader != null)
                    sectionReader.Close();
                if (Interlocked.Decrement(ref m_MapCounter) <= 0)
                    resetEvent.Set();
            }
        }

        /// <summary>
        /// Counts the fields a data row of the section should hold. Each channel whose Code does
        /// not contain SR.SecondaryIndex adds its Count when that is positive, and 1 otherwise, so
        /// channels with Count 3, 0 and 1 give 3 + 1 + 1 = 5. The provider must supply a
        /// LasFileInfo that contains the section.
        /// </summary>
        private int getExactDataColumnCount(string sectionName)
        {
            int null_MissingValue_exactChannelCount=0,currentDetectedChannelCount=0;
   
            var m_headerInfo = m_ServiceProvider.GetService(typeof(LasFileInfo)) as LasFileInfo;
                var section = m_headerInfo.ChannelSections[sectionName];
                for (int i = 0; i < section.Channels.Count; i++)
                {
                    if (!section.Channels[i].Code.Contains(SR.SecondaryIndex))
                    {
                        currentDetectedChannelCount = Convert.ToInt32(((ChannelInfo)section.Channels[i]).Count);
                        if (currentDetectedChannelCount > 0)
                            null_MissingValue_exactChannelCount = null_MissingValue_exactChannelCount + currentDetectedChannelCount;
                        else
                            null_MissingValue_exactChannelCount = null_MissingValue_exactChannelCount + 1;
                    }
                }
            return null_MissingValue_exactChannelCount;
        }

        /// <summary>
        /// Reads one row after skipping skipLines rows and returns it whole, or only its first
        /// field when onlyIndex is set and channelIndex is 0. A row is one non-blank line not
        /// starting with ignoreToken, or with wrap set, lines read until channelCount values are
        /// gathered. A line starting with token stops the row, resets the reader and sets
        /// sectionEnd. linePosition gets the offset where the last row began, rowsRead the rows
        /// started (skipped ones included), and errorDataLine the row text when its field count
        /// differs from channelCount.
        /// </summary>
        private static string GetNextLine(ref CustomReader reader, string token, long skipLines, bool wrap,
            int channelCount,
            char delimiter, string ignoreToken, bool onlyIndex, int channelIndex, out long linePosition,
            out bool sectionEnd, out long rowsRead, out string errorDataLine, ref string lastIndexValue, ref int maxLength)
        {
            var sb = new StringBuilder();
            linePosition = reader.CurrentOffset;
            sectionEnd = false;
            long count = 0;
            errorDataLine = string.Empty;
            for (; skipLines >= 0; skipLines--)
            {
                if (sb.Length > 0)
                    sb.Length = 0;
                linePosition = reader.CurrentOffset;
                int channelCountToRead = channelCount;
                while (!reader.EOF && channelCountToRead > 0)
                {
                    string data = reader.GetNextLine();
                    if (data.Trim().Length > 0)
                    {
                        if (data.StartsWith(token))
                        {
                            reader.ResetGetNextLine();
                            sectionEnd = true;
                            break;
                        }
                        if (!data.StartsWith(ignoreToken))
                        {
                            count++;
                            // With wrap, channelCount 4 and a space delimiter, a line "1.0"
                            // followed by "10 20 30" gives "1.0 10 20 30". With onlyIndex, only
                            // "1.0" is kept while the continuation line is still consumed.
                            if (wrap)
                            {
                                if (maxLength < data.Length)
                                {
                                    maxLength = data.Length;
                                }
                                string[] partList = 
                                    data.Split(new[] {delimiter, '\r', '\n', '\t'}, StringSplitOptions.RemoveEmptyEntries);
                                if (partList.GetLength(0) == 1)
                                {
                                    channelCountToRead = channelCountToRead - 1;
                                    sb.Append(data);
                                }
                                while (!reader.EOF && channelCountToRead > 0)
                                {
                                    string tempLine = reader.GetNextLine();
                                    if (maxLength < tempLine.Length)
                                    {
                                        maxLength = tempLine.Length;
                                    }
                                    string[] tempList =
                                        tempLine.Split(new[] {delimiter, '\r', '\n', '\t'},
                                            StringSplitOptions.RemoveEmptyEntries);
                                    if (!onlyIndex)
                                    {
                                        sb.Append(delimiter);
                                        sb.Append(tempLine);
                                    }
                                    channelCountToRead = channelCountToRead - tempList.GetLength(0);
                                }
                            }
                            else
                            {
                                sb.Append(data);
                                channelCountToRead = 0;
                            }
                        }
                    }
                }
                //Saving last line in a string to take start and stop values in case of wrap mode.
                if (sb.Length > 0)
                {
                    // Updated only for a non-empty row, so after a read that ends at a header it
                    // still holds the last row's first field followed by the delimiter.
                    string[] last = sb.ToString().Split(new[] { delimiter }, StringSplitOptions.RemoveEmptyEntries);
                    lastIndexValue = last.Length > 0 ?   last[0] + delimiter : string.Empty;
                }
            }
            rowsRead = count;
            if (!string.IsNullOrEmpty(sb.ToString()))
            {
                string[] rst = sb.ToString().Split(new[] { delimiter }, StringSplitOptions.RemoveEmptyEntries);
               //In LasCurveReaderService we are doing arrayCount match to 
                //see if we have detected Missing data in a particular line.
                //Since in some files Data lines are enclosed in  "\"" we had to improve in solving this.
                if (sb.ToString().Contains("\""))
                {
                    // A quoted field that also closes its quote, or stands last, has its quotes
                    // removed; any other opening-quote field is merged with the next one. Only the
                    // field count and the onlyIndex result use this list; the returned row text
                    // keeps its quotes.
                    var lstData = new List<string>();
                    for (int count1 = 0; count1 < rst.Length; count1++)
                    {
                        string data = rst[count1];
                        if (!data.StartsWith("\""))
                        {
                            lstData.Add(data);
                        }
                        else if ((data.Length > 1 && data.EndsWith("\"")) || count1 + 1 >= rst.Length)
                        {
                            lstData.Add(data.Replace("\"", ""));
                        }
                        else
                        {
                            // A field opening with a quote but not closing it is joined to the next one and the
                            // quotes are removed. "\"a b\"" with a space delimiter gives "ab",
                            // keeping the field count comparable.
                            data = (rst[count1] + rst[count1 + 1]).Replace("\"", "");
                            lstData.Add(data);
                            count1++;
                        }
                    }
                    rst = lstData.ToArray();
                }
                // A mismatch marks the row as an error line but does not stop it from being
                // returned.
                if (rst.Length != channelCount)
                {
                    errorDataLine = sb.ToString();
                }
                if (channelIndex == 0)
                {
                    if (onlyIndex)
                        return rst[0];
                }
                return sb.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads a row the same way as the static overload, then returns only the channels listed
        /// in channelIndices, joined by delimiter. A channel with a positive entry in
        /// channelArrayCounts takes that many consecutive fields, each followed by SR.VerticalBar,
        /// and shifts later channel positions by the count minus one. The last row's first two
        /// fields, joined with SR.SPACE, go to lastIndexValue. Field-count errors are not reported
        /// while m_IsIndexInTwoColumns is set.
        /// </summary>
        private string GetNextLine(ref CustomReader reader, string token, long skipLines, bool wrap, int channelCount,
            char delimiter, string ignoreToken, bool onlyIndex, int[] channelIndices, int[] channelArrayCounts,
            out long linePosition,
            out bool sectionEnd, out long rowsRead, out string errorDataLine, ref string lastIndexValue, ref int maxLength)
        {
            var sb = new StringBuilder();
            linePosition = reader.CurrentOffset;
            sectionEnd = false;
            long count = 0;
            errorDataLine = string.Empty;
            for (; skipLines >= 0; skipLines--)
            {
                if (sb.Length > 0)
                    sb.Length = 0;
                linePosition = reader.CurrentOffset;
                int channelCountToRead = channelCount;
                while (!reader.EOF && channelCountToRead > 0)
                {
                    string data = reader.GetNextLine();
                    if (data.Trim().Length > 0)
                    {
                        if (data.StartsWith(token))
                        {
                            reader.ResetGetNextLine();
                            sectionEnd = true;
                            break;
                        }
                        if (!data.StartsWith(ignoreToken))
                        {
                            count++;
                            if (wrap)
                            {
                                if (maxLength < data.Length)
                                {
                                    maxLength = data.Length;
                                }
                                string[] partList =
                                    data.Split(new[] { delimiter, '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                                if (partList.GetLength(0) == 1)
                                {
                                    channelCountToRead = channelCountToRead - 1;
                                    sb.Append(data);
                                }
                                while (!reader.EOF && channelCountToRead > 0)
                                {
                                    string tempLine = reader.GetNextLine();
                                    if (maxLength < tempLine.Length)
                                    {
                                        maxLength = tempLine.Length;
                                    }
                                    string[] tempList =
                                        tempLine.Split(new[] {delimiter, '\r', '\n', '\t'},
                                            StringSplitOptions.RemoveEmptyEntries);
                                    if (!onlyIndex)
                                    {
                                        sb.Append(delimiter);
                                        sb.Append(tempLine);
                                    }
                                    channelCountToRead = channelCountToRead - tempList.GetLength(0);
                                }
                            }
                            else
                            {
                                sb.Append(data);
                                channelCountToRead = 0;
                            }
                        }
                    }
                }
                //Saving last line in a string to take start and stop values in case of wrap mode.
                if (sb.Length > 0)
                {
                    string[] last = sb.ToString().Split(new[] { delimiter }, StringSplitOptions.RemoveEmptyEntries);
                    // Needs at least two fields; a single-field row leaves lastIndexValue empty.
                    lastIndexValue = last.Length > 1 ? last[0] + SR.SPACE + last[1] :   string.Empty;
                }
            }
            rowsRead = count;
            if (!string.IsNullOrEmpty(sb.ToString()))
            {
                string[] rst;
                // A space delimiter collapses runs of spaces. Any other delimiter keeps empty
                // fields, so with a comma delimiter "1,,3" gives three fields and later columns
                // keep their positions.
                if (delimiter.Equals(' '))
                {
                    rst = sb.ToString().Split(new[] { delimiter }, StringSplitOptions.RemoveEmptyEntries);
                }
                else
                {
                    rst = sb.ToString().Split(new[] { delimiter });
                }
                //In LasCurveReaderService we are doing arrayCount match to 
                //see if we have detected Missing data in a particular line.
                //Since in some files Data lines are enclosed in  "\"" we had to improve in solving this.
                if (sb.ToString().Contains("\""))
                {
                    var lstData = new List<string>();
                    for (int count1 = 0; count1 < rst.Length; count1++)
                    {
                        string data = rst[count1];

                        if (!data.StartsWith("\""))
                        {
                            lstData.Add(data);
                        }
                        else if ((data.Length > 1 && data.EndsWith("\"")) || count1 + 1 >= rst.Length)
                        {
                            lstData.Add(data.Replace("\"", ""));
                        }
                        else
                        {
                            data = (rst[count1] + rst[count1 + 1]).Replace("\"", "") ;
                            lstData.Add(data);
                            count1++;
                        }
                    }
                    rst = lstData.ToArray();
                }

                if (rst.Length != channelCount && !m_IsIndexInTwoColumns)
                {
                    errorDataLine = sb.ToString();
                }
                sb.Remove(0, sb.Length);
                var valueToSkip = 0;
                var nextIndex = 0;
                var index = 0;
                // With delimiter D and SR.VerticalBar V, indices {0, 1, 2}, counts {0, 3, 0} and
                // fields [d, a1, a2, a3, v] give "d", then "a1Va2Va3V" for the array, raising
                // valueToSkip to 2, then field 2 + 2 = 4 gives "v". The result is "dDa1Va2Va3VDv".
                for (int i = 0; i < channelIndices.Length; i++)
                {
                    if (channelArrayCounts[i] > 0)
                    {
                        var j = channelIndices[i];
                        var totalCount = channelArrayCounts[i];
                        for (int k = j; k < j + totalCount; k++)
                        {
                            index = valueToSkip > 0 ? k + valueToSkip : k;
                            if (rst.Length > index)
                            {
                                sb.Append(rst[index]);
                                sb.Append(SR.VerticalBar);
                            }
                        }
                    }
                    else
                    {
                        nextIndex = valueToSkip > 0 ? (channelIndices[i] + valueToSkip) : channelIndices[i];
                        if (rst.Length > nextIndex)
                            sb.Append(rst[nextIndex]);
                        else
                            sb.Append(string.Empty);
                    }
                    valueToSkip += channelArrayCounts[i] > 1 ? channelArrayCounts[i]-1 : 0;
                    sb.Append(delimiter);
                }
                // Removes the delimiter appended after the last channel.
                sb.Remove(sb.Length - 1, 1);
                return sb.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Reports completion with no error and not cancelled, once backgroundWorker_DoWork has
        /// returned.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IndexMapCreated != null)
                IndexMapCreated(this, new AsyncCompletedEventArgs(null, false, null));
        }

        /// <summary>
        /// Maps the configured delimiter name to a character. It gives a comma or a tab when the
        /// name equals SR.CommaDelimiter or SR.TabDelimiter (a case-sensitive match), and the first
        /// character of SR.SPACE otherwise.
        /// </summary>
        private char GetDelimiter()
        {
            var config = m_ServiceProvider.GetService(typeof (LasConfiguration)) as LasConfiguration;
            if (config.Delimiter.Equals(SR.CommaDelimiter))
            {
                return SR.COMMA.ToCharArray()[0];
            }
            if (config.Delimiter.Equals(SR.TabDelimiter))
            {
                return '\t';
            }
            return SR.SPACE.ToCharArray()[0];
        }

        /// <summary>
        /// Case-insensitive mapping of a delimiter name read from a DLM line; an empty or
        /// unrecognised name falls back to a space.
        /// </summary>
        private static char GetDelimiter(string delimiter)
        {
            string str = string.Empty;
            if (!string.IsNullOrEmpty(delimiter))
            {
                if (delimiter.Equals(SR.SpaceDelimiter, StringComparison.OrdinalIgnoreCase))
                {
                    str = " ";
                }
                else if (delimiter.Equals(SR.CommaDelimiter, StringComparison.OrdinalIgnoreCase))
                {
                    str = ",";
                }
                else if (delimiter.Equals(SR.TabDelimiter, StringComparison.OrdinalIgnoreCase))
                {
                    str = "\t";
                }
                else //to keep it backward compatible
                {
                    str = " ";
                }
            }
            else
            {
                str = " ";
            }
            return str.ToCharArray()[0];
        }

        /// <summary>
        /// Validator entry point that works on any file and offset without index maps. It resets
        /// both index flags, opens m_ValidatorIndexReader at startStreamPosition, samples the first
        /// row to classify the index, then rewinds and reads that row again with the classification
        /// applied. It returns the index as a double or OLE Automation date, the trimmed row in
        /// dataLine and a line length in maxLineLength. When nothing usable is found it returns NaN
        /// with empty outputs. The reader stays open until EndIndexValueRead(true).
        /// </summary>
        public double InitializeIndexValueRead(string filePath, string token, long framePosition,
            long startStreamPosition, bool wrap, int channelCount, char delimiter, out string dataLine, out int maxLineLength)
        {
            maxLineLength = 0;
            dataLine = string.Empty;
            if (framePosition == -1)
            {
                maxLineLength = 0;
                return double.NaN;
            }
            bool reqLineReadComplete = false;
            double curveDepthValue = double.NaN;
            long rowsRead = 0;
            string lastIndexValue = string.Empty;
            string indexValue = string.Empty;
            string data;
            string errorLine = string.Empty;
            DateTime timeBasedValue;
            long filelength = 0;
            // These flags are parser-wide, so this also resets the classification that the
            // section-based methods use.
            m_IsTimeBasedLas = m_IsIndexInTwoColumns = false;
            m_ValidatorIndexReader = new CustomReader(filePath);
            m_ValidatorIndexReader.CurrentOffset = startStreamPosition;
            string d = this.GetNextLine(ref m_ValidatorIndexReader, token, 0, wrap, channelCount, delimiter,
                SR.HASH, false, new int[2] {0, 1}, new int[2], out rowsRead, out reqLineReadComplete, out rowsRead,
                out errorLine, ref lastIndexValue, ref maxLineLength);
            if (string.IsNullOrEmpty(d))
            {
                return double.NaN;
            }
            indexValue = d.Split(new char[] {delimiter}, StringSplitOptions.RemoveEmptyEntries)[0];
            if (!double.TryParse(indexValue, NumberStyles.Float, CultureInfo.InvariantCulture, out curveDepthValue))
            {
                // Here a non-numeric index without a slash is treated as split over two fields
                // without being tried as a DateTime.
                m_IsTimeBasedLas = true;
                if (!d.Contains("/"))
                    m_IsIndexInTwoColumns = true;
            }
            curveDepthValue = double.NaN;
            m_ValidatorIndexReader.CurrentOffset = startStreamPosition;
            if (m_IsIndexInTwoColumns)
            {
                // filelength is 0, so this reads the first row again. For a split index,
                // channelArrayCounts {2, 0} groups the first two fields as one array entry, each
                // followed by SR.VerticalBar, and the second listed channel then reads field 2.
                data = this.GetNextLine(ref m_ValidatorIndexReader, token, filelength, wrap,
                    channelCount, delimiter, SR.HASH, false, new int[2] {0, 1}, new int[2] {2, 0}, out rowsRead,
                    out reqLineReadComplete, out rowsRead, out errorLine, ref lastIndexValue, ref maxLineLength);
            }
            else
            {
                data = GetNextLine(ref m_ValidatorIndexReader, token, filelength, wrap, channelCount,
                    delimiter, SR.HASH, false, 0, out rowsRead, out reqLineReadComplete, out rowsRead,
                    out errorLine, ref lastIndexValue, ref maxLineLength);
            }
            if (!string.IsNullOrEmpty(data))
            {
                indexValue = data.Trim().Split(new[] {delimiter})[0];
                dataLine = data.Trim();
                // In wrap mode, maxLineLength keeps the longest physical line measured by
                // GetNextLine; otherwise it is the length of the returned row.
                if (!wrap)
                {
                    maxLineLength = data.Length;
                }
            }
            else
            {
                dataLine = string.Empty;
                maxLineLength = 0;
                return double.NaN;
            }
            if (!string.IsNullOrEmpty(indexValue))
            {
                if (m_IsTimeBasedLas)
                {
                    if (m_IsIndexInTwoColumns)
                    {
                        DateTime.TryParse(indexValue.Trim().Replace(SR.TAB, SR.SPACE).Replace(SR.COMMA, SR.SPACE),
                            out timeBasedValue);
                        return timeBasedValue.ToOADate();

                    }
                    else
                    {
                        DateTime.TryParseExact(indexValue, SR.HorizonDateFormat,
                            CultureInfo.InvariantCulture, DateTimeStyles.None, out timeBasedValue);
                        return timeBasedValue.ToOADate();
                    }
                }
                if (double.TryParse(indexValue, NumberStyles.Float, CultureInfo.InvariantCulture,
                    out curveDepthValue))
                {
                    return curveDepthValue;
                }
            }
            dataLine = string.Empty;
            maxLineLength = 0;
            return double.NaN;
        }

        /// <summary>
        /// Continues m_ValidatorIndexReader with the next row, using the classification made by the
        /// file-path InitializeIndexValueRead. It returns -1 when no reader is open or a numeric
        /// index does not parse, NaN with an empty dataLine when no row remains, and otherwise the
        /// index as a double or an OLE Automation date.
        /// </summary>
        public double ReadNextIndexValue(string token, int channelCount, char delimiter, bool wrap, out string dataLine, out int maxLineLength)
        {
            maxLineLength = 0;
            if (m_ValidatorIndexReader == null)
            {
                dataLine = string.Empty;
                maxLineLength = 0;
                return -1;
            }
            long filelength = 0;
            bool reqLineReadComplete = false;
            double curveDepthValue = -1;
            string lastIndexValue = string.Empty;
            string errorLine = string.Empty;
            long rowsRead = 0;
            string data;
            string indexValue;
            if (m_IsIndexInTwoColumns)
            {
                data = this.GetNextLine(ref m_ValidatorIndexReader, token, 0, wrap, channelCount,
                    delimiter, SR.HASH, false, new int[2] {0, 1}, new int[2], out filelength, out reqLineReadComplete, out rowsRead,
                    out errorLine, ref lastIndexValue, ref maxLineLength);
            }
            else
            {
                data = GetNextLine(ref m_ValidatorIndexReader, token, 0, wrap, channelCount,
                    delimiter, SR.HASH, false, 0, out filelength, out reqLineReadComplete, out rowsRead, out errorLine,
                    ref lastIndexValue, ref maxLineLength);
            }
            if (!string.IsNullOrEmpty(data))
            {
                indexValue = data.Trim().Split(new[] { delimiter })[0];
                dataLine = data.Trim();
                // As in the initializing read, maxLineLength is the row length only without wrap;
                // with wrap it comes from GetNextLine.
                if (!wrap)
                {
                    maxLineLength = data.Length;
                }
            }
            else
            {
                dataLine = string.Empty;
                maxLineLength = 0;
                return double.NaN;
            }
            if (!string.IsNullOrEmpty(indexValue))
            {
                if (m_IsTimeBasedLas)
                {
                    if (m_IsIndexInTwoColumns)
                    {
                        DateTime otherTimeValue;
                        DateTime.TryParse(
                            indexValue.Trim().Replace(SR.TAB, SR.SPACE).Replace(SR.COMMA, SR.SPACE),
                            out otherTimeValue);
                        return otherTimeValue.ToOADate();
                    }
                    else
                    {
                        DateTime otherTimeValue;
                        DateTime.TryParseExact(indexValue, SR.HorizonDateFormat,
                            CultureInfo.InvariantCulture, DateTimeStyles.None, out otherTimeValue);
                        return otherTimeValue.ToOADate();
                    }
                }
                if (double.TryParse(indexValue, NumberStyles.Float, CultureInfo.InvariantCulture,
                    out curveDepthValue))
                {
                    return curveDepthValue;
                }
            }
            return -1;
        }

        #endregion
    }
}
