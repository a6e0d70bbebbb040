namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
	#region Using Directives

	using System;
	using System.Threading;
	using System.Threading.Tasks;

	#endregion

	/// <summary>
	/// 	Interface that allow the TaskManager (and related services) to remotely cancel engine runs.
	/// </summary>	
	public interface ITaskCancellation
	{
		#region Properties

		/// <summary>
		/// Gets the cancellation token.
		/// </summary>
		/// <value>The cancellation token.</value>
		CancellationToken Token { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is cancellation requested.
		/// </summary>
		bool IsCancellationRequested { get; }

		#endregion Properties

		#region Methods

		/// <summary>
		/// 	Allows ResultQueries to have their associated work cancelled within the scope of this TaskCancellation
		/// </summary>
		/// <param name="asyncResult">The associated AsyncResultInformation.</param>
		void AddResultQuery(IAsyncResult asyncResult);

		/// <summary>
		/// Adds a new Task to the current set of tasks registered to be cancelled upon TaskCancellation.Cancel.
		/// </summary>
		/// <param name="action">Action to be performed by the task.</param>
		/// <param name="taskName">The name of the task.</param>
		/// <returns>Task</returns>
		Task AddTask(Action action, string taskName);

		#endregion Methods

		/// <summary>
		/// 	Gets a value indicating whether this instance is disposed.
		/// </summary>
		bool IsDisposed { get; }
	}
}
