using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Diagnostics;
using Microsoft.ApplicationInsights.Channel;
using Microsoft.ApplicationInsights.DataContracts;
using Velroren.Petrel.Apm.Pipes.Transfer;

namespace Velroren.Petrel.Apm.Pipes
{
	/// <summary>
	/// Defines the telemetry pipes server.
	/// </summary>
	public class TelemetryPipeServer<S> : IDisposable where S : ATelemetryPipeSerializer<ITelemetry>
	{
		#region Fields (7)

		/// <summary>
		/// These statics belong to each closed TelemetryPipeServer&lt;S&gt; type. Servers with the
		/// same S share them, so every Initialize call rewrites the same entries.
		/// </summary>
		private static readonly IList<Type> serializerTypes = new List<Type>();
		private static readonly IDictionary<Type, TelemetryPipeToken> tokens = new Dictionary<Type, TelemetryPipeToken>();

		private AnonymousPipeServerStream pipeServer;
		private readonly Process pipeClient;

		private readonly ATelemetryPipeSerializer<ITelemetry> serializer;
		private bool disposedValue = false;
		private readonly object _lock = new object();
		#endregion

		#region Constructors (1)

		/// <summary>
		/// Initializes a new instance of the <see cref="TelemetryPipeServer{S}"/> class.
		/// </summary>
		/// <param name="client">The client.</param>
		public TelemetryPipeServer(Process client)
		{
			this.pipeClient = client;
			this.Initialize();

			var serializerType = typeof(S);
			// S needs a public constructor that accepts the pipe stream. The stream exists only
			// once Initialize has run.
			this.serializer = (ATelemetryPipeSerializer<ITelemetry>)Activator.CreateInstance(serializerType, this.pipeServer);
			this.serializer.Connect();
		}
		#endregion

		#region Methods (6)

		// Public Methods (3)

		/// <summary>
		/// Closes this instance.
		/// </summary>
		public void Close()
		{
			// This closes only the server's write end of the pipe. Dispose still waits for the
			// helper process.
			this.pipeServer.Close();
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			// Do not change this code. Put cleanup code in Dispose(bool disposing) below.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public void WriteTelemetry<T>(object telemetry)
		{
			// The lock keeps records from concurrent callers from interleaving on the pipe.
			lock (_lock)
			{
				this.serializer.Write((ITelemetry)telemetry);
			}
		}

		// Protected Methods (1) 

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		protected virtual void Dispose(bool disposing)
		{
			if (!this.disposedValue)
			{
				if (disposing)
				{
					// This blocks with no timeout until the helper process exits.
					this.pipeClient.WaitForExit();
					this.pipeClient.Close();
				}

				this.disposedValue = true;
			}
		}

		// Private Methods (2) 

		private void Initialize()
		{
			tokens[typeof(EventTelemetry)] = TelemetryPipeTokens.EventToken;
			tokens[typeof(ExceptionTelemetry)] = TelemetryPipeTokens.ExceptionToken;
			tokens[typeof(MetricTelemetry)] = TelemetryPipeTokens.MetricToken;
			tokens[typeof(TraceTelemetry)] = TelemetryPipeTokens.TraceToken;

			if (!serializerTypes.Contains(typeof(TelemetryPipeJsonSerializer)))
			{
				serializerTypes.Add(typeof(TelemetryPipeJsonSerializer));
			}

			this.pipeServer = new AnonymousPipeServerStream(PipeDirection.Out, HandleInheritability.Inheritable);
			// The helper gets the inherited pipe handle as its whole command line, which replaces
			// any arguments already set.
			this.pipeClient.StartInfo.Arguments = this.pipeServer.GetClientHandleAsString();
			this.pipeClient.StartInfo.RedirectStandardOutput = true;
			// Output redirection requires UseShellExecute to be false.
			this.pipeClient.StartInfo.UseShellExecute = false;
			this.pipeClient.OutputDataReceived += (sender, args) => Console.WriteLine(args.Data);
			this.pipeClient.Exited += this.PipeClientExited;
			this.pipeClient.Start();
			// Asynchronous reading can only begin after Start.
			this.pipeClient.BeginOutputReadLine();
			// The server drops its copy of the client handle once the child holds its own, so the
			// helper keeps the only client end.
			this.pipeServer.DisposeLocalCopyOfClientHandle();
		}

		private void PipeClientExited(object sender, EventArgs e)
		{
		}
		#endregion
	}
}
