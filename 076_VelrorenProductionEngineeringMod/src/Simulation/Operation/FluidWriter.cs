/*
 * Concatenates the full fluid input for every fluid in a supplied set. Each fluid is written
 * through one FluidInputWriter that gets this writer's operation, main-code items and working
 * directory. The file references that writer collects are then copied into this writer's own
 * RefrencedFiles.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Collections.Generic;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
	namespace Writers
	{
		/// <summary>
		/// Helper class to generate fluid generation input for the operation
		/// </summary>
		internal class FluidWriter : InputWriterBase
		{
			private readonly string _currentWorkingDirectory;

			/// <summary>
			/// Uses an empty main-code dictionary for callers that have none.
			/// </summary>
			public FluidWriter(StandardDomain.Operation op, string currentWorkingDirectory, bool ignoreInactive)
				: this(op, ReadOnlyDictionaryExtension.Empty<string, string>(), currentWorkingDirectory, ignoreInactive)
			{ }

			public FluidWriter(StandardDomain.Operation op, IReadOnlyDictionary<string, string> mainCodeItems, string currentWorkingDirectory, bool ignoreInactive)
				: base(op, mainCodeItems, ignoreInactive)
			{
				this._currentWorkingDirectory = currentWorkingDirectory;
			}

			public string GenerateInputLines(ModelItem item, HashSet<Fluid> usedFluids)
			{
				var sb = new StringBuilder();

				// One writer serves every fluid so its RefrencedFiles accumulates across all of
				// them; it always gets ignoreInactive false, whatever this writer was given.
				var fullInputTraceWriter = new FluidInputWriter(Operation, MainCodeItems, false);
				fullInputTraceWriter.CurrentWorkingDirectory = this._currentWorkingDirectory;

				foreach (var fluid in usedFluids)
				{
					sb.Append(fullInputTraceWriter.GenerateFullInputLines(fluid));
					// A blank line follows each fluid's block.
					sb.AppendLine();
				}

				// Add File References
				foreach (var reference in fullInputTraceWriter.RefrencedFiles)
				{
					RefrencedFiles.Add(reference);
				}

				return sb.ToString();
			}
		}
	}
}
