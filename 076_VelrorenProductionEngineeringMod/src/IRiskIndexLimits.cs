/*
 * Holds four risk index thresholds named Negligible, Low, Moderate and High; this interface
 * imposes no ordering among them.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IRiskIndexLimits
	{
		double High { get; set; }

		double Low { get; set; }

		double Moderate { get; set; }
					
		double Negligible { get; set; }
	}
}
