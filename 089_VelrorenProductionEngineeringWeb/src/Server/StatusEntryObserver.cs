using System;
using System.Linq;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Diagnostics.Serialization;

namespace Velroren.Production.Engineering.WebApiClient.Server
{
    /// <summary>
    /// This class provides an implementation of IObserver meant to observe serverLog for the message indicating
    /// what URL is running the spun-up PIPESIM instance. Additionally, to be true to the notion of Observer,
    /// when the PIPESIM instance goes away, the observer is notified, and, also is in a position to notify 
    /// the awaiter in the parent class which is waiting on the server start.
    /// </summary>
    internal class StatusEntryObserver : IObserver<StreamingStatusEntry<long>>
    {
        private static readonly Guid UrlGuid = Guid.Parse("311FD0D8-CC33-4B5E-B47E-7077C0851A61");
        private static readonly Guid ProjectOpenedGuid = Guid.Parse("EA57B891-BC8C-41EA-8CCE-1B0087328DD1");
        public const string UrlKey = "href";
        public const string ProjectOpenedKeyKey = "ProjectOpened";

        [NotNull]
        private readonly TaskCompletionSource<ServerUrlProvider> taskCompletionSource;

        private readonly IStatus status;

        private string RootUrlValue { get; set; }
        private Version _version = new Version();

        /// <summary>
        /// Constructor for observer object. 
        /// </summary>
        /// <param name="taskCompletionSource"><see cref="TaskCompletionSource{TResult}"/> which will be satisfied
        /// when the observer sees the key "href" in the additional property pair."</param>
        /// <param name="version">PIPESIM version from the project.version file.</param>
        /// <param name="status"><see cref="IStatus"/>.</param>
        public StatusEntryObserver([NotNull] TaskCompletionSource<ServerUrlProvider> taskCompletionSource, Version version,
            [NotNull] IStatus status)
        {
            this.taskCompletionSource = taskCompletionSource;
            this.status = status;
            // A null version would make IsBefore2019Dot3 throw on the first OnNext.
            _version = version;
        }

        /// <summary>
        /// A function that observes a stream of messages and compares to the a string as an indication
        /// that the web server is up and running.
        /// </summary>

        public void OnNext(StreamingStatusEntry<long> statusEntry)
        {
            if (IsBefore2019Dot3) // for versions before 2019.3
            {
                Prior2019_3Versions(statusEntry);
                return;
            }

            // For 2019.3 and later, the URL entry only records the address; the task completes on
            // the later project-opened entry.
            var isFirstLine = statusEntry != null && statusEntry.IsEntry &&
                              statusEntry.Entry.Classification == UrlGuid;
            if (isFirstLine)
            {
                // Only the first "href" value is kept; a later URL entry overwrites the stored
                // value.
                var urlkeys = statusEntry.Entry.AdditionalProperties.Where(x => x.Key == UrlKey).Select(x => x.Value).ToList();
                if (urlkeys.Any())
                    RootUrlValue = urlkeys.First();
                return;
            }

            var isSecondLine = statusEntry != null && statusEntry.IsEntry &&
                              statusEntry.Entry.Classification == ProjectOpenedGuid;
            if (!isSecondLine)
                return;
            //--Address the race condition of the second line already exhibited before the first line--
            if (string.IsNullOrEmpty(RootUrlValue))
            {
                IssueFailedError();
                return;
            }

            // Select is lazy, so TrySetResult runs only when Any() below enumerates; Any() stops
            // at the first "ProjectOpened" pair, so the result is set at most once here.
            var anyEntries = statusEntry.Entry.AdditionalProperties.Where(x => x.Key == ProjectOpenedKeyKey)
                .Select(x => taskCompletionSource.TrySetResult(ServerUrlProvider.Success(RootUrlValue)));

            // No "ProjectOpened" pair on a project-opened entry is treated as a startup failure,
            // not ignored.
            if (!anyEntries.Any())
            {
                IssueFailedError();
            }   

        }

        private void Prior2019_3Versions(StreamingStatusEntry<long> statusEntry)
        {
            if (statusEntry?.IsEntry != true || statusEntry.Entry.Classification != UrlGuid)
                return;
            // Lazy Select: Any() drives TrySetResult for the first "href" pair only. Before 2019.3
            // the URL entry alone completes the task.
            var anyEntries = statusEntry.Entry.AdditionalProperties.Where(x => x.Key == UrlKey)
                    .Select(x => taskCompletionSource.TrySetResult(ServerUrlProvider.Success(x.Value)));
            if (!anyEntries.Any())
            {
                var errMessage = string.Format("Cannot find the key {0} in the additional properties", UrlKey);
                taskCompletionSource.TrySetResult(ServerUrlProvider.Failure());
                status.SignalError(errMessage);
            }
        }

        private void IssueFailedError()
        {
            var errMessage = string.Format("Cannot find the key {0} in the additional properties", UrlKey);
            taskCompletionSource.TrySetResult(ServerUrlProvider.Failure());
            status.SignalError(errMessage);
        }

        private bool IsBefore2019Dot3
        {
            // Major below 2019, or 2019 with minor below 3, counts as older; e.g. 2019.2 is older,
            // 2019.3 and 2020.1 are not.
            get { return (_version.Major == 2019 && _version.Minor < 3) || _version.Major < 2019; }
        }

        /// <summary>
        /// Provides a mechanism for receiving notification that PIPESIM has gone away or encountered an exception.
        /// Notification is sent through the <see cref="TaskCompletionSource{TResult}"/> object. 
        /// </summary>

        public void OnError(Exception error)
        {
            // TrySetResult is used throughout so a stream error or end after a result was already
            // set leaves that result unchanged.
            taskCompletionSource.TrySetResult(ServerUrlProvider.Failure());
            status.SignalException(error);
        }

        /// <summary>
        /// Provides a mechanism for receiving notification that PIPESIM is going away.
        /// Notification is sent through the <see cref="TaskCompletionSource{TResult}"/> object. 
        /// </summary>

        public void OnCompleted()
        {
            taskCompletionSource.TrySetResult(ServerUrlProvider.Failure());
            status.SignalMessage("Server is going away");
        }
    }
}
