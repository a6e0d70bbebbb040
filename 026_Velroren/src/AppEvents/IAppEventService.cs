/*
 * Defines the app event service contract. Payloads are created either from a domain and type or
 * from a manifest, and manifests are registered and looked up by that same domain and type pair.
 * Payloads are then sent and flushed, and the service exposes enable, pause, resume and stop
 * controls and must be disposed.
 */
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Extensibility;
using Velroren.AppEvents.Engine;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;


namespace Velroren.AppEvents
{
    public interface IAppEventService : IDisposable
    {
        bool IsServiceEnabled();

        void Resume();

        void Pause();

        void Stop();

        IAppEventPayload CreateAppEventPayload(string domain, string type);

        IAppEventPayload CreateAppEventPayload(AppEventManifest manifest);

        void RegisterAppEventManifest(AppEventManifest manifest);

        bool IsAppEventManifestRegistered(string domain, string type);

        bool IsAppEventManifestRegistered(AppEventManifest manifest);

        AppEventManifest GetAppEventManifest(string domain, string type);

        IEnumerable<AppEventManifest> GetRegisteredAppEventManifests();

        void SendEvent(IAppEventPayload payload);

        /// <summary>
        /// The attributes make the compiler warn on every use and hide this overload from editor
        /// completion.
        /// </summary>
        [Obsolete(message: "Obsolete in 2024.1. Instead use the method SendEvent(IAppEventPayload payload)")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void SendEvent(IAppEventPayload payload, DateTime timestamp);

        void Flush(int millisecondsTimeout);
    }
}
