/*
 * Adds a constant C and a slope N to a completion model for the back-pressure equation.
 */
using System;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IImplBackPressureCompletionModel : IImplCompletionModel, IImplModelItem, Infrastructure.Hosting.Bridge.IDomainObjectImpl, Infrastructure.Data.INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplCompletionModel>, IEquatable<IImplBackPressureCompletionModel>
	{
		/// <summary>
		/// NaN defaults mean a model that has not been set yields NaN rather than zero.
		/// </summary>
		[UnitMeasurement("BackPressureEquation")]
		[DefaultValue(double.NaN)]
		double ConstantC { get; set; }

		[DefaultValue(double.NaN)]
		double SlopeN { get; set; }
	}
}
