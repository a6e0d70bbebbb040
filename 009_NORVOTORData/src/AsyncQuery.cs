/*
 * Runs one SQL query on a background worker against this object's own copy of a connection, fills
 * a DataSet and raises QueryComplete when the run ends. StartExecute creates a BackgroundWorker
 * whose OnDoWork calls Execute to fill the set through the adapter. The completion handler then
 * releases the connection, command, adapter and worker, so an instance runs at most once. Cancel
 * asks the provider and the worker to stop, and CancelAndWait blocks until QueryComplete fires.
 * Info messages from the connection are passed on to this object's InfoMessage subscribers, and
 * AsyncQueryResult wraps a run for BeginInvoke/EndInvoke callers.
 */
using System;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using NORVOTOR.Utilities;
using Oracle.ManagedDataAccess.Client;
using System.Data.SQLite;

namespace NORVOTOR.Data
{
	public class AsyncQuery : IDisposable
	{
		private AsyncQuery() {}
		/// <summary>
		/// The command and adapter are built from the copy that the Connection setter makes, not
		/// from dbCxn itself.
		/// </summary>
		public AsyncQuery(GenericDbConnection dbCxn, string query)
		{
			Connection = dbCxn;
			Command = Connection.NewDbCommand(query);
			Adapter = Connection.NewDbDataAdapter(Command);
		}


		public GenericDbConnection Connection
		{
			get { return _connection; }
			// A non-null value is not stored; a new GenericDbConnection is made from its
			// ConnectionInfo. Null disposes the connection held here. If InfoMessage has
			// subscribers, the forwarding handler moves from the old connection to the new one,
			// and _listening ends false when no connection remains.
			private set {
				if (_listening && _connection != null)
					_connection.InfoMessage -= HandleInfoMessage;
				if (value != null)
					_connection = new GenericDbConnection(value.ConnectionInfo);
				else if (_connection != null) {
					_connection.Dispose();
					_connection = null;
				}
				if (_listening) {
					_listening = false;
					if (_connection != null) {
						_connection.InfoMessage += HandleInfoMessage;
						_listening = true;
					}
				}
			}
		}

		private GenericDbConnection _connection;

		public int CommandTimeout {get; set;}

		public bool IsRunning {get; private set;}

		public bool CancelPending {get; private set;}

		public DataSet ResultsSet {get; private set;}

		public DataTable ResultsTable
		{
			get { return (ResultsSet == null) ? null : ResultsSet.GetDataTable(); }
		}


		public event QueryCompleteHandler QueryComplete;

		/// <summary>
		/// The forwarding handler is attached to the connection only on the first subscription and
		/// detached only when the last subscriber leaves. Both steps run under _infoMessageLock so
		/// _listening matches the real subscription.
		/// </summary>
		public event DiagnosticsEventHandler InfoMessage
		{
			add {
				lock (_infoMessageLock) {
					if (!_listening && Connection != null) {
						Connection.InfoMessage += HandleInfoMessage;
						_listening = true;
					}
					_infoMessage += value;
				}
			}
			remove {
				lock (_infoMessageLock) {
					_infoMessage -= value;
					if (_infoMessage != null || !_listening || Connection == null) return;
					Connection.InfoMessage -= HandleInfoMessage;
					_listening = false;
				}
			}
		}
		private void HandleInfoMessage(object sender, DiagnosticsEventArgs eventArgs)
		{
			if (_infoMessage != null) _infoMessage(this, eventArgs);
		}
		private DiagnosticsEventHandler _infoMessage;
		private bool _listening;
		private object _infoMessageLock = new object();


		private DbCommand Command {get; set;}
		private DbDataAdapter Adapter {get; set;}
		private BackgroundWorker Worker {get; set;}


