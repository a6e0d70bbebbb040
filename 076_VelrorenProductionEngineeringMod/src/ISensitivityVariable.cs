using System;
using Velroren.Production.Engineering.Model.Infrastructure;
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// This interface provides the definition of a sensitivity variable.
	/// </summary>
	public interface ISensitivityVariable
	{
		/// <summary>
		/// Indicates whether the number of values in the values list should be applied to
		/// all multiple points, instead of cross product the values in the list itself.
		/// </summary>
		bool ApplyAll { get; set;}

		/// <summary>
		/// Indicates whether the variable is active or not.
		/// </summary>
		bool IsActive { get; set;}

		/// <summary>
		/// The operation used to perform the generation of values [only range].
		/// </summary>
		Operation Operation { get; set;}

		/// <summary>Collection of values used in a sensitivity/multiple run [only list].</summary>
		IDomainObjectCollection<DoubleValue> ValuesList { get; }
		
		/// <summary>Range or list?</summary>
		SensitivityVariableType VariableType { get; set;}
	}
}
