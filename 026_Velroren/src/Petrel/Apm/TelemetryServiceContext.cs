using System;
using System.Diagnostics;
using System.Reflection;
using Velroren.AppEvents;
using Velroren.Petrel.Apm;
using Velroren.Petrel.Apm.Pipes;
using Velroren.Petrel.Apm.Pipes.Transfer;

namespace Velroren.Petrel.Apm
{
    /// <summary>
    /// Defines the telemetry service context.
    /// </summary>
    public class TelemetryServiceContext
    {
        #region Fields (5)

        /// <summary>
        /// Both payloads are built once in the constructor, so they are snapshots. Later changes to
        /// the config or the session context do not reach ConfigPayload or SessionPayload.
        /// </summary>
        private readonly TelemetryConfig config;
        private readonly TelemetryMetricContext metric;
        private readonly TelemetrySessionContext session;
        private readonly IAppEventPayload configPayload;
        private readonly IAppEventPayload sessionPayload;

        #endregion

        #region Constructors (3)

        /// <summary>
        /// Initializes a new instance of the <see cref="TelemetryServiceContext"/> class.
        /// </summary>
        /// <param name="config">The telemetry service configuration.</param>
        public TelemetryServiceContext(TelemetryConfig config)
            : this(config, new TelemetryMetricContext())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelemetryServiceContext"/> class.
        /// </summary>
        /// <param name="config">The telemetry service configuration.</param>
        /// <param name="metric">The metric context.</param>
        public TelemetryServiceContext(TelemetryConfig config, TelemetryMetricContext metric)
            : this(config, metric, new TelemetrySessionContext())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelemetryServiceContext"/> class.
        /// </summary>
        /// <param name="config">The telemetry service configuration.</param>
        /// <param name="metric">The metric context.</param>
        /// <param name="session">The session context.</param>
        public TelemetryServiceContext(TelemetryConfig config, TelemetryMetricContext metric, TelemetrySessionContext session)
        {
            // These checks must run before the payloads are built, because both Create methods
            // dereference these fields.
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }
            if (metric == null)
            {
                throw new ArgumentNullException("metric");
            }
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }

            this.config = config;
            this.metric = metric;
            this.session = session;

            // This must come after the field assignments, since both builders read this.config and
            // this.session.
            this.configPayload = this.CreateConfigPayload();
            this.sessionPayload = this.CreateSessionPayload();
        }

        #endregion

        #region Properties (6)
        
        /// <summary>
        /// Gets the service configuration.
        /// </summary>
        /// <value>
        /// The config.
        /// </value>
        public TelemetryConfig Config
        {
            get
            {
                return this.config;
            }
        }

        /// <summary>
        /// Gets the metric context.
        /// </summary>
        /// <value>
        /// The metrics.
        /// </value>
        public TelemetryMetricContext MetricContext
        {
            get
            {
                return this.metric;
            }
        }

        /// <summary>
        /// Gets the session context.
        /// </summary>
        /// <value>
        /// The context.
        /// </value>
        public TelemetrySessionContext SessionContext
        {
            get
            {
                return this.session;
            }
        }

        /// <summary>
        /// Gets a value indicating whether additional properties are enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if disclose; otherwise, <c>false</c>.
        /// </value>
        public bool AdditionalProperties
        {
            get
            {
                // This mirrors the session's Disclose flag and adds no state of its own.
                return this.SessionContext.Disclose;
            }
        }
        
        /// <summary>
        /// Gets the config payload.
        /// </summary>
        /// <value>
        /// The config payload.
        /// </value>
        public IAppEventPayload ConfigPayload
        {
            get
            {
                return this.configPayload;
            }
        }

        /// <summary>
        /// Gets the session payload.
        /// </summary>
        /// <value>
        /// The session payload.
        /// </value>
        public IAppEventPayload SessionPayload
        {
            get
            {
                return this.sessionPayload;
            }
        }

        #endregion

        #region Methods (2)

        // Private Methods (2) 

        private IAppEventPayload CreateConfigPayload()
        {
            // Gets the service configuration
            var payload = new AppEventPayload("Velroren.Petrel.Core", "AppEventServiceConfig");
            payload.Add("SessionId", this.config.SessionId);
            payload.Add("Version", this.config.AppVersion);
            payload.Add("TenantName", this.config.TenantName);
            // The target is sent as its ToString() text rather than as a number.
            payload.Add("TelemetryTarget", this.config.Target.ToString());
            payload.Add("FileName", this.config.FileName);
            // GetType() returns the runtime type. A subclass in another assembly would report that
            // assembly's file version, not this one's.
            Assembly assembly = this.GetType().Assembly;
            // This is the file version of the assembly on disk, and it is kept separate from
            // config.AppVersion.
            payload.Add("FileVersion", FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion);

            return payload;
        }

        private IAppEventPayload CreateSessionPayload()
        {
            // Gets the session context
            var session = new AppEventPayload("Velroren.Petrel.Core", "AppEventServiceSession");
            // Every context key is copied in the order AllKeys returns them.
            foreach (string key in this.session.Context.AllKeys)
            {
                session.Add(key, this.session.Context[key]);
            }
            // Disclose is added after the context entries, as the bool text "True" or "False".
            session.Add("Disclose", this.session.Disclose.ToString());

            return session;
        }

        #endregion
    }
}
