/*
 * Builds a text diagnostics report for each database command and raises QueryLogged with it. The
 * first subscriber registers a shared DbInterceptor with DbInterception and turns IsEnabled on;
 * the last one to leave undoes both. CommandExecuting stores a context keyed by the command
 * object, holding a masked connection string, thread, start time, expanded SQL and call stack.
 * CommandExecuted reports the context only when elapsed time reaches QueryLogMinTime, and always
 * removes it. CommandFailed removes it, appends the still-pending commands on the same connection,
 * and reports it.
 */
using NORVOTOR.Utilities;

using System;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Linq;
using System.Text;
using System.Threading;

namespace NORVOTOR.Data
{
	public static class DbQueryLogger
	{
		#region Static Data

		private static object eventLock = new object();
		private static DiagnosticsEventHandler _queryLogged;
		private static bool _isEnabled;

		/// <summary>
		/// Keyed by command instance. TryAdd keeps the first context if the same command starts
		/// again before its entry is removed.
		/// </summary>
		private static ConcurrentDictionary<DbCommand, CommandContext> _diagnosticItems = new ConcurrentDictionary<DbCommand, CommandContext>();
		/// <summary>
		/// Starts signalled. CommandFailed resets it while building a report, and CommandExecuted
		/// waits on it before removing its entry, so pending commands stay listed during a failure
		/// report.
		/// </summary>
		private static ManualResetEvent _failureLock = new ManualResetEvent(true);
		/// <summary>
		/// Passed to CallStack so frames from these namespaces are left out of the "Called from"
		/// text.
		/// </summary>
		private static readonly string[] _excludedNamespaces = new string[] { "Telerik" };
		private static readonly string[] _passwordKeys = new string[] { "Password", "Pwd" };

		#endregion

		#region Events

		public static event DiagnosticsEventHandler QueryLogged
		{
			add
			{
				lock (eventLock)
				{
					// Registration happens once, when the first handler arrives; later subscribers
					// only join the delegate.
					if (null == _queryLogged)
					{
						DbInterception.Add(Interceptor);
						_isEnabled = true;
					}
					_queryLogged += value;
				}
			}
			remove
			{
				lock (eventLock)
				{
					_queryLogged -= value;
					// Unregistration happens when the last handler is removed, so a later
					// subscriber registers the interceptor again.
					if (null == _queryLogged)
					{
						DbInterception.Remove(Interceptor);
						_isEnabled = false;
					}
				}
			}
		}

		public static bool IsEnabled
		{
			get
			{
				lock (eventLock)
				{
					return _isEnabled;
				}
			}
		}

		private static void RaiseQueryLogged(string diagnostics)
		{
			if (null != _queryLogged)
			{
				// The event is raised with a null sender; it is static, so there is no instance to
				// pass.
				_queryLogged(null, new DiagnosticsEventArgs(diagnostics));
			}
		}

		#endregion

		#region Constructors

		static DbQueryLogger()
		{
			// Creates the single interceptor instance shared by add and remove, so
			// DbInterception.Remove receives the same object that was added.
			if (null == Interceptor)
			{
				Interceptor = new DbInterceptor();
			}
		}

		#endregion

		#region Private Properties

		private static DbInterceptor Interceptor { get; set; }

		#endregion

		#region Private Classes

		private class CommandContext
		{
			public CommandContext()
			{
				// Elapsed is wall-clock time measured from this construction, that is, from
				// CommandExecuting.
				this.StartTime = DateTime.Now;
				this.Diagnostics = new StringBuilder(256);
			}

			public DateTime StartTime { get; private set; }

			public TimeSpan Elapsed
			{
				get
				{
					return DateTime.Now.Subtract(this.StartTime);
				}
			}

			public StringBuilder Diagnostics { get; private set; }
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// Every Password or Pwd value becomes "*****", so a password "abc" is logged as five
		/// asterisks. A string the builder cannot parse yields an empty string, so none of it is
		/// logged.
		/// </summary>
		private static string MaskPassword(string connectionString)
		{
			try
			{
				var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
				foreach (var key in _passwordKeys)
				{
					if (builder.ContainsKey(key)) builder[key] = "*****";
				}
				return builder.ConnectionString;
			}
			catch (ArgumentException)
			{
				return string.Empty;
			}
		}

