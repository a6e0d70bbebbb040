#pragma warning disable 1591

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Velroren.Production.Engineering.CommonInterfaces;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Storage of results per task execution. It is IDisposable, so callers must dispose it.
	/// </summary>
	public interface IImplResultStore : IDisposable
	{
		void DeleteResults(IImplTaskExecution task);

		/// <summary>
		/// Returns the results that match the filter. The total count comes back through
		/// completeResultCount. implCache holds weak references, so entries in it can be collected.
		/// </summary>
		List<IImplResult> ReadResults(IImplTaskExecution task, ResultQueryFilter queryFilter, ConcurrentDictionary<string, WeakReference> implCache, IResultsProgressBarData progressData, out int completeResultCount);

		/// <summary>
		/// Migrates stored data starting from the given version.
		/// </summary>
		void Upgrade(Version fromVersion);

		/// <summary>
		/// Stops early once abortOperationPredicate returns true. Returns an int count.
		/// </summary>
		int WriteResults(IImplTaskExecution task, IEnumerable<IImplResult> resultCollection, Func<bool> abortOperationPredicate);

		void FlushResults();
	}
}
