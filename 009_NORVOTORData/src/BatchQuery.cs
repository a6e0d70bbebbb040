/*
 * Holds one query text with the DataSet, error and Stopwatch of its execution. DataSet and Error
 * have internal setters, so other code in the assembly fills them.
 */
using System;
using System.Data;
using System.Diagnostics;
using NORVOTOR.Utilities;

namespace NORVOTOR.Data
{
	public class BatchQuery
	{
		public BatchQuery()
		{
			Timer = new Stopwatch();
		}

		public BatchQuery(string query)
			: this()
		{
			Query = query;
		}

		public string Query {get; set;}
		public DataSet DataSet {get; internal set;}
		public Exception Error {get; internal set;}
		public Stopwatch Timer {get; private set;}

		public bool IsDefined {get {return !String.IsNullOrEmpty(Query);}}

		/// <summary>
		/// For a 100-character query it shows the first 60 characters with whitespace compacted,
		/// then "...". If DataSet is set and Timer shows 1500 ms, it ends " (executed in 1.5 s)".
		/// </summary>
		public override string ToString()
		{
			if (!IsDefined) return "<query undefined>";
			int snipLength = Math.Min(60, Query.Length);
			string compactedSnippet = "\"" + StringFunctions.CompactWhitespace(Query.Substring(0, snipLength)) + "...\"";
			if (Timer.IsRunning)
				return compactedSnippet + " (executing)";
			return compactedSnippet + ((DataSet == null) ? " (not executed)" : " (executed in " + Timer.ElapsedMilliseconds / 1000d + " s)");
		}
	}
}