		internal static void CommandExecuting(DbCommand command)
		{
			try
			{
				var context = new CommandContext();
				var diagnostics = context.Diagnostics;

				var thread = Thread.CurrentThread;
				var connectionString = MaskPassword(command.Connection.ConnectionString);
				diagnostics.AppendFormatLine("Connection string: {0}", connectionString);
				if (!string.IsNullOrEmpty(thread.Name))
				{
					diagnostics.AppendFormatLine("Thread Name: {0})", thread.Name);
				}
				diagnostics.AppendFormatLine("Thread Id: {0}", thread.ManagedThreadId);
				diagnostics.AppendFormatLine("Start time: {0}", context.StartTime.ToString("yyyy-MM-dd HH:mm:ss.fffffff"));
				diagnostics.AppendLine();
				diagnostics.AppendLine(command.ExpandParameters());

				var callStack = new CallStack(2) { ExcludedNamespaces = _excludedNamespaces }.ToString();
				// The call stack section is added only when the stack text is not blank.
				if (!string.IsNullOrWhiteSpace(callStack))
				{
					diagnostics.AppendLine("Called from:");
					diagnostics.AppendLine(callStack);
				}
				_diagnosticItems.TryAdd(command, context);
			}
			catch
			{
				// Logging failures must not break query execution.
			}
		}

		/// <summary>
		/// Failed executions are reported through CommandFailed, which also removes the entry.
		/// </summary>
		internal static void CommandExecuted(DbCommand context, Exception ex)
		{
			// A null exception means the command succeeded.
			if (null == ex)
			{
				CommandExecuted(context);
			}
			else
			{
				CommandFailed(context, ex);
			}
		}

		internal static void CommandExecuted(DbCommand command)
		{
			try
			{
				CommandContext context;
				if (_diagnosticItems.TryGetValue(command, out context))
				{
					var elapsed = context.Elapsed.TotalMilliseconds;
					var diagnostics = context.Diagnostics;
					// The threshold is in milliseconds. Example: with QueryLogMinTime 500, a 750
					// ms command adds "Executed in 0.75 s." and is reported, while a 300 ms
					// command raises nothing.
					var cutoffTime = IAppInfo.GetAppSetting<int>("QueryLogMinTime");
					if (elapsed >= cutoffTime)
					{
						diagnostics.AppendLine();
						diagnostics.AppendLine("Executed in " + (elapsed / 1000.0) + " s.");
						RaiseQueryLogged(diagnostics.ToString());
					}
				}
			}
			catch
			{
				// Logging failures must not break query execution.
			}
			finally
			{
				// Runs in finally so the entry is removed even if reporting throws. It first waits
				// out any failure report in progress.
				_failureLock.WaitOne();
				CommandContext context;
				_diagnosticItems.TryRemove(command, out context);
			}
		}

		internal static void CommandFailed(DbCommand command, Exception ex)
		{
			try
			{
				// Waits for any earlier failure report to finish, then blocks successful commands
				// from removing entries until Set in finally.
				_failureLock.WaitOne();
				_failureLock.Reset();

				CommandContext context;
				// Removing the failing command first keeps it out of its own list of other
				// commands.
				if (_diagnosticItems.TryRemove(command, out context))
				{
					var diagnostics = context.Diagnostics;
					diagnostics.AppendLine();
					diagnostics.AppendLine("Failed with exception:");
					diagnostics.AppendLine(ex.Message);

					var connection = command.Connection;
					// Lists the other entries on the same connection object, i.e. commands started
					// but not yet finished. Each one's diagnostics are indented six spaces on
					// every line.
					var otherCommands = _diagnosticItems.Keys.Where(cmd => connection == cmd.Connection).ToArray();
					if (otherCommands.Length > 0)
					{
						diagnostics.AppendLine();
						diagnostics.AppendLine("==================================================");
						diagnostics.AppendLine("The following are possible open data readers:");
						var indent = "      ";

						foreach (var cmd in otherCommands)
						{
							if (_diagnosticItems.TryGetValue(cmd, out context))
							{
								diagnostics.AppendLine();
								var contextDiagnostics = indent + context.Diagnostics.ToString().Replace(Environment.NewLine, Environment.NewLine + indent);
								diagnostics.AppendLine(contextDiagnostics);
							}
						}
						diagnostics.AppendLine();
						diagnostics.AppendLine("==================================================");
					}
					RaiseQueryLogged(diagnostics.ToString());
				}
			}
			catch
			{
				// Logging failures must not break query execution.
			}
			finally
			{
				// Reopens the gate even when building or raising the report threw.
				_failureLock.Set();
			}
		}

		#endregion
	}
}
