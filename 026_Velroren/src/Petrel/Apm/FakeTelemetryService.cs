/*
 * Stands in for an app event service that reports itself disabled and sends nothing, while still
 * building payloads and keeping a manifest registry. Payloads are created as AppEventPayload
 * objects marked with an IsFakeEvent property of "true". Manifests are stored in one dictionary
 * keyed by domain and event type joined with "&", and every lookup builds that same key. Pause,
 * Resume, sending, flushing, stopping and disposing do nothing.
 */
using Velroren.AppEvents;

namespace Velroren.Petrel.Apm
{
    public class FakeTelemetryService : IAppEventService, IDisposable
    {
        public FakeTelemetryService()
        {
            manifestRegistry_ = new Dictionary<string, AppEventManifest>();
        }
        public bool IsServiceEnabled()
        {
            return false;
        }
        public void Resume()
        {
        }
        public void Pause()
        {
        }
        public IAppEventPayload CreateAppEventPayload(string domain, string type)
        {
            var payload = new AppEventPayload(domain, type);
            payload.Add("IsFakeEvent", "true");
            return payload;
        }
        public IAppEventPayload CreateAppEventPayload(AppEventManifest manifest)
        {
            // A null manifest gives a null payload rather than an exception.
            return manifest == null ? null : CreateAppEventPayload(manifest.Domain, manifest.EventType);
        }
        public void RegisterAppEventManifest(AppEventManifest manifest)
        {
            // Dictionary.Add throws ArgumentException when a manifest with the same domain and
            // type is already registered, e.g. registering "Core"/"Load" twice.
            manifestRegistry_.Add(manifest.Domain + "&" + manifest.EventType, manifest);
        }
        public bool IsAppEventManifestRegistered(string domain, string type)
        {
            return manifestRegistry_.ContainsKey(domain + "&" + type);
        }
        public bool IsAppEventManifestRegistered(AppEventManifest manifest)
        {
            return manifest != null && IsAppEventManifestRegistered(manifest.Domain, manifest.EventType);
        }
        public AppEventManifest? GetAppEventManifest(string domain, string type)
        {
            return !manifestRegistry_.ContainsKey(domain + "&" + type) ? null : manifestRegistry_[domain + "&" + type];
        }
        public IEnumerable<AppEventManifest> GetRegisteredAppEventManifests()
        {
            // Returns the dictionary's live Values view, so later registrations show up in a view
            // taken earlier, and registering while enumerating it throws
            // InvalidOperationException.
            return manifestRegistry_.Values;
        }
        public void SendEvent(IAppEventPayload payload)
        {
        }
        public void SendEvent(IAppEventPayload payload, DateTime timestamp)
        {
            SendEvent(payload);
        }
        public void Flush(int millisecondsTimeout)
        {
        }
        public void Stop()
        {
        }
        public void Dispose()
        {
        }
        private readonly Dictionary<string, AppEventManifest> manifestRegistry_;
    }
}
