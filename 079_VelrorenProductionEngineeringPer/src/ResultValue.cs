/*
 * A plain result value that defaults to NaN and an empty string, so IsDouble is false until a
 * number is set.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.PerforationAnalysis;

public class ResultValue : IResultValue
{
    public ResultValue()
    {
        DoubleValue = double.NaN;
        StringValue = string.Empty;
    }

    public string Name { get; set; }

    public double DoubleValue { get; set; }

    /// <summary>
    /// This class never assigns the value, so it reads false.
    /// </summary>
    public bool BooleanValue { get; private set; }

    public string StringValue { get; set; }

    public string Measurement { get; set; }
    public bool IsDouble => !double.IsNaN(DoubleValue);
    public bool IsBoolean => false;
}