		~AsyncQuery()
		{
			if (!_disposed)
				DisposeInternal();
		}
		public virtual void Dispose()
		{
			if (_disposed) return;
			GC.SuppressFinalize(this);
			DisposeInternal();
			_disposed = true;
		}
		/// <summary>
		/// Dispose and the finalizer both call this. It waits for any running query, then releases
		/// the connection, results, adapter and command. Each is null-checked because a finished
		/// run has already released some of them.
		/// </summary>
		private void DisposeInternal()
		{
			CancelAndWait();
			Connection = null;
			if (ResultsSet != null) {
				ResultsSet.Dispose();
				ResultsSet = null;
			}
			if (Adapter != null) {
				Adapter.Dispose();
				Adapter = null;
			}
			if (Command != null) {
				Command.Dispose();
				Command = null;
			}
		}
		private bool _disposed;


		/// <summary>
		/// The completion handler disposes and nulls Connection, Command and Adapter. A second call
		/// after a finished run therefore fails the second check.
		/// </summary>
		public void StartExecute()
		{
			if (IsRunning)
				throw new InvalidOperationException("Query is already executing.");
			if (Connection == null || Command == null || Adapter == null)
				throw new InvalidOperationException("Query has already executed.");

			CancelPending = false;
			ResultsSet = null;
			Command.CommandTimeout = CommandTimeout;

			Worker = new BackgroundWorker();
			Worker.DoWork += OnDoWork;
			// Runs after OnDoWork returns or throws, and args.Error holds any exception Execute
			// rethrew. QueryComplete is raised last, so its handlers see IsRunning false.
			Worker.RunWorkerCompleted += (sender, args) =>
			{
				// Release temporary resources, then fire any completion event.
				IsRunning = false;
				// A cancelled run never exposes results, even if Fill returned a set.
				if (CancelPending) ResultsSet = null;
				Connection = null;
				Command.Dispose(); Command = null;
				Adapter.Dispose(); Adapter = null;
				Worker.Dispose(); Worker = null;
				if (QueryComplete != null) {
					var eventArgs = new QueryCompleteEventArgs(args.Error);
					QueryComplete(this, eventArgs);
				}
			};

			Worker.WorkerSupportsCancellation = true;
			// Set before RunWorkerAsync, so a worker that completes at once still leaves it false.
			IsRunning = true;
            Worker.RunWorkerAsync();
		}

		[DebuggerHidden]
		private void OnDoWork(object sender, DoWorkEventArgs e)
		{
			CancelPending = false;
			ResultsSet = Execute();
		}

		[DebuggerHidden]
		private DataSet Execute()
		{
			DataSet dataSet = null;
			bool? fireInfoOnUserErrors=null;
			try
			{
				// If the connection is not connected, no set is created and ResultsSet ends null
				// with no error.
				if (Connection.Connected)
				{
					// While messages are being forwarded, user errors are reported as info
					// messages. The earlier setting is saved so that finally can restore it.
					if (_listening) {
						fireInfoOnUserErrors = Connection.FireInfoMessageEventOnUserErrors;
						Connection.FireInfoMessageEventOnUserErrors = true;
					}
					dataSet = new DataSet();
					Adapter.Fill(dataSet);
				}
			}
			catch (Exception ex)
			{
				bool wasCancelException = false;
				try
				{
					// An exception counts as the cancel only when Cancel was requested and the
					// provider code matches: the checked ErrorCode for Oracle, Interrupt for
					// SQLite. Exceptions from any other provider are rethrown.
					if (CancelPending) {
						if (ex is OracleException)
							wasCancelException = ((OracleException)ex).ErrorCode == 1013;
						else if (ex is SQLiteException) {
							var errorCode = (SQLiteErrorCode)((SQLiteException)ex).ErrorCode;
							wasCancelException = errorCode == SQLiteErrorCode.Interrupt;
						}
					}
				}
				catch
				{
				}

				// Display errors or warnings in the stored procs, if present at execution time and not during Fill().
				try
				{
					// A partly filled set may hold diagnostics from the stored procedures. They
					// are raised as Info before the set is discarded, except after a cancel.
					if (dataSet != null)
					{
						if (!wasCancelException)
						{
							string infoMessages = dataSet.GetQueryDiagnostics();
							if (!String.IsNullOrEmpty(infoMessages)) {
								var eventArgs = new DiagnosticsEventArgs(infoMessages, DiagnosticLevel.Info);
								HandleInfoMessage(this, eventArgs);
							}
						}
						dataSet.Dispose();
						dataSet = null;
					}
				}
				catch
				{
					// When GenericDbConnection.SuppressExceptions is false, a failure here
					// propagates in place of the original exception.
					if (!GenericDbConnection.SuppressExceptions) throw;
				}

				// Cancel() race conditions can cause the datareader used by the adapter to throw. Swallow only the cancel exception.
				if (!wasCancelException)
					throw;
			}
			finally
			{
				if (fireInfoOnUserErrors.HasValue) Connection.FireInfoMessageEventOnUserErrors = fireInfoOnUserErrors.Value;
			}
			// Null when the connection was not connected or when the cancel exception was
			// swallowed.
			return dataSet;
		}

