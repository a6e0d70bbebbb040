using System;

namespace NORVOTOR.Utilities
{
	/// <summary>
	/// Logger utility that emits messages to the console
	/// </summary>
	public class ConsoleLogger : DiagnosticsLoggerBase
	{
		#region Constructor and destructor

		/// <summary>
		/// Default constructor
		/// </summary>
		public ConsoleLogger()
		{
			// Nothing left to initialize on the base
		}

		#endregion

		#region DiagnosticsLoggerBase implementation

		/// <summary>
		/// Called by StoreDiagnostics to emit the event args to sink
		/// </summary>
		/// <param name="eventArgs">Info to be emitted</param>
		protected override void OnDiagnosticsEmitted(DiagnosticsEventArgs eventArgs)
		{
			// A message is written only when its level is at or below this logger's Level.
			if (Level >= eventArgs.Level)
			{
				// Levels without a mapped colour keep the console's current colour.
				var color = Console.ForegroundColor;

				// Match common terms to output colors
				if (eventArgs.Level == DiagnosticLevel.Error)
					color = ConsoleColor.Red;
				else if (eventArgs.Level == DiagnosticLevel.Warning)
					color = ConsoleColor.Yellow;
				else if (eventArgs.Level == DiagnosticLevel.Verbose)
					color = ConsoleColor.DarkGray;
				else if (eventArgs.Level == DiagnosticLevel.Query)
					color = ConsoleColor.DarkGray;
				else if (eventArgs.Level == DiagnosticLevel.Debug)
					color = ConsoleColor.DarkGray;

				// Prefix line with timestamp
				var logPrefix = "[" + eventArgs.TimeStamp.GetODBCCanonical() + "] ";
				// Only Environment.NewLine splits, so a bare '\n' stays inside one printed line.
				var lines = eventArgs.Diagnostics.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
				try
				{
					Console.ForegroundColor = color;

					// Queries require special handling due to concurrent execution
					if (DiagnosticLevel.Query == eventArgs.Level)
					{
						Console.WriteLine(logPrefix + "Executing query:", color);

						// No more prefix
						logPrefix = string.Empty;
					}

					foreach (var line in lines)
						Console.WriteLine(logPrefix + line);
				}
				finally
				{
					// ResetColor restores the console default, not the colour captured above, and
					// it runs even if writing fails.
					Console.ResetColor();
				}
			}
		}

		/// <summary>
		/// Execute any remaining buffered output
		/// </summary>
		public override void Flush()
		{
			// Nothing to flush
		}

		#endregion
	}
}
