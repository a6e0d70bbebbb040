/*
 * Turns an array of single result values into one typed vector with a name and a unit. The element
 * type is chosen once for the whole array: double wins over boolean, and boolean wins over string.
 * IsDouble and IsBoolean then report which array was filled.
 */
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.PerforationAnalysis
{
    public class ResultVector : IResultVector
    {
        public ResultVector()
        {
        }

        public ResultVector(IResultValue[] values)
        {
            // An empty array leaves every property null, so IsDouble and IsBoolean are false. A
            // null array throws from Any.
            if (values.Any())
            {
                // The name is the first non-empty name found; if every name is null or empty, it
                // stays null.
                Name = values.Select(v => v.Name).FirstOrDefault(x => !string.IsNullOrEmpty(x));
                // If even one element is double, every element's DoubleValue is read, including
                // elements that are not doubles.
                if (values.Any(x => x.IsDouble))
                {
                    DoubleValues = values.Select(x => x.DoubleValue).ToArray();
                }
                else if (values.Any(x => x.IsBoolean))
                {
                    BooleanValues = values.Select(x => x.BooleanValue).ToArray();
                }
                else
                {
                    StringValues = values.Select(x => x.StringValue).ToArray();
                }
                Measurement = values.Select(v => v.Measurement).FirstOrDefault(x => !string.IsNullOrEmpty(x));
            }

        }
        public string Name { get; set; }
        public double[] DoubleValues { get; set; }
        public string[] StringValues { get; set; }
        public bool[] BooleanValues { get; private set; }
        public string Measurement { get; set; }


        public bool IsDouble
        {
            // A null array and an empty array both count as not double.
            get { return (DoubleValues != null && DoubleValues.Any()); }
        }

        public bool IsBoolean
        {
            get { return (BooleanValues != null && BooleanValues.Any()); }
        }
    }
}
