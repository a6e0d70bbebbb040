/*
 * Carries one flag telling whether a system performance operation uses a permuted sensitivity.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface ISystemPerformanceOperation
	{
		bool IsPermutedSensitivity { get; set; }
	}
}
