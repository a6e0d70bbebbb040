/*
 * Sends events, metrics, exceptions and traces to Application Insights through a wrapped telemetry
 * client and server channel. The public constructor builds both wrappers from the config's
 * connection string. It becomes Active only when the active TelemetryConfiguration carries that
 * same connection string, while the internal constructor takes a ready-made channel and client and
 * starts Active. Every send except SendTrace first checks State, whose getter demotes the broker
 * to Stopped once the client reports itself disabled. Sends and flushes run under the shared lock,
 * so events, metrics and the sleep in Flush do not interleave.
 */
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;
using Newtonsoft.Json;
using Velroren.AppEvents.Engine;
using System.ComponentModel;
using System.Globalization;

namespace Velroren.Petrel.Apm
{
    internal class InsightsTelemetryBroker : ATelemetryBroker, IDisposable
    {

        public InsightsTelemetryBroker(TelemetryServiceContext context)
        {
            State = BrokerState.NotInitialized;
            this.context = context;
            channel_ = new ServerTelemetryChannelWrapper(context.Config.ConnectionString);
            telemetryClient_ = new TelemetryClientWrapper(context);

            if (TelemetryConfiguration.Active.ConnectionString == context.Config.ConnectionString)
                State = BrokerState.Active;

            TelemetryFormatter.AddFormatFunc("HardwareConfiguration", kvp =>
            {
                // Applies to "HardwareConfiguration" events only: a "Diskplace" value ending in a
                // backslash has all its backslashes turned into slashes, so "C:\Data\" becomes
                // "C:/Data/", while "C:\Data" and every other key keep their value.
                return kvp.Key == "Diskplace" && kvp.Value.EndsWith("\\") ? kvp.Value.Replace("\\", "/") : kvp.Value;
            });
        }

        /// <summary>
        /// Skips the connection string check and the formatter registration, so the given channel
        /// and client are used as they are.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal InsightsTelemetryBroker(TelemetryServiceContext context, ITelemetryChannel channel, ITelemetryClient telemetryClient)
        {
            channel_ = channel;
            telemetryClient_ = telemetryClient;
            this.context = context;
            State = BrokerState.Active;
        }

        public override sealed BrokerState State
        {
            get
            {
                // The change to Stopped is written to the base state, so the broker stays Stopped
                // even if the client is enabled again later.
                if(base.State == BrokerState.Active && !telemetryClient_.IsEnabled())
                    base.State = BrokerState.Stopped;
                return base.State;
            }
            set => base.State = value;
        }

        public override void Flush(int ms = 1000)
        {
            if (State != BrokerState.Active) return;
            lock (_lock)
            {
                telemetryClient_.Flush();
                channel_.Flush();
                // The sleep runs inside the lock, so any send on this broker also waits out the
                // full ms, 1000 by default.
                Thread.Sleep(ms);
            }

        }

        public override void SendEvent(string type, DateTime ts, IDictionary<string, string>? props = null)
        {
            if (State != BrokerState.Active)
            {
                TelemetryLogger.LogWarning("Unable to send event as the Insights service is disabled (" + State.ToString() + ")");
                return;
            }
            // Formatting is looked up once per call; a property value goes through the formatter
            // only when the type both needs formatting and has a formatter, otherwise it is copied
            // unchanged.
            var formattingRequired = TelemetryFormatter.RequireFormatting(type);
            var formatter = TelemetryFormatter.GetFormatter(type);
            lock (_lock)
            {
                var telemetry = new EventTelemetry(type)
                {
                    Timestamp = ts
                };

                if(props != null)
                {
                    props.ToList().ForEach(p =>
                    {
                        if (formattingRequired && formatter != null)
                            telemetry.Properties.Add(p.Key, formatter(p));
                        else
                            telemetry.Properties.Add(p.Key, p.Value);
                    });
                }
                

                telemetryClient_.TrackEvent(telemetry);

                var metricContext = context.MetricContext;
                if(metricContext != null && metricContext.Enabled)
                {
                    // A metric is recorded only when the props hold the key named by MetricType.
                    // The value is read with the invariant culture, and a value that is not numeric
                    // records no metric.
                    if(props != null && props.TryGetValue(metricContext.MetricType, out string? value)
                        && double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double sum))
                    {
                        // The namespace is the configured prefix with the event type appended and
                        // no separator, e.g. a prefix of "Petrel." and type "Load" give
                        // "Petrel.Load"; a props value of "1,234.5" gives a Sum of 1234.5.
                        var metric = new MetricTelemetry()
                        {
                            MetricNamespace = metricContext.MetricNamespace + type,
                            Name = metricContext.MetricType,
                            Sum = sum,
                            Timestamp = ts
                        };
                        telemetryClient_.TrackMetric(metric);
                    }
                }
            }
              

        }

