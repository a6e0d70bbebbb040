/*
 * Equipment that separates a single phase. SeparatedFluid chooses which fluid is taken off and
 * defaults to liquid. Efficiency gives the separation efficiency in the Efficiency unit category,
 * with NaN as its declared default.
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
	public interface IImplSinglephaseSeparator : IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplSinglephaseSeparator>
	{
		[UnitMeasurement("Efficiency")]
		[DefaultValue(double.NaN)]
		double Efficiency
		{
			get;
			set;
		}

		[DefaultValue(FluidType.liquid)]
		FluidType SeparatedFluid
		{
			get;
			set;
		}
	}
}
