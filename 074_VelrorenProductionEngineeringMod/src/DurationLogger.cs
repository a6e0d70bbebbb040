using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.Infrastructure
{
	/// <summary>
	/// This class is a logging object implementing IDisposable, which logs the duration between its Start and Stop methods being called.
	/// The logging output format is "Category, Detail, Duration (ms)" . Please note that the category and detail string cannot
	/// contain a comma to meet the required format.
	/// Do NOT use for profiling - too much overhead
	/// </summary>
	public class DurationLogger : IDisposable
	{
		/// <summary>
		/// In milliseconds. A measurement that reads 0 ms is never written.
		/// </summary>
		private const int MinimumDuration = 1;

		readonly bool outputToConsole;

		string detail;
		string category;
		Stopwatch stopwatch;

		/// <summary>
		/// Cached only after the system has started; until then it stays unset.
		/// </summary>
		static bool? isLoggingEnabled;

		static bool IsLoggingEnabled
		{
			get
			{
				if (!isLoggingEnabled.HasValue)
				{
					// Determine whether logging is enabled by checking the query performance logging flag in the database.
					// Ensure that logging is enabled if the model is not being used.

					if (NuSystem.State == NuSystemState.None)
					{
						// Returns without caching, so the database flag is read on the first call
						// after NuSystem leaves NotStarted.
						return true;
					}

					// From here on, later changes to the tracing flag are not seen for the life of
					// the process.
					isLoggingEnabled = OdtDataAccessor.EnableSqlCommandTracing;
				}

				return isLoggingEnabled.Value;
			}
		}

		[DllImport("Kernel32.dll")]
		private static extern int GetCurrentThreadId(); // Unmanaged call to retrive current thread id

		/// <summary>
		/// Initializes a new instance of the <see cref="DurationLogger"/> class.
		/// </summary>
		public DurationLogger()
		{
		}

		/// <summary>
		/// This constructor is used if console is to be used for printing performance traces on the Console.
		/// </summary>
		/// <param name="outputToConsole">if set to <c>true</c> [output to console].</param>
		public DurationLogger(bool outputToConsole)
		{
			this.outputToConsole = outputToConsole;
		}

		/// <summary>
		/// Starts a new measurement period.
		/// </summary>
		/// <param name="cat">The category of the log entry.</param>
		/// <param name="det">The detail of the log entry.</param>
		[Conditional("DEBUG")]
		public void Start(string cat, string det)
		{
			// Because of Conditional("DEBUG"), calls to Start and Stop are removed from builds
			// without DEBUG, and nothing is measured.
			if (IsLoggingEnabled || outputToConsole)
			{
				this.category = cat;
				this.detail = det;
				// A second Start before Stop restarts the clock and replaces the earlier category
				// and detail.
				this.stopwatch = Stopwatch.StartNew();
			}
		}

		/// <summary>
		/// Stops the current measurement.  No duration is logged unless this method is called after a <see cref="DurationLogger.Start"/> call.
		/// </summary> 
		[Conditional("DEBUG")]
		public void Stop(string completionDetails = null)
		{
			// Without a prior Start, or when Start found logging off, there is no stopwatch and
			// nothing is logged.
			if (this.stopwatch != null)
			{
				this.stopwatch.Stop();

				// Log durations equal to or over min. duration (determined by MinimumDuration) so we don't clog the logs with low duration records

				if (this.stopwatch.ElapsedMilliseconds >= MinimumDuration)
				{ 
					// An unnamed thread is labelled by its kind. An unnamed background thread
					// outside a task keeps no label.
					var name = Thread.CurrentThread.Name;

					if (String.IsNullOrEmpty(name))
					{
						if (Task.CurrentId != null)
						{
							name = "Worker Thread";
						}
						else if (!Thread.CurrentThread.IsBackground)
						{
							name = "Foreground Thread";
						}
					}

					// Commas inside fields become ';' so the line splits into fixed columns; for
					// example, category "A,B" is written as "A;B". The thread id is the operating
					// system's id, not the managed one.
					var m = $"{this.category.Replace(",", ";")}, Thread:{GetCurrentThreadId()} ({name}), {this.detail.Replace(",", ";")}, {(completionDetails ?? String.Empty).Replace(",", ";")}, {this.stopwatch.ElapsedMilliseconds} ms";

					if (this.outputToConsole)
					{
						Console.WriteLine(m); // Used for Console mode when this flag is passed from the source method
					}
					else
					{
						Trace.WriteLine(m); // Used for Windows mode
					}
				}

				// Clearing the stopwatch makes a repeated Stop or Dispose do nothing.
				this.stopwatch = null;
			}
		}

		#region IDisposable Members

		/// <summary>
		/// Stops the current measurement and releases any resources held by this instance.
		/// </summary>
		public void Dispose()
		{
			// Ends a pending measurement so that a using block logs its duration, with empty
			// completion details.
			if (this.stopwatch != null)
			{
				Stop();
			}
		}

		#endregion

		#region Performance Tracing Methods

		public static string FormatSelectQuery(ISelectQuery query)
		{
			// Builds trace text only. With no Conditional, nothing follows WHERE.
			return $"SELECT {query.AttributeExpression.Sql} FROM {query.TableReference.Sql} WHERE {(query.Conditional != null ? query.Conditional.Sql : String.Empty)}";
		}

		#endregion
	}
}
