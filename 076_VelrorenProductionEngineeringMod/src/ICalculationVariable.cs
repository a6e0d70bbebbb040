/*
 * Declares a tunable variable with a Value, MinValue and MaxValue, an enable flag and a flag for
 * direct proportionality.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ICalculationVariable
    {
        bool IsDirectProportionality { get; set; }
        bool IsEnabled { get; set; }
        double MaxValue { get; set; }
        double MinValue { get; set; }
        double Value { get; set; }
    }
}
