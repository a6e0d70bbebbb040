/*
 * Reads a LAS well-log file into a LasFileInfo model and serves bulk channel data from it. The
 * constructor builds version-keyed tables of section providers and a service container that holds
 * the parser, configuration and absent-value provider. LoadMetadata optionally validates the file,
 * registers a new LasFileInfo, subscribes to parser events, then drives two parser passes: a
 * metadata pass and an index-map pass. During those passes checkSectionHeaderForFilter,
 * readSectionData and indexedDataSectionParsed fill LasFileInfo. When the well section marks the
 * file as real time, a background worker starts a polling timer. On each tick the timer reparses
 * the grown file and pushes new frames through the channel section's bulk reader, coordinating
 * through m_FileSize, m_PrevTotalFrames, IsBusy, IsRealTimeReadOn and m_HasRealTimeData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Threading;
using Velroren.Petrel.Log.IO.Basics;
using Velroren.Petrel.Log.Basics;
using System.Collections.ObjectModel;
namespace Velroren.Petrel.Log.IO.Las
{
	/// <summary>
	/// Class reads a LAS file, creates wrapper model objects around the file content and provides the bulk data reading interface.
	/// </summary>
	public sealed class LasReader : FileReader<LasFileInfo, LasConfiguration, LasFilter>, ISectionProviderService, IDisposable
	{
		/// <summary>
		/// Matches the signature of a channel section's readBulkDataByFrameNumber, so
		/// onTimerExpired can deliver the frame range from startFramePos to stopFramePos.
		/// </summary>
		internal delegate void ReadBulkByFrameNumber(List<IChannel> channels, ICollection<Exception> loadErrors, long startFramePos, long stopFramePos, int newDataInterval, int bufferSize, bool isRealTimeData);
		private readonly IServiceContainer m_FileServiceContainer;
		/// <summary>
		/// Titles of each section passed to readSectionData, in arrival order; a count of zero
		/// means the section being read is the first one, which must be the version section.
		/// </summary>
		private readonly IList<string> m_SectionNames;
		/// <summary>
		/// Outer key is a LAS version string, inner key the provider token in upper case.
		/// </summary>
		private readonly Dictionary<string, Dictionary<string, ISectionProvider>> m_SectionProviders;
		private bool m_Disposed;
		/// <summary>
		/// File length seen at the last poll; the timer reparses only when the file has grown past
		/// it.
		/// </summary>
		private long m_FileSize;
		/// <summary>
		/// Set while index maps are being updated, so an overlapping timer callback returns at once
		/// instead of updating them concurrently.
		/// </summary>
		private bool m_IndexMapUpdationOn;
		/// <summary>
		/// Set by indexMapLoadComplete; the real-time worker spins until it is true before asking
		/// for frame counts.
		/// </summary>
		private bool m_IndexMapsLoaded;
		private bool m_IsRealTime;
		private ICollection<Exception> m_LoadErrors;
		/// <summary>
		/// Index of the last frame already delivered; the next poll starts at m_PrevTotalFrames +
		/// 1. With 500 frames loaded it holds 499, so the next read starts at frame 500.
		/// </summary>
		private long m_PrevTotalFrames;
		/// <summary>
		/// Set while the timer is finishing a real-time load; while it is true, no new frames are
		/// delivered.
		/// </summary>
		internal bool IsBusy { get; set; }

		internal bool IsRealTimeReadOn { get; set; }

		/// <summary>
		/// Set after index maps are updated for new file content and cleared when delivery starts;
		/// if a read is busy at that moment, delivery waits for a later tick.
		/// </summary>
		internal bool m_HasRealTimeData;
		private Timer m_PollingTimer;

		internal Dictionary<string, Dictionary<string, ISectionProvider>> SectionProviders
		{
			get { return m_SectionProviders; }
		}

		/// <summary>
		/// Type instance of LasValidator which is responsible for validating the LAS file.
		/// </summary>
		public FileValidator Validator { get; set; }

		/// <summary>
		/// Gets a value indicating whether the LAS file holds real time data.
		/// </summary>
		public bool IsRealTime
		{
			get { return m_IsRealTime; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LasReader"/> class.
		/// </summary>
		/// <param name="configuration">The configuration containing the full path of the file.</param>
		/// <exception cref="System.ArgumentNullException">Specified <paramref name="configuration"/> is null.</exception>
		public LasReader([SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")] LasConfiguration configuration)
			: base(configuration)
		{
			// The base constructor stores the configuration, so the null check is made on
			// FileConfiguration rather than on the parameter.
			if(FileConfiguration == null)
			{
				throw new ArgumentNullException(SR.ConfigurationIsNull);
			}
			// The three fixed buckets must exist before registerDefaultSectionProviders, because
			// Register(provider) adds only to buckets already present.
			m_SectionProviders = new Dictionary<string, Dictionary<string, ISectionProvider>>();
			m_SectionProviders.Add("1.2", new Dictionary<string, ISectionProvider>());
			m_SectionProviders.Add("2", new Dictionary<string, ISectionProvider>());
			m_SectionProviders.Add("3", new Dictionary<string, ISectionProvider>());
			Validator = new LasValidator();
			m_SectionNames = new List<string>();
			m_LoadErrors = new Collection<Exception>();
			registerDefaultSectionProviders(this);
			m_FileServiceContainer = LasReaderHelper.AddServicesToContainer(configuration, this);
			// The same absent-value provider is exposed through AbsentValueProvider and seeded
			// with the default absent values.
			IAbsentValueProvider absentValueProvider = LasReaderHelper.GetService<IAbsentValueProvider>(m_FileServiceContainer);
			AbsentValueProvider = absentValueProvider;
			LasReaderHelper.RegisterDefaultAbsentValues(absentValueProvider);
			((LasValidator)Validator).ServiceProvider = m_FileServiceContainer;
		}

		/// <summary>
		/// These wrappers let internal collaborators such as channel sections raise the protected
		/// base-class events.
		/// </summary>
		internal bool raiseNewDataArrived(IChannel[] channels, bool isRealTime)
		{
			return base.OnNewDataArrived(channels, isRealTime);
		}

		internal bool raiseBufferFull(IChannel[] channels)
		{
			return base.OnBufferFull(channels);
		}

		internal void raiseLoadCompleted(LoadType loadType, ICollection<Exception> loadErrors)
		{
			base.OnLoadCompleted(loadType, loadErrors);
			// After a completed load of a real-time file, the last loaded frame index is stored so
			// polling resumes after it; a missing frame count gives 0.
			if(IsRealTime)
			{
				LasFileParser parser = LasReaderHelper.GetService<LasFileParser>(m_FileServiceContainer);
				string sectionName = parser.GetValidSectionForRealTimeLas();
				m_PrevTotalFrames = (parser.GetTotalFrameCountForSection(sectionName) == null) ? 0 : parser.GetTotalFrameCountForSection(sectionName).Value - 1;
			}
		}

		/// <summary>
		/// Polling-timer callback: it first checks whether the file has reached a stop value, then
		/// reparses growth and delivers any new frames.
		/// </summary>
		private void onTimerExpired(object state)
		{
			lock(this)
			{
				LasFileParser parser = LasReaderHelper.GetService<LasFileParser>(m_FileServiceContainer);
				// A stop value ends real-time mode. The method disposes the timer, ends the
				// parser's real-time read and clears the flag, and sets IsBusy so no new delivery
				// begins. It then waits in 15 ms steps for a running read to finish before raising
				// a RealTimeData completion with no errors.
				if(parser.GetStopValue() != null)
				{
					m_PollingTimer.Dispose();
					parser.EndRealTimeDataRead();
					m_IsRealTime = false;
					IsBusy = true;
					while(IsRealTimeReadOn)
					{
						Thread.Sleep(15);
					}
					base.OnLoadCompleted(LoadType.RealTimeData, new Collection<Exception>());
					IsBusy = false;
					return;
				}
			}

			// Timer callbacks run on thread-pool threads and can overlap, so a tick that finds an
			// update in progress does nothing.
			if(m_IndexMapUpdationOn)
			{
				return;
			}
			LasFileInfo lasInfo = LasReaderHelper.GetService<LasFileInfo>(m_FileServiceContainer);
			LasFileParser lasParser = LasReaderHelper.GetService<LasFileParser>(m_FileServiceContainer);
			string sectionName = lasParser.GetValidSectionForRealTimeLas();
			var fileInfo = new FileInfo(FileConfiguration.FileName);
			// Nothing is done when there is no valid real-time section or when the file has not
			// grown since the last poll.
			if(!string.IsNullOrEmpty(sectionName) && m_FileSize < fileInfo.Length)
			{
				m_FileSize = fileInfo.Length;
				m_IndexMapUpdationOn = true;
				lasParser.UpdateIndexMapsForSection(sectionName, SR.Tilde);
				m_IndexMapUpdationOn = false;
				m_HasRealTimeData = true;
			}
			// Delivery starts only when no completion is running and no other real-time read is
			// active.
			if(m_HasRealTimeData && !IsBusy && !IsRealTimeReadOn)
			{
				m_HasRealTimeData = false;
				long? endFramePos = lasParser.GetTotalFrameCountForSection(sectionName);
				// Frame range example: with m_PrevTotalFrames at 499 and 620 frames now counted,
				// frames 500 through 619 are read and m_PrevTotalFrames becomes 619.
				long tempStopFramePos = (endFramePos == null) ? 0 : lasParser.GetTotalFrameCountForSection(sectionName).Value - 1;
				ICollection<Exception> loadErrors = new Collection<Exception>();
				var tempChannels = new List<IChannel>(lasInfo.ChannelSections[sectionName].Channels);
				// Channels whose code contains SR.SecondaryIndex are dropped from the real-time
				// read.
				tempChannels.RemoveAll(channel => !(channel.Code.Contains(SR.SecondaryIndex)) ? false : true);
				// Without IntervalInfo the new-data interval passed to the reader is 0.
				int newDataInterval = (FileConfiguration.IntervalInfo == null) ? 0 : (int)FileConfiguration.IntervalInfo.NewDataInterval;
				var readRTData = new ReadBulkByFrameNumber(lasInfo.ChannelSections[sectionName].readBulkDataByFrameNumber);
				readRTData.Invoke(tempChannels, loadErrors, m_PrevTotalFrames + 1, tempStopFramePos, newDataInterval, FileConfiguration.BufferSize, true);
				m_PrevTotalFrames = tempStopFramePos;
			}
		}

		/// <summary>
		/// Returns true when the well section has both Start and Stop and Stop's value is empty,
		/// equals Start, equals the NULL value, or is a DateTime equal to DateTime.MinValue. A
		/// missing LasFileInfo, Start or Stop gives false.
		/// </summary>
		private Boolean isValidRealTimeLas()
		{
			LasFileInfo info = LasReaderHelper.GetService<LasFileInfo>(m_FileServiceContainer);
			if(info != null)
			{
				Object startVal = null, endVal = null, nullVal = null;
				if(info.WellSectionInfo != null && info.WellSectionInfo.NullReference != null)
				{
					nullVal = SectionProviderHelper.GetParameterValue(info.WellSectionInfo.NullReference);
				}
				if(info.WellSectionInfo != null && info.WellSectionInfo.Start != null)
				{
					startVal = SectionProviderHelper.GetParameterValue(info.WellSectionInfo.Start);
				}
				else
				{
					return false;
				}
				if(info.WellSectionInfo != null && info.WellSectionInfo.Stop != null)
				{
					endVal = SectionProviderHelper.GetParameterValue(info.WellSectionInfo.Stop);
				}
				else
				{
					return false;
				}
				if(string.IsNullOrEmpty(endVal.ToString()) || startVal.Equals(endVal) || endVal.Equals(nullVal) || (info.WellSectionInfo.Stop.DataType.Equals(typeof(DateTime)) && endVal.Equals(DateTime.MinValue)))
				{
					return true;
				}
			}
			return false;
		}

		#region Private methods

		/// <summary>
		/// Registering through the ISectionProviderService interface places each default provider
		/// in every version bucket.
		/// </summary>
		private void registerDefaultSectionProviders(ISectionProviderService provider)
		{
			var versionSectionProvider = new VersionSectionProvider(SR.VERSION);
			var wellSectionProvider = new WellSectionProvider(SR.WELL);
			var parameterSectionProvider = new ParameterSectionProvider(SR.PARAMETER);
			var channelSectionProvider = new ChannelSectionProvider(SR.CURVE);
			// The channel provider's DataTypeMissing callback is routed through this reader to its
			// public DataTypeMissing event.
			channelSectionProvider.DataTypeMissing += dataTypeMissing;
			provider.Register(versionSectionProvider);
			provider.Register(wellSectionProvider);
			provider.Register(parameterSectionProvider);
			provider.Register(channelSectionProvider);
		}
		/// <summary>
		/// Handles DataTypeMissing event.
		/// </summary>
		/// <param name="args">An instance of <see cref="DataTypeMissingEventArgs">DataTypeMissingEventArgs</see>.</param>
		/// <returns>The data type of the param.</returns>
		private TypeCode dataTypeMissing(DataTypeMissingEventArgs args)
		{
			return onDataTypeMissing(args);
		}

		/// <summary>
		/// Subscribers may set args.DataType; with no subscribers, the type already in args is
		/// returned unchanged.
		/// </summary>
		private TypeCode onDataTypeMissing(DataTypeMissingEventArgs args)
		{
			if(DataTypeMissing != null)
			{
				DataTypeMissing(this, args);
			}
			return args.DataType;
		}

		/// <summary>
		/// Event raised when the data type of an LAS data set varies from the type pre-defined in the reader.
		/// </summary>
		public event EventHandler<DataTypeMissingEventArgs> DataTypeMissing;

		/// <summary>
		/// Runs once index mapping completes and detaches the header and data handlers, so those
		/// two callbacks no longer run on later parser passes.
		/// </summary>
		private void cleanUpReader()
		{
			if(m_FileServiceContainer == null)
			{
				return;
			}
			LasFileParser lasFileParser = LasReaderHelper.GetService<LasFileParser>(m_FileServiceContainer);
			if(lasFileParser != null)
			{
				lasFileParser.SectionHeaderParsed -= checkSectionHeaderForFilter;
				lasFileParser.SectionDataParsed -= readSectionData;
			}
		}

		/// <summary>
		/// Stores a parsed section in LasFileInfo. The first version and well sections are kept and
		/// later ones are ignored, while parameter and channel sections are added only when their
		/// name is new.
		/// </summary>
		private void updateLasFileInfo(SectionInfo sectionInfo)
		{
			LasFileInfo info = LasReaderHelper.GetService<LasFileInfo>(m_FileServiceContainer);
			if(sectionInfo is VersionSectionInfo)
			{
				if(info.VersionSectionInfo == null)
				{
					info.VersionSectionInfo = sectionInfo as VersionSectionInfo;
					LasConfiguration lasConfiguration = LasReaderHelper.GetService<LasConfiguration>(m_FileServiceContainer);
					if(lasConfiguration != null)
					{
						// Wrap and Delimiter are taken from the version section during the
						// metadata pass, before CreateIndexMap reads them; a null delimiter
						// becomes the empty string.
						lasConfiguration.Wrap = SectionProviderHelper.ShouldWrap(m_FileServiceContainer);
						object delimiter = SectionProviderHelper.GetParameterValue(info.VersionSectionInfo.Delimiter);
						lasConfiguration.Delimiter = delimiter == null ? string.Empty : delimiter.ToString();
					}
				}
			}
			else if(sectionInfo is WellSectionInfo)
			{
				if(info.WellSectionInfo == null)
				{
					info.WellSectionInfo = sectionInfo as WellSectionInfo;
					// Depends on VersionSectionInfo being set already, which readSectionData
					// ensures by requiring the version section to come first.
					if(!(SectionProviderHelper.GetParameterValue(info.VersionSectionInfo.Version).ToString().Equals("1.2"))
					   && (isValidRealTimeLas()))
					{
						m_IsRealTime = true;
					}
				}
			}
			else if(sectionInfo is ParameterSectionInfo)
			{
				if(!info.ParameterSections.Contains(sectionInfo.Name))
				{
					info.ParameterSections.Add(sectionInfo as ParameterSectionInfo);
				}
			}
			else if(sectionInfo is ChannelSectionInfo)
			{
				if(!info.ChannelSections.Contains(sectionInfo.Name))
				{
					info.ChannelSections.Add(sectionInfo as ChannelSectionInfo);
				}
			}
			else
			{
				if(!info.ParameterSections.Contains(sectionInfo.Name))
				{
					info.OtherSections.Add(sectionInfo);
				}
			}
		}

		private void updateProgress()
		{
			LasFileParser lasFileParser = LasReaderHelper.GetService<LasFileParser>(m_FileServiceContainer);
			if(lasFileParser == null)
			{
				return;
			}
			// Percent is position times 100 divided by length, for example 2500 of 10000 bytes
			// gives 25; multiplying first keeps integer division from truncating to 0.
			base.OnProgressChanged((int)((lasFileParser.CurrentStreamPosition * 100) / lasFileParser.FileLength), null);
		}

		/// <summary>
		/// Loads the meta data info from the LAS file
		/// </summary>
		/// <returns>An instance of <see cref="LasFileInfo"/></returns>
		/// <exception cref="T:System.InvalidOperationException">The metadata is already loaded.</exception>
		/// <exception cref="System.IO.InvalidDataException">LAS File is invalid.</exception>
		public override LasFileInfo LoadMetadata()
		{
			LasFileInfo lasFileInfo = LasReaderHelper.GetService<LasFileInfo>(m_FileServiceContainer);
			// Throws only when an existing LasFileInfo has status Success, so a load that ended in
			// Error or None can be retried.
			if(lasFileInfo != null && !(lasFileInfo.LoadStatus.Equals(LoadStatus.Error)) && !(lasFileInfo.LoadStatus.Equals(LoadStatus.None)) && (lasFileInfo.LoadStatus.Equals(LoadStatus.Success)))
			{
				throw new InvalidOperationException(SR.LasFileMetaDataLoaded);
			}
			ValidationResult result = null;
			LasConfiguration configuration = FileConfiguration;
			// result stays null when validation is off, and LasFileInfo is then built from null.
			if(configuration.ValidateFile)
			{
				bool validationResult = false;
				result = new ValidationResult();
				if(Validator is LasValidator)
				{
					((LasValidator)Validator).ServiceProvider = m_FileServiceContainer;
				}
				try
				{
					validationResult = Validator.ValidateFile(configuration.FileName, configuration.ValidateEntireBulk, out result);
				}
				catch(InvalidDataException)
				{
					throw;
				}
				// Loading continues if validation passed or if the caller already set
				// SkipValidationResult; otherwise it throws.
				configuration.SkipValidationResult = validationResult || configuration.SkipValidationResult;
				if(!configuration.SkipValidationResult)
				{
					throw new InvalidDataException(SR.ValidationFailed);
				}
			}
			lasFileInfo = new LasFileInfo(result);
			// LasFileInfo is registered before parsing because every event handler fetches it from
			// the container.
			m_FileServiceContainer.AddService(typeof(LasFileInfo), lasFileInfo);
			var lasFileParser = LasReaderHelper.GetService<LasFileParser>(m_FileServiceContainer);
			subscribeToParserEvents(lasFileParser);
			// The metadata pass raises SectionHeaderParsed and SectionDataParsed for each section;
			// progress is then forced to 100.
			lasFileParser.LoadMetaData(SR.Tilde, string.Empty);
			base.OnProgressChanged(100, null);
			// The index-map pass uses the wrap and delimiter settings recorded from the version
			// section during the metadata pass.
			lasFileParser.CreateIndexMap(SR.Tilde, configuration.Wrap, SectionProviderHelper.GetDelimiter(m_FileServiceContainer));
			// IsRealTime was set while the well section was parsed in the metadata pass.
			if(IsRealTime)
			{
				registerTimerForRealTimeLAS();
			}
			LasReaderHelper.UpdateLasInfoLoadStatus(lasFileInfo);
			// Checked after parsing, so a file without a version section fails here even if no
			// handler threw.
			if(lasFileInfo.VersionSectionInfo == null)
			{
				throw new InvalidDataException(SR.VersionSectionNotPresent);
			}
			configuration.IsLoaded = true;
			base.OnLoadCompleted(LoadType.Metadata, lasFileInfo.LoadErrors);
			return lasFileInfo;
		}

		private void subscribeToParserEvents(LasFileParser parser)
		{
			parser.SectionHeaderParsed += checkSectionHeaderForFilter;
			parser.SectionDataParsed += readSectionData;
			parser.IndexMapCreated += indexMapLoadComplete;
			parser.IndexedDataSectionParsed += indexedDataSectionParsed;
		}
		#region Real Time Related Thread Handling for timer and an observer
		private void registerTimerForRealTimeLAS()
		{
			var realTimeThread = new BackgroundWorker();
			realTimeThread.DoWork += realTimeWorker_DoWork;
			realTimeThread.RunWorkerAsync();
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Decides per pass which sections to skip. The metadata pass (IsIndexMappingOn false)
		/// cancels data sections, meaning ASCII, A, or titles containing SR._DATA, and the
		/// index-map pass cancels all others. It also tells the parser the matching definition
		/// section, channel count and index type.
		/// </summary>
		private void checkSectionHeaderForFilter(object sender, SectionDataEventArgs e)
		{
			//insure that any line that is not a section data(any set of data that starts with "~")is skipped
			if(!e.SectionHeaderLine.Trim().StartsWith(SR.Tilde))
			{
				e.Cancel = true;
			}

			//skip all sections when the indexmapping is true and the section name
			//is not a data section(ascii,a,...)
			if(e.IsIndexMappingOn && !(e.SectionTitle.ToUpper(CultureInfo.InvariantCulture).Equals(SR.ASCII, StringComparison.OrdinalIgnoreCase)) && !(e.SectionTitle.ToUpper(CultureInfo.InvariantCulture).Equals(SR.A, StringComparison.OrdinalIgnoreCase)) && !(e.SectionTitle.ToUpper(CultureInfo.InvariantCulture).Contains(SR._DATA)) || (!e.IsIndexMappingOn && (e.SectionTitle.ToUpper(CultureInfo.InvariantCulture).Equals(SR.ASCII, StringComparison.OrdinalIgnoreCase) || e.SectionTitle.ToUpper(CultureInfo.InvariantCulture).Equals(SR.A, StringComparison.OrdinalIgnoreCase) || e.SectionTitle.ToUpper(CultureInfo.InvariantCulture).Contains(SR._DATA))))
			{
				e.Cancel = true;
			}

			var lasFileInfo = m_FileServiceContainer.GetService(typeof(LasFileInfo)) as LasFileInfo;
			if(e.IsIndexMappingOn)
			{
				// Text after the first vertical bar names the associated channel section; the
				// section is cancelled when no loaded channel section has that name, compared
				// case-insensitively.
				string[] assocSections = e.SectionHeaderLine.Split(SR.VerticalBar.ToCharArray()[0]);
				if(assocSections.Length > 1)
				{
					bool found = false;
					foreach(ChannelSectionInfo channelSectionInfo in lasFileInfo.ChannelSections)
					{
						if(string.Compare(channelSectionInfo.Name, assocSections[1].Trim(), true, CultureInfo.InvariantCulture) == 0)
						{
							found = true;
							break;
						}
					}
					if(!found)
					{
						e.Cancel = true;
					}
				}
			}
			string usedSectionName = string.Empty;

			// initial value.
			if(e.SectionTitle.ToUpper(CultureInfo.InvariantCulture).Equals(SR.ASCII, StringComparison.OrdinalIgnoreCase) || e.SectionTitle.ToUpper(CultureInfo.InvariantCulture).Equals(SR.A, StringComparison.OrdinalIgnoreCase))
			{
				foreach(SectionInfo channelSectionInfo in lasFileInfo.ChannelSections)
				{
					if(channelSectionInfo.Name.ToUpper(CultureInfo.InvariantCulture).Contains(SR.CURVE) || channelSectionInfo.Name.ToUpper(CultureInfo.InvariantCulture).Equals(SR.C))
					{
						usedSectionName = channelSectionInfo.Name;
						break;
					}
				}
			}
			else if(e.SectionTitle.ToUpper(CultureInfo.InvariantCulture).Contains(SR._DATA))
			{
				// Other data sections replace SR._DATA with SR._DEFINITION in the title and take
				// the first channel section whose name contains the result.
				string matchingSectionName = e.SectionTitle.ToUpper(CultureInfo.InvariantCulture).Replace(SR._DATA, SR._DEFINITION);
				foreach(SectionInfo channelSectionInfo in lasFileInfo.ChannelSections)
				{
					if(channelSectionInfo.Name.ToUpper(CultureInfo.InvariantCulture).Contains(matchingSectionName))
					{
						usedSectionName = channelSectionInfo.Name;
						break;
					}
				}
			}

			if(!string.IsNullOrEmpty(usedSectionName))
			{
				ChannelSectionInfo sectionInfo = lasFileInfo.ChannelSections[usedSectionName];
				e.DefinitionSectionName = sectionInfo.Name;
				e.ChannelCount = sectionInfo.Channels.Count;
				// The index value type comes from the first index channel, or String when the
				// section has none.
				if(sectionInfo.IndexChannels.Count > 0)
				{
					e.IndexValueType = SectionProviderHelper.GetTypeCode(sectionInfo.IndexChannels[0].DataType);
				}
				else
				{
					e.IndexValueType = TypeCode.String;
				}
			}
		}

		private void readSectionData(object sender, SectionDataEventArgs e)
		{
			// The first section must be the version section and contain a VERS line; anything else
			// aborts the load with InvalidDataException.
			if(m_SectionNames.Count == 0)
			{
				if(e.SectionTitle.ToUpper(CultureInfo.InvariantCulture).Equals(SR.V) || e.SectionTitle.ToUpper(CultureInfo.InvariantCulture).Equals(SR.VERSION))
				{
					bool containsVERS = false;
					string[] lines = e.SectionData.Split(new[] { '\r', '\n' });
					foreach(string line in lines)
					{
						// The key on each line is the trimmed text before the first SR.Dot.
						string temp = line.Trim().Split(SR.Dot.ToCharArray()[0])[0].Trim();
						if(temp.Equals(SR.VERS, StringComparison.OrdinalIgnoreCase))
						{
							containsVERS = true;
							break;
						}
					}
					if(!containsVERS)
					{
						throw new InvalidDataException(SR.VersionSectionDoesntHaveVERS);
					}
				}
				else
				{
					throw new InvalidDataException(SR.VersionIsNotFirstSection);
				}
			}
			m_SectionNames.Add(e.SectionTitle);

			ISectionProvider sectionProvider = null;
			SectionInfo sectionInfo = null;
			string lasVersion = string.Empty;
			bool hasDupMnemonicErrors = false;
			var lasInfo = LasReaderHelper.GetService<LasFileInfo>(m_FileServiceContainer);
			var lasConfiguration = LasReaderHelper.GetService<LasConfiguration>(m_FileServiceContainer);
			if(e.SectionTitle.ToUpper(CultureInfo.InvariantCulture).Equals(SR.V) || e.SectionTitle.ToUpper(CultureInfo.InvariantCulture).Equals(SR.VERSION))
			{
				// The version must parse as an invariant float equal to 1.2, 2.0 or 3.0; "2" and
				// "2.00" both parse to 2.0.
				lasVersion = LasReaderHelper.GetVersion(e.SectionData, m_FileServiceContainer);
				float version;
				if(float.TryParse(lasVersion, NumberStyles.Float, CultureInfo.InvariantCulture, out version))
				{
					if(!version.Equals(1.2f) && !version.Equals(2.0f) && !version.Equals(3.0f))
					{
						throw new InvalidDataException(SR.VersDataInvalid);
					}
				}
				else
				{
					// This is when version is non any numeric format.
					throw new InvalidDataException(SR.VersDataInvalid);
				}
			}
			else
			{
				// Non-version sections take the version already known to the container.
				lasVersion = LasReaderHelper.GetVersion(string.Empty, m_FileServiceContainer);
			}

			sectionProvider = LasReaderHelper.GetSectionProvider(e.SectionTitle, e.SectionData, m_FileServiceContainer);
			// Sections without a provider are kept as raw text in Comments.
			if(sectionProvider == null)
			{
				lasInfo.Comments.Add(e.SectionData);
				return;
			}
			ICollection<Exception> errors;
			sectionInfo = sectionProvider.LoadSectionInfo(lasConfiguration, e.SectionData, out errors);
			sectionInfo.Parent = lasInfo.InstanceId;
			sectionInfo.ServiceProvider = m_FileServiceContainer;
			updateLasFileInfo(sectionInfo);
			if(errors != null)
			{
				foreach(Exception exception in errors)
				{
					// The flag is set by any error whose message does not start with
					// SR.DuplicateMnemonicMessage; errors that are only duplicate-mnemonic ones
					// are recorded but do not stop the load.
					if(!hasDupMnemonicErrors && !(exception.Message.StartsWith(SR.DuplicateMnemonicMessage)))
					{
						hasDupMnemonicErrors = true;
					}
					lasInfo.LoadErrors.Add(exception);
					lasInfo.UpdateLoadStatus(LoadStatus.Error);
				}
			}
			// update progress
			updateProgress();
			// For version strings "1.2", "2" and "2.0", a flagged error resets the status to None
			// and throws with the first error as inner exception; for other versions errors are
			// only recorded.
			if(lasVersion.Equals("1.2") || lasVersion.Equals("2") || lasVersion.Equals("2.0"))
			{
				if((errors != null) && (errors.Count > 0))
				{
					if(hasDupMnemonicErrors)
					{
						lasInfo.UpdateLoadStatus(LoadStatus.None);
						throw new InvalidDataException(SR.LoadError + e.SectionTitle, (new List<Exception>(errors))[0]);
					}
				}
			}
		}

		/// <summary>
		/// Raised when the parser finishes the index-map pass.
		/// </summary>
		private void indexMapLoadComplete(object sender, AsyncCompletedEventArgs e)
		{
			cleanUpReader();
			m_IndexMapsLoaded = true;
		}

		/// <summary>
		/// For bracketed data-section titles, builds derived parameter and definition sections that
		/// share content with the sections named after the vertical bar in the header line. For
		/// example, "Log_Data[2]" associated with "Log_Definition[1]" gets a channel section
		/// "Log_Definition[2]" holding the channels of "Log_Definition[1]".
		/// </summary>
		private void indexedDataSectionParsed(object sender, SectionDataEventArgs e)
		{
			if(e.SectionTitle.Contains(SR.OpenBracket) && e.SectionTitle.Contains(SR.ClosedBracket))
			{
				var parameterSectionTitle = string.Empty;
				string channelSectionTitle = string.Empty, associatedParamSectionName = string.Empty, parameterMnemonic = string.Empty, associatedChannelSectionName = string.Empty;
				var lasInfo = LasReaderHelper.GetService<LasFileInfo>(m_FileServiceContainer);
				if(e.SectionHeaderLine.Contains(SR.VerticalBar))
				{
					associatedChannelSectionName = e.SectionHeaderLine.Split(SR.VerticalBar.ToCharArray()[0])[1].Trim();
					if(associatedChannelSectionName.IndexOf(SR.OpenBracket) > 0 && associatedChannelSectionName.IndexOf(SR.ClosedBracket) > 0)
					{
						// Takes the text between the first open and close bracket, only when the
						// open bracket is not the first character.
						channelSectionTitle = associatedChannelSectionName.Substring(associatedChannelSectionName.IndexOf(SR.OpenBracket) + 1, associatedChannelSectionName.IndexOf(SR.ClosedBracket) - associatedChannelSectionName.IndexOf(SR.OpenBracket) - 1);
					}
					if(e.SectionTitle.IndexOf(SR.OpenBracket) > 0 && e.SectionTitle.IndexOf(SR.ClosedBracket) > 0)
					{
						parameterSectionTitle = e.SectionTitle.Substring(e.SectionTitle.IndexOf(SR.OpenBracket) + 1, e.SectionTitle.IndexOf(SR.ClosedBracket) - e.SectionTitle.IndexOf(SR.OpenBracket) - 1);
					}
					// A parameter section is derived only when the bracket texts differ, by
					// turning the definition name into its parameter counterpart.
					if(!(parameterSectionTitle.Equals(channelSectionTitle)))
					{
						parameterMnemonic = associatedChannelSectionName.Replace(SR.DEFINITION, SR.PARAMETER).Replace("Definition", "Parameter").Replace("definition", "parameter");
					}
				}
				if(!string.IsNullOrEmpty(parameterMnemonic))
				{
					ParameterSectionInfo associatedParameterSection = null;
					foreach(ParameterSectionInfo parameterSectionInfo in lasInfo.ParameterSections)
					{
						if(string.Compare(parameterSectionInfo.Name, parameterMnemonic, true, CultureInfo.InvariantCulture) == 0)
						{
							// The loop does not break, so the last case-insensitive match is used.
							associatedParameterSection = parameterSectionInfo;
						}
					}
					if(associatedParameterSection != null)
					{
						var parameters = associatedParameterSection.Parameters;
						// The new section reuses the Parameters of the associated section.
						var parameterSectionInfo1 = new ParameterSectionInfo(e.SectionTitle.Replace(SR._DATA, SR._PARAMETER).Replace("Data", "Parameter"), parameters);
						parameterSectionInfo1.Parent = lasInfo.InstanceId;
						parameterSectionInfo1.ServiceProvider = m_FileServiceContainer;
						if(!lasInfo.ParameterSections.Contains(parameterSectionInfo1.Name))
						{
							lasInfo.ParameterSections.Add(parameterSectionInfo1);
						}
					}
				}
				ChannelSectionInfo associatedChannelSection = null;
				foreach(ChannelSectionInfo channelSectionInfo in lasInfo.ChannelSections)
				{
					if(string.Compare(channelSectionInfo.Name, associatedChannelSectionName, true, CultureInfo.InvariantCulture) == 0)
					{
						associatedChannelSection = channelSectionInfo;
					}
				}
				if(associatedChannelSection != null)
				{
					var indexChannels = associatedChannelSection.IndexChannels;
					var valueChannels = associatedChannelSection.ValueChannels;
					var channelSectionInfo = new ChannelSectionInfo(e.SectionTitle.Replace(SR._DATA, SR._DEFINITION).Replace("Data", "Definition"), indexChannels, valueChannels);
					channelSectionInfo.Parent = lasInfo.InstanceId;
					channelSectionInfo.ServiceProvider = m_FileServiceContainer;
					if(!lasInfo.ChannelSections.Contains(channelSectionInfo.Name))
					{
						lasInfo.ChannelSections.Add(channelSectionInfo);
					}
				}
				else
				{
					// A missing associated channel section is recorded as a load error instead of
					// being thrown.
					InvalidDataException error = new InvalidDataException(string.Format(CultureInfo.InvariantCulture, "{0} section not read for associating with the {1} section", associatedChannelSectionName, e.SectionTitle));
					lasInfo.UpdateLoadStatus(LoadStatus.Error);
					lasInfo.LoadErrors.Add(error);
				}
			}
		}

		#endregion
		#region RealTime Timer and Thread handling

		/// <summary>
		/// Runs on a BackgroundWorker thread. It starts the timer, records the file size, waits for
		/// index maps, then sets the starting frame for polling.
		/// </summary>
		private void realTimeWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			LasFileParser lasFileParser = LasReaderHelper.GetService<LasFileParser>(m_FileServiceContainer);
			LasConfiguration lasConfiguration = LasReaderHelper.GetService<LasConfiguration>(m_FileServiceContainer);
			// PollingInterval is in seconds and is used as both due time and period; 5 gives 5000
			// ms.
			m_PollingTimer = new Timer(onTimerExpired, null, lasConfiguration.PollingInterval * 1000, lasConfiguration.PollingInterval * 1000);
			var file = new FileInfo(lasConfiguration.FileName);
			m_FileSize = file.Length;
			// The flag is set when CreateIndexMap in LoadMetadata raises IndexMapCreated.
			while(!m_IndexMapsLoaded)
			{
				Thread.Sleep(15);
			}
			string validSection = lasFileParser.GetValidSectionForRealTimeLas();
			if(string.IsNullOrEmpty(validSection))
			{
				return;
			}
			// A missing frame count gives 0, so the first poll starts delivery at frame 1.
			m_PrevTotalFrames = (lasFileParser.GetTotalFrameCountForSection(validSection) == null) ? 0 : lasFileParser.GetTotalFrameCountForSection(validSection).Value - 1;
		}

		#endregion

		/// <summary>
		/// Release all resources used.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Returns a collection of all the section providers.
		/// </summary>
		/// <returns>An ICollection of section providers.</returns>
		public ICollection<ISectionProvider> GetSectionProviders()
		{
			// A provider registered in every bucket appears once per bucket in the result.
			IList<ISectionProvider> sectionProviders = new List<ISectionProvider>();
			foreach(Dictionary<string, ISectionProvider> items in m_SectionProviders.Values)
			{
				foreach(ISectionProvider item in items.Values)
				{
					sectionProviders.Add(item);
				}
			}
			return sectionProviders;
		}

		/// <summary>
		/// Returns a collection of Section providers with the specified version.
		/// </summary>
		/// <param name="lasVersion"> The version of las file.</param>
		/// <returns>An ICollection of section providers.Null if the specified version doesn't exist within section providers</returns>
		public ICollection<ISectionProvider> GetSectionProviders(string lasVersion)
		{
			// The version key is matched exactly, without the upper-casing done in
			// Register(provider, version).
			if(m_SectionProviders.ContainsKey(lasVersion))
			{
				return m_SectionProviders[lasVersion].Values;

				// if the version wasn't presnet in the dictionary
			}
			return null;
		}

		/// <summary>
		/// Registers the specified section provider.
		/// </summary>
		/// <param name="sectionProvider">The section provider.</param>
		public void Register(ISectionProvider sectionProvider)
		{
			foreach(Dictionary<string, ISectionProvider> items in m_SectionProviders.Values)
			{
				// Tokens are stored in upper case; an existing entry for the same token is kept,
				// not replaced.
				if(!items.ContainsKey(sectionProvider.Token.ToUpper(CultureInfo.InvariantCulture)))
				{
					items.Add(sectionProvider.Token.ToUpper(CultureInfo.InvariantCulture), sectionProvider);
				}
			}
		}

		/// <summary>
		/// Registers a section provider with the specified version to the collection of providers.
		/// </summary>
		/// <param name="sectionProvider">Type of the section provider.</param>
		/// <param name="lasVersion">The las version to register to.</param>
		public void Register(ISectionProvider sectionProvider, string lasVersion)
		{
			// Version buckets are created on demand; later Register(provider) calls also fill
			// them.
			if(!m_SectionProviders.ContainsKey(lasVersion.ToUpper(CultureInfo.InvariantCulture)))
			{
				m_SectionProviders.Add(lasVersion.ToUpper(CultureInfo.InvariantCulture), new Dictionary<string, ISectionProvider>());
			}
			if(!m_SectionProviders[lasVersion.ToUpper(CultureInfo.InvariantCulture)].ContainsKey(sectionProvider.Token.ToUpper(CultureInfo.InvariantCulture)))
			{
				m_SectionProviders[lasVersion.ToUpper(CultureInfo.InvariantCulture)].Add(sectionProvider.Token.ToUpper(CultureInfo.InvariantCulture), sectionProvider);
			}
		}

		/// <summary>
		/// Unregisters the specified section provider.
		/// </summary>
		/// <param name="sectionProvider">Type of the provider that needs to be removed.</param>
		public void Unregister(ISectionProvider sectionProvider)
		{
			foreach(Dictionary<string, ISectionProvider> items in m_SectionProviders.Values)
			{
				// Removal uses the upper-case token, as registration stored it.
				if(items.ContainsKey(sectionProvider.Token.ToUpper(CultureInfo.InvariantCulture)))
				{
					items.Remove(sectionProvider.Token.ToUpper(CultureInfo.InvariantCulture));
				}
			}
		}

		/// <summary>
		/// Unregisters the specified section provider from the version specified.
		/// </summary>
		/// <param name="sectionProvider">Type of the section provider.</param>
		/// <param name="lasVersion">The las version to unregister from.</param>
		public void Unregister(ISectionProvider sectionProvider, string lasVersion)
		{
			if(m_SectionProviders.ContainsKey(lasVersion.ToUpper(CultureInfo.InvariantCulture)) && m_SectionProviders[lasVersion.ToUpper(CultureInfo.InvariantCulture)].ContainsKey(sectionProvider.Token.ToUpper(CultureInfo.InvariantCulture)))
			{
				m_SectionProviders[lasVersion.ToUpper(CultureInfo.InvariantCulture)].Remove(sectionProvider.Token.ToUpper(CultureInfo.InvariantCulture));
			}
		}

		#endregion

		#region Overrides of FileReader<LasFileInfo,LasConfiguration>

		/// <summary>
		/// Type instance of AbsentValueProvider.
		/// </summary>
		public override IAbsentValueProvider AbsentValueProvider { get; set; }

		/// <summary>
		/// Returns an instance of <see cref="IBulkDataReader">IBulkDataReader</see> corresponding to the specified section by its name.
		/// </summary>
		/// <param name="name">The name of the content set. It corresponds to some meaningful name of the content set in LAS file.
		///                     This is an arbitrary constraint imposed by this library.
		///                     It is assumed that every content set will have a name in the LAS file</param>
		/// <returns>An instance of <see cref="IBulkDataReader">IBulkDataReader</see></returns>
		public override IBulkDataReader GetBulkDataReader(string name)
		{
			// Throws before LoadMetadata has registered LasFileInfo; for a loaded file the channel
			// section itself serves as the bulk reader, and an unknown name gives null.
			LasFileInfo lasFileInfo = m_FileServiceContainer.GetService(typeof(LasFileInfo)) as LasFileInfo;
			if(lasFileInfo == null)
			{
				throw new InvalidOperationException(SR.LasFileInfoIsNull);
			}
			if(lasFileInfo.ChannelSections.Contains(name))
			{
				return lasFileInfo.ChannelSections[name];
			}
			return null;
		}

		/// <summary>
		/// Returns an instance of <see cref="IParameter"/> from a parameter in Well Section
		/// corressponding to default reference parameter.
		/// </summary>
		/// <returns>Returns <see cref="IParameter"/></returns>
		public IParameter GetDefaultReferenceParameter()
		{
			return LasReaderHelper.GetParameterInstance(m_FileServiceContainer);
		}

		#endregion

		#region IDisposable support
		private void Dispose(Boolean disposing)
		{
			if(!m_Disposed)
			{
				if(disposing)
				{
					// Disposes the polling timer and then the parser; m_Disposed makes repeated
					// calls do nothing.
					if(m_PollingTimer != null)
					{
						m_PollingTimer.Dispose();
					}
					GC.SuppressFinalize(this);
					LasFileParser lasFileParser = LasReaderHelper.GetService<LasFileParser>(m_FileServiceContainer);
					if(lasFileParser != null)
					{
						lasFileParser.Dispose();
					}
				}
				m_Disposed = true;
			}
		}
		#endregion
	}
}
