using System;
using System.Collections.Generic;

namespace Velroren.Petrel.Apm
{
	/// <summary>
	/// Defines the contract needed by <see cref="TelemetryService"/> to support
	/// client-side (local) data collection and communication of the data to the
	/// azure data collection channel.
	/// </summary>
	internal abstract class ATelemetryBroker : ITelemetryBroker
	{
		#region NOTES (internal)
		/// <summary>
		/// Only derived brokers construct this. It sets nothing, so context stays null and State
		/// keeps its enum default until a subclass assigns them.
		/// </summary>
		protected ATelemetryBroker()
		{
		}

		internal TelemetryServiceContext context = null;

		/// <summary>
		/// One lock object per broker, visible to the assembly so derived brokers and their callers
		/// can serialize on the same instance.
		/// </summary>
		internal object _lock = new object();
		#endregion

		#region Overrides (ATelemetryBroker).

		/// <summary>
		/// Flushes any buffered telemetry to the output pipe. The pipe should also be flushed.
		/// </summary>
		/// <param name="ms">The time in milliseconds that the caller wishes to wait before the channel
		/// is flushed before internally performing a Task.Wait()</param>
		public abstract void Flush(int ms = 500);

		/// <summary>
		/// Send the specified strongly typed event
		/// </summary>
		/// <param name="eventType">The event type. This value is defined by the telemetry consumer (and has no effect on this
		/// event processing.</param>
		/// <param name="o">The event data to be sent</param>
		/// <param name="ts">Event timestamp associated with its creation</param>
		/// <param name="properties">Any addtional properties associated with the event</param>
		public abstract void SendEvent<T>(string eventType, TelemetryEventJsonValue<T> o, DateTime ts,
			IDictionary<string, string>? properties = null) where T : class;

		/// <summary>
		/// Send the specified event
		/// </summary>
		/// <param name="type">The event type</param>
		/// <param name="ts">Timestamp of the event</param>
		/// <param name="properties">Addtional event-level properties</param>
		public abstract void SendEvent(string type, DateTime ts, IDictionary<string, string>? properties = null);

		/// <summary>
		/// Sends the specified exception
		/// </summary>
		/// <param name="payload">Data of the exception</param>
		/// <param name="ts">Timestamp of the exception origin</param>
		public abstract void SendException(ITelemetryExceptionPayload payload, DateTime ts);

		/// <summary>
		/// Send a trace message with log level of Info.
		/// </summary>
		/// <param name="message">The message to send</param>
		/// <param name="props">Addtional properties to associate with the trace</param>
		public abstract void SendTrace(string message, IDictionary<string, string>? props);
		#endregion

		#region Implementation (ITelemetryBroker)
		/// <summary>
		/// The state of the receiver.
		/// </summary>
		public virtual BrokerState State
		{
			// Virtual so a derived broker can act on changes. Stop is the only member here that
			// writes it.
			get;
			set;
		}

		/// <summary>
		/// Attempts to Flush and then Stop the pipe output channel.
		/// </summary>
		public virtual void Stop()
		{
			// Flush runs before State changes, so a derived Flush that inspects State still sees
			// the value from before the stop.
			Flush(500);
			State = BrokerState.Stopped;
		}
		#endregion
	}
}
