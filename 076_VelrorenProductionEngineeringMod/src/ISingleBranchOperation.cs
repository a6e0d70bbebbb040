using System;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.ComponentModel.DataAnnotations;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Inputs for an operation along one branch from a producer to a terminator.
	/// </summary>
	public interface ISingleBranchOperation
	{
		/// <summary>
		/// Branch terminator point, could be a node or a well
		/// </summary>
		Equipment BranchTerminator { get; set; }

		/// <summary>
		/// Calculation Variable Type for the Single branch operation
		/// </summary>
		CalcVariableType CalculationVariableType { get; set; }

		/// <summary>
		/// Calculation variable for the operation
		/// </summary>
		CalculationVariable CalcVariable { get; set; }

		/// <summary>
		/// Sensitivity object for gaslift. Can be null.
		/// </summary>
		SpecialSensObject GasliftSensitivity { get; set; }

		/// <summary>
		/// Sensitivity object for inflow from fluid. Can be null.
		/// </summary>
		SpecialSensObject InflowFluidSensitivity { get; set; }

		/// <summary>
		/// Sensitivity object for inflow from system. Can be null.
		/// </summary>
		SpecialSensObject InflowSystemSensitivity { get; set; }

		/// <summary>
		/// Producer, either a source or a well[source]
		/// </summary>
		Equipment Producer { get; set; }
	}
}
