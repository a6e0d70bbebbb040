/*
 * Declares a gauge's type, current flow rate type and measured time, all settable.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGauge
	{
		FlowRateType CurrentRateType { get; set; }

		GaugeType GaugeType { get; set; }

		DateTime Measured { get; set; }
	}
}
