/*
 * Holds one row of a relative-permeability table for a Darcy completion model: a water saturation
 * with the oil and water relative permeabilities at that saturation. Unlike most numeric fields in
 * this namespace, none of the three carries a unit category. Each declares NaN as its default.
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
	public interface IImplRelativePermeabilityPoint : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplRelativePermeabilityPoint>
	{
		/// <summary>
		/// Back-reference to the completion model that holds this row.
		/// </summary>
		IImplDarcyCompletionModel DarcyCompletionModel
		{
			get;
			set;
		}

		[DefaultValue(double.NaN)]
		double RelativePermeabilityOil
		{
			get;
			set;
		}

		[DefaultValue(double.NaN)]
		double RelativePermeabilityWater
		{
			get;
			set;
		}

		[DefaultValue(double.NaN)]
		double WaterSaturation
		{
			get;
			set;
		}
	}
}
