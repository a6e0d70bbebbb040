using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Petrel.Log.Basics;

namespace Velroren.Petrel.Log.IO.Basics
{
    /// <summary>
    /// Provides data for the event raised when data has been loaded.
    /// </summary>
    public class DataLoadedEventArgs : CancelEventArgs
    {
        /// <summary>
        /// The array is stored by reference, not copied, and may be null; IsRealTime stays false
        /// with this overload.
        /// </summary>
        public DataLoadedEventArgs(IChannel[] channels)
        {
            m_Channels = channels;
        }

        /// <summary>
        /// Because the class derives from CancelEventArgs, handlers can set Cancel to ask the
        /// raiser to stop loading.
        /// </summary>
        public DataLoadedEventArgs(IChannel[] channels, bool isRealTime)
        {
            m_Channels = channels;
            m_IsRealTime = isRealTime;
        }

        /// <summary>
        /// The list of <see cref="IChannel"/> whose data was loaded.
        /// </summary>
        public IChannel[] Channels
        {
            get
            {
                return m_Channels;
            }
        }

        /// <summary>
        /// True only when given through the two-argument constructor.
        /// </summary>
        public bool IsRealTime
        {
            get
            {
                return m_IsRealTime;
            }
        }

        #region Privates & Internals

        /// <summary>
        /// Readonly fixes which array is held, but its elements can still be replaced by anyone
        /// holding it.
        /// </summary>
        private readonly IChannel[] m_Channels;
        private readonly bool m_IsRealTime;

        #endregion
    }

    /// <summary>
    /// Describes the type of a load operation.
    /// </summary>
    public enum LoadType
    {
        /// <summary>
        /// The three kinds are told apart in LoadCompletedEventArgs.LoadType.
        /// </summary>
        StaticDataLoad,
        BulkDataLoad,
        RealTimeDataLoad,
        Metadata = StaticDataLoad,
        Bulk = BulkDataLoad,
        RealTimeData = RealTimeDataLoad
    }

    /// <summary>
    /// Possible load status.
    /// </summary>
    public enum LoadStatus
    {
        /// <summary>
        /// Load was not attempted.
        /// </summary>
        NotLoaded,

        /// <summary>
        /// Load is in progress.
        /// </summary>
        InProgress,

        /// <summary>
        /// Load was canceled.
        /// </summary>
        Canceled,

        /// <summary>
        /// Load was successful.
        /// </summary>
        LoadedSuccessfully,

        /// <summary>
        /// Load with errors.
        /// </summary>
        LoadedWithErrors,

        None = NotLoaded,
        MetadataPending = NotLoaded,
        Success = LoadedSuccessfully,
        OK = LoadedSuccessfully,
        Error = LoadedWithErrors
    }

    /// <summary>
    /// Provides data for the event raised once a file reader completes loading data.
    /// </summary>
    public class LoadCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// The error collection is kept by reference and may be null or empty; empty or null is not
        /// checked here.
        /// </summary>
        public LoadCompletedEventArgs(LoadType loadType, ICollection<Exception> loadErrors)
        {
            m_LoadType = loadType;
            m_LoadErrors = loadErrors;
        }

        /// <summary>
        /// Get the load type.
        /// </summary>
        public LoadType LoadType
        {
            get
            {
                return m_LoadType;
            }
        }

        /// <summary>
        /// Get the collection of errors of the load operation.
        /// </summary>
        public ICollection<Exception> LoadErrors
        {
            get
            {
                return m_LoadErrors;
            }
        }

        #region Privates & Internals

        /// <summary>
        /// Readonly fixes which collection is held, but the collection itself stays mutable.
        /// </summary>
        private readonly ICollection<Exception> m_LoadErrors;

        private readonly LoadType m_LoadType;

        #endregion
    }
}
