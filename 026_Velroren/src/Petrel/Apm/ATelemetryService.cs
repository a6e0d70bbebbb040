using Velroren.AppEvents;
using System;
using System.Collections.Generic;

namespace Velroren.Petrel.Apm
{
	/// <summary>
	/// An abstract class defining the tools needed to create and send application events.
	/// </summary>
	public abstract class ATelemetryService : IAppEventService, IDisposable
	{
		#region NOTES (abstract)
		~ATelemetryService()
		{
			Dispose(false);
		}

		/// <summary>
		/// Keyed as domain, Separator, type, e.g. "Ui&amp;Click". Registration bars the separator
		/// from both parts; otherwise ("a&amp;b","c") and ("a","b&amp;c") would share the key
		/// "a&amp;b&amp;c".
		/// </summary>
		private readonly Dictionary<string, AppEventManifest> manifestRegistry = new Dictionary<string, AppEventManifest>();
		/// <summary>
		/// Starts enabled. Stop only clears this flag, so a later Resume turns the service back on.
		/// </summary>
		private bool isServiceRunning = true;
		private bool disposed_;

		public ATelemetryService()
		{
		}
		#endregion

		#region Abstraction (ATelemetryService)

		public abstract void SendEvent(IAppEventPayload payload);

		public abstract void SendEvent<T>(string eventType, TelemetryEventJsonValue<T> o, IDictionary<string, string>? properties = null) where T : class;

		public abstract void SendException(ITelemetryExceptionPayload payload);

		public abstract void SendTrace(string message, IDictionary<string, string>? props);

		/// <summary>
		/// Flushes any buffered telemetry to the output pipe. The pipe should also be flushed. Ipso 'close the day'.
		/// </summary>
		/// <param name="ms">The time in milliseconds that the caller wishes to wait before the channel
		/// is flushed before internally performing a Task.Wait()</param>
		public abstract void Flush(int ms = 500);
		#endregion

		#region Implementation (IAppEventManifestProvider)

		public IAppEventPayload CreateAppEventPayload(AppEventManifest manifest)
		{
			if (manifest == null) throw new ArgumentNullException(nameof(manifest), "manifest is null");
			return this.CreateAppEventPayload(manifest.Domain, manifest.EventType);
		}

		public AppEventManifest GetAppEventManifest(string domain, string type)
		{
			// Invalid parts yield null here, while registration throws for the same input.
			if (string.IsNullOrWhiteSpace(domain) ||
				string.IsNullOrWhiteSpace(type) ||
				domain.Contains(Separator) ||
				type.Contains(Separator)) return null;

			if (!manifestRegistry.ContainsKey($"{domain}{Separator}{type}"))
				return null;

			return manifestRegistry[$"{domain}{Separator}{type}"];
		}

		public IEnumerable<AppEventManifest> GetRegisteredAppEventManifests()
		{
			// Returns the dictionary's live view, not a copy. Registering while a caller
			// enumerates it throws InvalidOperationException.
			return manifestRegistry.Values;
		}

		public bool IsAppEventManifestRegistered(string domain, string type)
		{
			// No validation here. Every stored key has non-blank parts and exactly one separator,
			// so invalid or null input just returns false.
			return manifestRegistry.ContainsKey($"{domain}{Separator}{type}");
		}

		public bool IsAppEventManifestRegistered(AppEventManifest manifest)
		{
			if (manifest == null) return false;
			return IsAppEventManifestRegistered(manifest.Domain, manifest.EventType);
		}

		public void RegisterAppEventManifest(AppEventManifest manifest)
		{
			if (manifest == null) throw new ArgumentNullException(nameof(manifest), "Manifest is null");
			if (string.IsNullOrWhiteSpace(manifest.Domain) ||
				string.IsNullOrWhiteSpace(manifest.EventType) ||
				manifest.Domain.Contains(Separator) ||
				manifest.EventType.Contains(Separator)) throw new ArgumentOutOfRangeException("Invalid manifest parameters.");

			// Duplicates are rejected, not replaced, and nothing here unregisters a manifest.
			if (manifestRegistry.ContainsKey($"{manifest.Domain}{Separator}{manifest.EventType}"))
			{
				// Not semantically equivalent to ApplicationException.
				// Deletion semantics aren't needed at this time.
				// Not sure what error types are needed by API consumers.
				throw new ArgumentException("The manifest is already registered.");
			}

			manifestRegistry.Add($"{manifest.Domain}{Separator}{manifest.EventType}", manifest);
		}

		public ITelemetryExceptionPayload CreateExceptionPayload(string domain, string type)
		{
			// A missing manifest is registered on the fly, so later app event payloads for this
			// pair are no longer flagged as unregistered. An invalid domain or type makes the
			// lookup return null and the registration throw ArgumentOutOfRangeException.
			AppEventManifest? manifest = GetAppEventManifest(domain, type);
			if (manifest == null)
			{
				manifest = new AppEventManifest()
				{
					Domain = domain,
					EventType = type,
					Description = $"An exception occured"
				};
				RegisterAppEventManifest(manifest);
			}
			return CreateExceptionPayload(manifest);
		}

		public ITelemetryExceptionPayload CreateExceptionPayload(AppEventManifest manifest)
		{
			if (manifest == null) throw new ArgumentNullException("manifest", "Manifest is null");
			return new TelemetryExceptionPayload(manifest);
		}
		#endregion

		#region Abstraction (IDisposable)
		protected virtual void Dispose(bool disposing)
		{
			if (disposed_) return;

			// Stop is skipped on the finalizer path, where referenced managed objects may already
			// be finalized.
			if (disposing) // Dispose Managed resources
			{
				Stop();
			}

			disposed_ = true;
		}
		#endregion

		#region Implementation (ITelemetryService)
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Creates an app event payload for the given domain and type. If no manifest
		/// is registered for them, the payload is marked as an unregistered event.
		/// </summary>
		/// <param name="domain"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public virtual IAppEventPayload CreateAppEventPayload(string domain, string type)
		{
			// An unregistered pair still produces a payload; it is flagged with the string "true"
			// rather than rejected.
			bool isRegisteredEvent = IsAppEventManifestRegistered(domain, type);
			AppEventPayload payload = new AppEventPayload(domain, type);

			if (!isRegisteredEvent)
			{
				payload.Add("IsUnregisteredEvent", "true");
			}
			return payload;
		}

		public virtual bool IsServiceEnabled()
		{
			return this.isServiceRunning;
		}

		public virtual void Pause()
		{
			this.isServiceRunning = false;
		}

		public virtual void Resume()
		{
			this.isServiceRunning = true;
		}

		public virtual void Stop()
		{
			this.isServiceRunning = false;
		}

		[Obsolete("Obsolete in 2024.1. Instead use the method SendEvent(IAppEventPayload payload)", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void SendEvent(IAppEventPayload payload, DateTime ts)
		{
			// The timestamp is dropped; only the payload is forwarded.
			SendEvent(payload);
		}

		#endregion

		private string Separator => "&";
	}
}
