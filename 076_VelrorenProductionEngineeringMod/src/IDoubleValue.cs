/*
 * A read-write double paired with a settable SensitivityVariable.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IDoubleValue
    {
        double Value { get; set; }

        SensitivityVariable Variable { get; set; }
    }
}
