/*
 * Opens several URIs together and reports them as one result. One OfmUriProcessor is started per
 * URI. Each completion stores that URI's BinaryReader and error, and a ProgressMonitor keyed by
 * the same URIs raises a single GetBinaryReadersCompleted once every URI has reported. The reader
 * dictionary and the first error are shared by closure between the per-URI handlers and the final
 * handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Microsoft.SqlServer.Types;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using System.Linq;
using System.Windows;
using EventArgs = System.EventArgs;
using Infragistics.Controls.Maps;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeFile
{
    [ExcludeFromCodeCoverage]
    internal class OfmMultiUriProcessor
    {
        #region Events

        /// <summary>
        /// A handler attached after GetBinaryReadersAsync has been called can miss the notification
        /// if every URI reports during that call.
        /// </summary>
        internal event EventHandler<GetBinaryReadersCompletedEventArgs> GetBinaryReadersCompleted;

        #endregion Events

        #region Properties

        /// <summary>
        /// Copied from the constructor's array, so later changes to that array do not change which
        /// URIs are processed.
        /// </summary>
        private List<Uri> Uris { get; }

        #endregion Properties

        #region Classes

        internal class GetBinaryReadersCompletedEventArgs : AsyncCompletedEventArgs
        {
            #region Properties

            /// <summary>
            /// Maps each URI to its reader; this event args type carries the first read error, if
            /// any, and is never marked cancelled.
            /// </summary>
            internal Dictionary<Uri, BinaryReader> Result { get; }

            #endregion Properties

            #region Methods & Functions

            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Resolved upstream.")]
            internal GetBinaryReadersCompletedEventArgs(
                Dictionary<Uri, BinaryReader> result,
                Exception error,
                Boolean cancelled,
                Object userState)
                : base(error, cancelled, userState)
            {
                Result = result;
            }

            #endregion Methods & Functions
        }

        /// <summary>
        /// Tracks a done flag per part and raises Completed when every tracked flag is true. Parts
        /// are dictionary keys compared with their own Equals, so Uri keys match by value.
        /// </summary>
        internal class ProgressMonitor
        {
            #region Events

            internal event EventHandler Completed;

            #endregion Events

            #region Properties

            private Dictionary<Object, Boolean> PartsCompleted { get; }

            #endregion Properties

            #region Methods & Functions

            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Resolved upstream.")]
            internal ProgressMonitor(System.Collections.IEnumerable parts)
            {
                if (parts == null)
                    throw new ArgumentNullException(nameof(parts));

                PartsCompleted = new Dictionary<Object, Boolean>();
                foreach (var part in parts)
                {
                    // Null parts are skipped. A part listed twice makes Add throw, so duplicate
                    // URIs fail here, before any read starts.
                    if (part != null)
                        PartsCompleted.Add(part, false);
                }
            }

            /// <summary>
            /// With no tracked parts the loop finds nothing pending, so Completed fires on the
            /// first RegisterComplete call.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Resolved upstream.")]
            private void CheckComplete()
            {
                //check to see if all progress is complete
                foreach (
                    KeyValuePair<Object, Boolean> progress in
                        PartsCompleted)
                {
                    if (!progress.Value)
                        return; //progress not complete
                }

                //if all progress is complete, notify.
                OnCompleted();
            }

            [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "Resolved upstream.")]
            private void OnCompleted()
            {
                Completed?.Invoke(this, new EventArgs());
            }

            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Resolved upstream.")]
            internal void RegisterComplete(Object part, bool complete)
            {
                // An unknown part is ignored but still triggers the check. Once all parts are
                // done, each further call raises Completed again, and passing false marks a part
                // pending again.
                if (PartsCompleted.ContainsKey(part))
                    PartsCompleted[part] = complete;
                CheckComplete();
            }

            #endregion Methods & Functions
        }
        #endregion Classes
        #region Methods & Functions

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Resolved upstream.")]
        internal OfmMultiUriProcessor(Uri[] uris)
        {
            if (uris == null)
                throw new ArgumentNullException(nameof(uris));

            Uris = new List<Uri>(uris);
        }


        internal void GetBinaryReadersAsync()
        {
            Dictionary<Uri, BinaryReader> readers = new Dictionary<Uri, BinaryReader>(Uris.Count);
            // Captured by the Completed lambda and read only when it fires, so it sees whatever
            // error the per-URI handlers stored by then.
            Exception error = null;

            ProgressMonitor monitor = new ProgressMonitor(Uris);

            // Completed fires after every reader has finished. The first failed read is passed
            // on as the error, so the caller is notified.
            monitor.Completed += (sender, e) => OnGetBinaryReadersCompleted(new GetBinaryReadersCompletedEventArgs(readers, error, false, null));

            foreach (Uri uri in Uris)
            {
                OfmUriProcessor processor = new OfmUriProcessor(uri);
                // The handler is attached before GetBinaryReaderAsync starts, so a result reported
                // during that call is still caught.
                processor.GetBinaryReaderCompleted += (sender, e) =>
                {
                    // Each report adds its entry even when it carries an error, so every reporting
                    // URI becomes a key in the final map.
                    readers.Add(processor.Uri, e.Result);
                    if (error == null)
                        error = e.Error;
                    // Marked done only after the reader and error are stored, so the final event
                    // already sees this URI's results.
                    monitor.RegisterComplete(processor.Uri, true);
                };
                processor.GetBinaryReaderAsync();
            }
        }

        private void OnGetBinaryReadersCompleted(GetBinaryReadersCompletedEventArgs e)
        {
            GetBinaryReadersCompleted?.Invoke(this, e);
        }
        #endregion Methods & Functions
    }
}
