namespace Velroren.Production.Engineering.AppMetricsHost
{
    using System;
    using Microsoft.Extensions.Logging;
    using Velroren.Production.Engineering.AppMetrics;
    using Velroren.Production.Engineering.AppMetricsCommon;

    /// <summary>
    /// TelemetryManager class.
    /// </summary>
    internal sealed class TelemetryManager
    {
        #region Fields
        /// <summary>
        /// The lazy instance.
        /// </summary>
        private static readonly Lazy<TelemetryManager> _instance = new Lazy<TelemetryManager>(() => new TelemetryManager());

        /// <summary>
        /// The Telemetry Provider.
        /// </summary>
        private ITelemetryProvider _telemetryProvider;

        /// <summary>
        /// The logger.
        /// </summary>
        private ILogger _logger;

        /// <summary>
        /// Prevents a default instance of the <see cref="TelemetryManager"/> class from being created.
        /// </summary>
        private TelemetryManager()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the instance.
        /// </summary>
        public static TelemetryManager Instance
        {
            get
            {
                return _instance.Value;
            }
        }

        /// <summary>
        /// Gets path to the Application Event log file.
        /// </summary>
        public string AppEventsLogFile => _telemetryProvider?.AppEventsLogFile ?? string.Empty;
        #endregion

        #region Methods
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="logger">The logger.</param>
        public void Initialize(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Starts up the provider when application starts.
        /// </summary>
        /// <param name="appName">Name of the application.</param>
        /// <param name="appVersion">The application version.</param>
        public void Startup(string appName = "", string appVersion = "")
        {
            _telemetryProvider = new AppEventsProvider(_logger);
            _telemetryProvider.Startup(appName, appVersion);
        }

        /// <summary>
        /// Stops the provider when application ends.
        /// </summary>
        public void Shutdown()
        {
            _telemetryProvider?.Shutdown();
            _telemetryProvider = null;
        }

        /// <summary>
        /// Adds an activity with a list of activity tag pairs.
        /// </summary>
        /// <param name="request">The Activity Request object.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool AddActivity(ActivityRequest request)
        {
            return _telemetryProvider?.AddActivity(request) ?? false;
        }

        /// <summary>
        /// Starts an activity.
        /// </summary>
        /// <param name="request">The Activity Request object.</param>
        /// <returns>The activity ID, or an empty GUID.</returns>
        public Guid StartActivity(ActivityRequest request)
        {
            return _telemetryProvider?.StartActivity(request) ?? Guid.Empty;
        }

        /// <summary>
        /// The AddActivityTags.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="request">The Tags Request object.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool AddActivityTags(Guid id, TagsRequest request)
        {
            return _telemetryProvider?.AddActivityTags(id, request.Tags) ?? false;
        }

        /// <summary>
        /// The StopActivity.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool StopActivity(Guid id)
        {
            return _telemetryProvider?.StopActivity(id) ?? false;
        }
        #endregion
    }
}
