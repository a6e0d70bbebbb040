using System;

namespace NORVOTOR.Utilities
{
	/// <summary>
	/// Container for information emitted for logging
	/// </summary>
	public class DiagnosticsEventArgs : EventArgs
	{
		#region Constructors and destructor

		/// <summary>
		/// Constructor from a diagnostics string using default diagnostic level
		/// </summary>
		/// <param name="diagnostics">The diagnostics info</param>
		public DiagnosticsEventArgs(string diagnostics)
			: this(diagnostics, DiagnosticLevel.Info)
		{ }

		/// <summary>
		/// Constructor from a diagnostics string that specifies a level; the timestamp is set to the current local time
		/// </summary>
		/// <param name="diagnostics">The diagnostics info</param>
		/// <param name="level">The diagnostics severity level</param>
		public DiagnosticsEventArgs(string diagnostics, DiagnosticLevel level)
		{
			Diagnostics = diagnostics;
			Level = level;
			// DateTime.Now is already Local. SpecifyKind only makes the kind explicit, so later
			// Kind checks such as IsDayEquivalentTo treat it as local.
			TimeStamp = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Property holding diagnostic info that was emitted from calling logger
		/// </summary>
		public string Diagnostics { get; private set; }

		/// <summary>
		/// Property for interpreting the severity of emitted info
		/// </summary>
		public DiagnosticLevel Level { get; private set; }

		/// <summary>
		/// Property that specifies when the diagnostic info was created
		/// </summary>
		public DateTime TimeStamp { get; private set; }

		#endregion
	}
}
