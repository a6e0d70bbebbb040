using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Velroren.Petrel.Log.IO.Basics
{
    /// <summary>
    /// This abstract class is used to serialize a <see cref="DataFile"/> object
    /// using a <see cref="FileWriterConfiguration"/>.
    /// </summary>
    /// <typeparam name="T">File writer configuration.</typeparam>
    /// <typeparam name="X">Data file.</typeparam>
    public abstract class FileWriter<T, X>
        where T : FileWriterConfiguration
        where X : DataFile
    {
        /// <summary>
        /// Serializes a <see cref="DataFile"/> object using a <see cref="FileWriterConfiguration"/>.
        /// </summary>
        /// <param name="dataFile">Data source.</param>
        /// <param name="fileWriterConfig">File writer configuration.</param>
        /// <returns>Collection of errors.</returns>
        public abstract ICollection<Exception> Write(X dataFile, T fileWriterConfig);

        /// <summary>
        /// Event for progress updates.
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressUpdate;

        /// <summary>
        /// Fires the progress update event.
        /// </summary>
        /// <param name="eventArgs">Event arguments.</param>
        protected void OnProgressUpdate(ProgressChangedEventArgs eventArgs)
        {
            // Nothing is raised when no handler is subscribed, so a writer may report progress
            // whether or not anyone listens.
            if (ProgressUpdate != null)
            {
                // Handlers run synchronously on the writer's thread, so a slow or throwing handler
                // delays or aborts the write.
                ProgressUpdate(this, eventArgs);
            }
        }
    }
}
