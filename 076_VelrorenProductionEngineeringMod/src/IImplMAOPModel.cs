/*
 * Declares the properties of a MAOP model: two dimensionless factors, a minimum pipe yield
 * strength and the MAOP value, each defaulting to NaN, plus a CalculateRatio flag that defaults to
 * false.
 */
using System;
using System.ComponentModel;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Provides an interface for MAOPModel domain objects.
	/// </summary>
	public interface IImplMAOPModel : IImplModelItem, IEquatable<IImplMAOPModel>
	{
		[UnitMeasurement("Dimensionless"), DefaultValue(Double.NaN)]
		Double ConstructionDesignTypeFactor { get; set; }

		[UnitMeasurement("Dimensionless"), DefaultValue(Double.NaN)]
		Double LongitudinalJointFactor { get; set; }

		[UnitMeasurement("Pressure"), DefaultValue(Double.NaN)]
		Double MAOPValue { get; set; }

		/// <summary>
		/// Yield strength is tagged with the Pressure category, the same as MAOPValue, so the two
		/// share one unit category.
		/// </summary>
		[UnitMeasurement("Pressure"), DefaultValue(Double.NaN)]
		Double MinimumPipeYieldStrength { get; set; }

		[DefaultValue(false)]
		Boolean CalculateRatio { get; set; }
	}
}