		public void Cancel()
		{
			// Only the first request during a run has an effect. It cancels through the connection
			// when one is held, otherwise through the command, and flags the worker.
			if (IsRunning && !CancelPending) 
			{
				CancelPending = true;

				if (Connection != null) {
					Connection.Cancel(Command);
				} else if (Command != null) {
					Command.Cancel();
				}
				
				if (Worker != null) {
					Worker.CancelAsync();
				}
			}
		}

		public void CancelAndWait()
		{
			// Waits for the run to finish even if a cancel is already pending; Cancel itself
			// ignores a repeated request.
			if (IsRunning)
			{
				// The handler is attached before Cancel, so a completion raised during that call
				// is not missed.
				var queryCompleteEvent = new AutoResetEvent(false);

				QueryCompleteHandler handler = (sender, args) => {
					queryCompleteEvent.Set();
				};

				QueryComplete += handler;
				Cancel();
				queryCompleteEvent.WaitOne();
				QueryComplete -= handler;
			}
		}

		public AsyncResult BeginInvoke(AsyncCallback callback, object state)
		{
			return new AsyncQueryResult(this, callback, state);
		}

		public DataTable EndInvoke(IAsyncResult result)
		{
			var asyncQueryResult = result as AsyncQueryResult;
			if (asyncQueryResult == null)
				throw new ArgumentException();
			return asyncQueryResult.EndInvoke();
		}


		/// <summary>
		/// At construction it queues one work item. That item starts the query, blocks until
		/// QueryComplete, and returns ResultsTable as the result, while StatusText follows each
		/// stage.
		/// </summary>
		private class AsyncQueryResult : AsyncResult<DataTable>
		{
			public AsyncQueryResult(AsyncQuery asyncQuery, AsyncCallback callback, object state)
				: base(callback, state)
			{
				_asyncQuery = asyncQuery;

				QueueWorkItem(() =>
				{
					_statusText = "Executing query...";
					var queryCompleteEvent = new AutoResetEvent(false);
					var sw = Stopwatch.StartNew();
					QueryCompleteHandler handler = (sender, args) =>
					{
						sw.Stop();
						if (args.Error != null)
							_statusText = args.Error.Message;
						else if (_asyncQuery.CancelPending)
							_statusText = "Query cancelled.";
						else 
						{
							// Rounded to milliseconds: 2.34567 s reads as "Query completed in
							// 2.346 seconds."
							double seconds = Math.Round(sw.Elapsed.TotalSeconds, 3);
							_statusText = String.Format("Query completed in {0} seconds.", seconds);
						}
						queryCompleteEvent.Set();
					};

					_asyncQuery.QueryComplete += handler;
					_asyncQuery.StartExecute();
					queryCompleteEvent.WaitOne();
					_asyncQuery.QueryComplete -= handler;
					return _asyncQuery.ResultsTable;
				});
			}

			public override bool SupportsCancellation {get {return true;}}

			public override void Cancel()
			{
				_statusText = "Cancelling...";
				_asyncQuery.Cancel();
			}

			public override string StatusText {get {return _statusText;}}

			private AsyncQuery _asyncQuery;
			private string _statusText;
		}
	}


	/// Used to report execution complete event status.
	public class QueryCompleteEventArgs : EventArgs
	{
		public QueryCompleteEventArgs(Exception error)
		{
			Error = error;
		}

		public Exception Error {get; private set;}
	}
}
