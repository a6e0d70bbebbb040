using System.Collections.Generic;
using Velroren.Production.Engineering.UI.Chart;
using Xunit;

namespace Velroren.Production.Engineering.UI.Tests
{
    public class ChartDataTests
    {
        [Fact]
        public void Minimum_skips_missing_values()
        {
            var data = new NumericParameterData("Pressure", string.Empty) { 5.0, double.NaN, 2.0 };

            Assert.Equal(2.0, data.Min);
            Assert.Equal(5.0, data.Max);
        }

        [Fact]
        public void Unspecified_parameter_sorts_after_the_others()
        {
            var parameters = new List<Parameter> { Parameter.NONE, new Parameter("Water cut", "Fraction"), new Parameter("Velocity", "Velocity") };

            parameters.Sort();

            Assert.Equal(new[] { "Velocity", "Water cut", Parameter.NONE.Name }, parameters.ConvertAll(p => p.Name));
        }
    }
}
