using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Petrel.Log.Basics;

namespace Velroren.Petrel.Log.IO.Basics
{
    /// <summary>
    /// Base of the file readers: holds the configuration and raises the load events.
    /// </summary>
    /// <typeparam name="TInfo">Information the reader builds from the file.</typeparam>
    /// <typeparam name="TConfig">Reader configuration.</typeparam>
    /// <typeparam name="TFilter">Filter of the configuration.</typeparam>
    public abstract class FileReader<TInfo, TConfig, TFilter>
        where TInfo : DataFileInfo
        where TConfig : FileConfiguration<TFilter>
        where TFilter : Filter
    {
        private readonly TConfig m_FileConfiguration;

        protected FileReader(TConfig configuration)
        {
            m_FileConfiguration = configuration;
        }

        /// <summary>
        /// Raised when the reader has new frames; a handler sets Cancel to stop the load.
        /// </summary>
        public event EventHandler<DataLoadedEventArgs> NewDataArrived;

        /// <summary>
        /// Raised when a buffer of frames is full; a handler sets Cancel to stop the load.
        /// </summary>
        public event EventHandler<DataLoadedEventArgs> BufferFull;

        public event EventHandler<LoadCompletedEventArgs> LoadCompleted;

        public event ProgressChangedEventHandler ProgressChanged;

        public TConfig FileConfiguration
        {
            get { return m_FileConfiguration; }
        }

        public abstract IAbsentValueProvider AbsentValueProvider { get; set; }

        /// <summary>
        /// Reads the file's metadata.
        /// </summary>
        public abstract TInfo LoadMetadata();

        /// <summary>
        /// Returns the bulk data reader of the named section, or null.
        /// </summary>
        public abstract IBulkDataReader GetBulkDataReader(string name);

        /// <summary>
        /// Returns true when a handler asks to stop loading.
        /// </summary>
        protected bool OnNewDataArrived(IChannel[] channels, bool isRealTime)
        {
            return Raise(NewDataArrived, new DataLoadedEventArgs(channels, isRealTime));
        }

        /// <summary>
        /// Returns true when a handler asks to stop loading.
        /// </summary>
        protected bool OnBufferFull(IChannel[] channels)
        {
            return Raise(BufferFull, new DataLoadedEventArgs(channels));
        }

        protected void OnLoadCompleted(LoadType loadType, ICollection<Exception> loadErrors)
        {
            EventHandler<LoadCompletedEventArgs> handler = LoadCompleted;
            if (handler != null)
            {
                handler(this, new LoadCompletedEventArgs(loadType, loadErrors));
            }
        }

        protected void OnProgressChanged(int progressPercentage, object userState)
        {
            ProgressChangedEventHandler handler = ProgressChanged;
            if (handler != null)
            {
                handler(this, new ProgressChangedEventArgs(progressPercentage, userState));
            }
        }

        private bool Raise(EventHandler<DataLoadedEventArgs> handler, DataLoadedEventArgs eventArgs)
        {
            if (handler != null)
            {
                handler(this, eventArgs);
            }

            return eventArgs.Cancel;
        }
    }

    /// <summary>
    /// Configuration of a <see cref="FileReader{TInfo, TConfig, TFilter}"/>.
    /// </summary>
    public abstract class FileConfiguration<TFilter>
        where TFilter : Filter
    {
        private int m_BufferSize = 1000;
        private int m_PollingInterval = 5;

        protected FileConfiguration(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }

        /// <summary>
        /// Number of frames (seconds for a time index) read into one buffer.
        /// </summary>
        /// <exception cref="System.IO.InvalidDataException">Value is not greater than zero.</exception>
        public virtual int BufferSize
        {
            get
            {
                return m_BufferSize;
            }

            set
            {
                if (value <= 0)
                {
                    throw new System.IO.InvalidDataException(SR.BufferSizeLimit);
                }

                m_BufferSize = value;
            }
        }

        /// <summary>
        /// Seconds between two looks at a file that is still being written.
        /// </summary>
        /// <exception cref="System.IO.InvalidDataException">Value is not greater than zero.</exception>
        public int PollingInterval
        {
            get
            {
                return m_PollingInterval;
            }

            set
            {
                if (value <= 0)
                {
                    throw new System.IO.InvalidDataException(SR.PollingIntervalLimit);
                }

                m_PollingInterval = value;
            }
        }

        public IntervalInfo IntervalInfo { get; set; }

        public TFilter Filter { get; set; }
    }

    /// <summary>
    /// Base of the data file object models that the file writers write.
    /// </summary>
    public abstract class DataFile
    {
        public abstract ICollection<Exception> Errors { get; protected set; }
    }

    /// <summary>
    /// Base of the information a file reader builds from a file.
    /// </summary>
    public abstract class DataFileInfo
    {
        public LoadStatus LoadStatus { get; protected set; }

        public abstract ICollection<Exception> LoadErrors { get; }
    }
}
