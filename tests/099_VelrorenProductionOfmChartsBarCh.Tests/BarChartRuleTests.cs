using Velroren.Production.Ofm.Charts.BarChart.Utilities;
using Xunit;

namespace Velroren.Production.Ofm.Charts.BarChart.Tests
{
    /// <summary>
    /// The bar chart's rule that runs without WPF (Mono has no PresentationCore): which styles a
    /// container's curves may be stacked in. (Its chart types and curves take WPF types.)
    /// </summary>
    public class BarChartRuleTests
    {
        [Fact]
        public void Step_waterfall_and_point_styles_cannot_be_stacked()
        {
            Assert.True("LineFill".CanBeStacked());
            Assert.True(((string)null).CanBeStacked());
            Assert.False("StepLine".CanBeStacked());
            Assert.False("StepLineFill".CanBeStacked());
            Assert.False("Waterfall".CanBeStacked());
            Assert.False("Points".CanBeStacked());
        }
    }
}
