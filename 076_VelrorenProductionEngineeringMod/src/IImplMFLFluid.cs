/*
 * Extends a file-based fluid with emulsion settings. These are a water-cut cut-off, coefficient
 * pairs named VandUserk1/VandUserk2 and Richardsonkoiw/Richardsonkwio, the liquid viscosity method
 * (default KendallMonroe), a Brauner-Ullman flag and an emulsion data collection.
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
	/// Provides an interface for MFLFluid domain objects.
	/// </summary>
	public interface IImplMFLFluid : IImplFileBasedFluid, IEquatable<IImplMFLFluid>
	{

		#region Properties

		[UnitMeasurement("Water_Cut"), DefaultValue(Double.NaN)]
		Double UserWatercutCutOff { get; set; }

		/// <summary>
		/// Unlike UserWatercutCutOff, the coefficient properties carry no UnitMeasurement tag, only
		/// a NaN default, so no unit category is attached to them.
		/// </summary>
		[DefaultValue(Double.NaN)]
		Double VandUserk1 { get; set; }

		[DefaultValue(Double.NaN)]
		Double VandUserk2 { get; set; }

		[DefaultValue(EmulsionViscosityMethod.KendallMonroe)]
		EmulsionViscosityMethod LiquidViscosityCalc { get; set; }

		[DefaultValue(Double.NaN)]
		Double Richardsonkoiw { get; set; }

		[DefaultValue(Double.NaN)]
		Double Richardsonkwio { get; set; }

		[DefaultValue(false)]
		Boolean UseBraunerUllmanEquation { get; set; }

		IImplEmulsionCollection EmulsionData { get; set; }

		#endregion Properties

	}
}
