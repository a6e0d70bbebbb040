namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
	using System;
	using System.Collections.Generic;
	using Velroren.Production.Engineering.Model.StandardDomain.Extension;
	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;

	/// <summary>
	/// Interface for a profile plot type result manager
	/// </summary>
	public interface IProfileResultSource
	{
		#region Properties

		/// <summary>
		/// True while the source sets itself up; profiles read then may be incomplete.
		/// </summary>
		bool IsInitializing { get; }
		/// <summary>
		/// True while profile results are still arriving from the engine.
		/// </summary>
		bool IsLoading { get; }

		/// <summary>
		/// Gets the type of the plot.
		/// </summary>
		/// <value>The type of the plot.</value>
		DefaultProfilePlot PlotType { get; }

		/// <summary>
		/// True when plots draw the Y axis top-down, for example with depth increasing downward.
		/// </summary>
		bool IsYAxisInverted { get; }

		#endregion

		/// <summary>
		/// Starts refreshing the given profiles. ignoreTop defaults to false; set it to leave out
		/// the top node.
		/// </summary>
		void BeginUpdateProfiles(IEnumerable<ResultProfile> resultProfiles, bool ignoreTop = false);
		#region Public

		/// <summary>
		/// Gets the stream.
		/// </summary>
		/// <param name="resultStream">The result stream.</param>
		IDisposable GetStream(out IProfileResultStream resultStream);

		#endregion

	}

	/// <summary>
	/// Interface for an profile plot type result stream
	/// </summary>
	public interface IProfileResultStream : IDisposable
	{
		#region Events

		/// <summary>
		/// Raised when existing nodes receive new values; nodes being added and nodes being updated
		/// both use NodesAddedEventArgs.
		/// </summary>
		event EventHandler<NodesAddedEventArgs> NodesUpdated;

		/// <summary>
		/// Occurs when node variables have been added.
		/// </summary>
		event EventHandler<VariablesAddedEventArgs> NodeVariablesAdded;

		/// <summary>
		/// Occurs when profiles have been added.
		/// </summary>
		event EventHandler<ProfilesAddedEventArgs> ProfilesAdded;

		/// <summary>
		/// Occurs when profiles have been updated.
		/// </summary>
		event EventHandler<ProfilesAddedEventArgs> ProfilesUpdated;

		/// <summary>
		/// Occurs when profile variables have been added.
		/// </summary>
		event EventHandler<VariablesAddedEventArgs> ProfileVariablesAdded;

		#endregion Events
	}
}
