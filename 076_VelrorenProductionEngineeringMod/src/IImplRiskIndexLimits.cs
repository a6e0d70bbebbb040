/*
 * Holds four thresholds for banding a risk index: Negligible, Low, Moderate and High. Each is a
 * plain double with no unit category and NaN as its declared default. The interface itself does
 * not require the four values to be in ascending order.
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
	public interface IImplRiskIndexLimits : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplRiskIndexLimits>
	{
		[DefaultValue(double.NaN)]
		double High
		{
			get;
			set;
		}

		[DefaultValue(double.NaN)]
		double Low
		{
			get;
			set;
		}

		[DefaultValue(double.NaN)]
		double Moderate
		{
			get;
			set;
		}

		[DefaultValue(double.NaN)]
		double Negligible
		{
			get;
			set;
		}
	}
}