        public override void SendEvent<T>(string eventType, TelemetryEventJsonValue<T> obj, DateTime ts, IDictionary<string, string>? properties = null)
        {
            if(State != BrokerState.Active)
            {
                TelemetryLogger.LogWarning("Unable to send event as the Insights service is disabled (" + State.ToString() + ")");
                return;
            }
            var type = typeof(T);
            
            lock (_lock)
            {
                EventTelemetry telemetry = new EventTelemetry(eventType)
                {
                    Timestamp = ts,

                };
                // JsonPayload is added before the caller's properties, so a caller property with
                // that key makes Add throw ArgumentException.
                telemetry.Properties.Add("JsonPayload", JsonConvert.SerializeObject(obj.Payload, Formatting.None));

                if(properties != null)
                {
                    foreach (var property in properties)
                    {
                        telemetry.Properties.Add(property.Key, property.Value);
                    }
                }

                // A Domain from the caller is kept; only when none is given is the namespace of T
                // used.
                if(!telemetry.Properties.ContainsKey("Domain"))
                {
                    telemetry.Properties.Add("Domain", type.Namespace);
                }
                telemetryClient_.TrackEvent(telemetry);
                // The client is flushed after every event of this kind, unlike the plain SendEvent
                // overload.
                telemetryClient_.Flush();
            }

           
        }

        public override void SendException(ITelemetryExceptionPayload payload, DateTime ts)
        {
            // When the broker is not Active the exception is dropped without a log message, unlike
            // the event sends.
            if (State == BrokerState.Active)
            {
                lock (_lock)
                {
                    var insightsPayload = new ExceptionTelemetry(payload.Exception)
                    {
                        Timestamp = ts
                    };
                    payload.Properties.ToList().ForEach(p =>
                    {
                        insightsPayload.Properties.Add(p.Key, p.Value);
                    });

                    telemetryClient_.TrackException(insightsPayload);
                    telemetryClient_.Flush();
                }
            }
        }

        public override void SendTrace(string message, IDictionary<string, string> props)
        {
            // No State check or lock is used here, so the trace reaches the client whatever the
            // broker's state.
            telemetryClient_.TrackTrace(message, props);
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// Waits up to 5000 ms for the client to flush; on timeout the broker moves to Error and
        /// false is returned, and a broker that is not Active returns false at once.
        /// </summary>
        private async Task<bool> FlushAsync()
        {
            if (State != BrokerState.Active) return false;

            var transferred_complete = false;

            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(5000);
                var cancelToken = source.Token;

                // Wait for the send to complete
                transferred_complete = await telemetryClient_.FlushAsync(cancelToken)
                                                    .ConfigureAwait(false);
            }
            catch (TaskCanceledException)
            {
                // Wait for the send to complete failed due to timeout.
                State = BrokerState.Error;
            }
            
            return transferred_complete;
        }

        private readonly ITelemetryChannel channel_;
        private readonly ITelemetryClient telemetryClient_;

    }
}
