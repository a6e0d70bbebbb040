/*
 * An operation on a single branch. It names the producing equipment and the equipment that
 * terminates the branch, chooses the variable to calculate, and holds three special sensitivity
 * objects for gas lift, inflow fluid and inflow system.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IImplSingleBranchOperation : IImplOperation, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplOperation>, IEquatable<IImplSingleBranchOperation>
	{
		IImplEquipment BranchTerminator
		{
			get;
			set;
		}

		/// <summary>
		/// Enum choice of what to calculate, with calcInletPressure as the declared default.
		/// </summary>
		[DefaultValue(CalcVariableType.calcInletPressure)]
		CalcVariableType CalculationVariableType
		{
			get;
			set;
		}

		/// <summary>
		/// Object form of the calculation variable, kept alongside the enum in
		/// CalculationVariableType.
		/// </summary>
		IImplCalculationVariable CalcVariable
		{
			get;
			set;
		}

		IImplSpecialSensObject GasliftSensitivity
		{
			get;
			set;
		}

		IImplSpecialSensObject InflowFluidSensitivity
		{
			get;
			set;
		}

		IImplSpecialSensObject InflowSystemSensitivity
		{
			get;
			set;
		}

		IImplEquipment Producer
		{
			get;
			set;
		}
	}
}
