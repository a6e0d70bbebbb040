namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
	#region using

	using System.Collections.Generic;
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.StandardDomain.Extension;
	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;
	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance;

	#endregion using

	/// <summary>
	/// 	Interface for a concrete implementation Model extension that parses use case operation results
	/// </summary>
	public interface IImplResultGenerator
	{
		#region Public

		/// <summary>
		/// 	Abstraction of Model extended traits for parsing Model results with a given ResultService instance
		/// </summary>
		/// <param name="resultService">The instance of the Result Service for which to parse results</param>
		void Generate(IResultService resultService, TaskExecution task);

		#endregion Public
	}

	/// <summary>
	/// Interface abstraction for concrete implementations generating DataItems
	/// </summary>
	public interface IImplResultItemGenerator
	{
		#region Public

		/// <summary>
		/// 	Abstraction of concrete implementations for generating their associated DataItem instances
		/// </summary>
		/// <param name="resultService">ResultService for supporting context.</param>
		IEnumerable<DataItem> Generate(IResultService resultService);

		#endregion Public
	}

	/// <summary>
	/// 	Ensures a strongly typed abstraction for use with IImplResultGenerator instances
	/// </summary>
	/// <example>
	/// Each of these need to be handled in the specific GenerateResults method that handles the Result Services.
	/// </example>
	public interface IImplResultsContext
	{
		#region Properties

		/// <summary>
		/// 	Gets the EqMgrOperation instance for PROPERTIES around the usage context
		/// </summary>
		IOperationExtension Operation { get; }

		/// <summary>
		/// 	Gets the case IDs to parse operation results for
		/// </summary>
		int[] RequestedCaseIDs { get; }

		/// <summary>
		/// 	Gets the Dictionary of Result classes keyed by ResultName.
		/// </summary>
		IDictionary<string, Result> ResultSets { get; }

		/// <summary>
		/// 	Gets the output variables that are part of the result collection
		/// </summary>
		IEnumerable<IOutputVariable> OutputVariables { get; }

		/// <summary>
		/// 	True indicates a result context for a Nodal Analysis result set;
		/// 	otherwise, false.
		/// </summary>
		bool IsNodalAnalysisOperation { get; }

		/// <summary>
		/// 	True indicates a result context for a Press/Temp Profile result;
		/// 	otherwise, false.
		/// </summary>
		bool IsPressureTemperatureProfileOperation { get; }

		/// <summary>
		/// 	True indicates a result context for a VFP Tables result;
		/// 	otherwise, false.
		/// </summary>
		bool IsVFPTablesOperation { get; }

		/// <summary>
		/// 	True indicates a result context for a Network Simulation;
		/// 	otherwise, false.
		/// </summary>
		bool IsNetworkSimOperation { get; }

		/// <summary>
		/// 	True indicates a result context for a System Analysis;
		/// 	otherwise, false.
		/// </summary>
		bool IsSystemAnalysisOperation { get; }

		/// <summary>
		/// 	True indicates a result context for a Flow Correlation Matching;
		/// 	otherwise, false.
		/// </summary>
		bool IsFCMatchingOperation { get; }

		/// <summary>
		/// Gets the user-defined flow path nodes associated with this specific result requested.
		/// </summary>
		/// <value>
		/// The user-defined flow path nodes.
		/// </value>
		IEnumerable<UserDefinedFlowPathNode> UserDefinedFlowPathNodes { get; }

		/// <summary>
		/// Gets the on case finished event arg context.
		/// </summary>
		/// <value>
		/// The on case finished event arg context.
		/// </value>
		string OnCaseFinishedEventArgContext { get; }

		#endregion Properties

		#region Methods

		/// <summary>
		/// 	Guarantees that the given description string is equal, if the given description is null.
		/// </summary>
		/// <param name="description">The string that is the description text</param>
		/// <returns>the Description text if not null; the short version of the fully qualified result name</returns>
		string GetDescription(string description);

		/// <summary>
		/// Sensitivity variables of the operation; each needs its own result handling in the
		/// generator.
		/// </summary>
		IEnumerable<ISensitivityVariableExtension> Sensitivities { get; }

		#endregion Methods
	}
}
