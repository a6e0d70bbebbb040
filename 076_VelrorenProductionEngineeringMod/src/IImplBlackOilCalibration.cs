/*
 * Selects the correlations a black oil calibration uses: gas compressibility, gas viscosity, live
 * oil viscosity, oil formation volume factor and solution gas. Each selection has a DefaultValue
 * attribute naming its default enum member.
 */
using System;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IImplBlackOilCalibration : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplBlackOilCalibration>
	{
		[DefaultValue(GasZCorrelation.Robinsonetal)]
		GasZCorrelation GasCompressCorrelation { get; set; }

		[DefaultValue(GasViscosityCorrelation.Leeetal)]
		GasViscosityCorrelation GasViscCorrelation { get; set; }

		[DefaultValue(LiveOilViscosityCorrelation.BeggsAndRobinson)]
		LiveOilViscosityCorrelation LiveOilViscCorrelation { get; set; }

		/// <summary>
		/// Typed as OilDensityCorrelation, so its choices come from that enum.
		/// </summary>
		[DefaultValue(OilDensityCorrelation.Elsharkawy)]
		OilDensityCorrelation OilFVFCorrelation { get; set; }

		[DefaultValue(SolutionGasCorrelation.DeGhettoEtAl)]
		SolutionGasCorrelation SolutionGas { get; set; }
	}
}
