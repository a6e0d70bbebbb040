using System;
using Xunit;

namespace Velroren.Ocean.UI.WellboreSchematic.Tests
{
    public class SurveyComputationTests
    {
        /// <summary>
        /// Dogleg severity is the dogleg angle per unit of measured depth: a build of 0.1 radian
        /// over 100 depth units is 0.001 per unit.
        /// </summary>
        [Fact]
        public void WilsonDoglegSeverityIsTheAnglePerUnitDepth()
        {
            Assert.Equal(0.001, SurveyCompLib.Sbl_DLS_Wilson(1000, 1100, 0, 0.5, 0.1, 0.5), 9);
        }

        /// <summary>
        /// A horizontal hole gains no vertical depth, so no measured depth can be found for a
        /// deeper vertical depth, and the absent value (-999.25) is returned.
        /// </summary>
        [Fact]
        public void TangentialDepthBelowAHorizontalStationIsAbsent()
        {
            Assert.Equal(-999.25, SurveyCompLib.Sbl_MD_tang(2000, 1000, 1010, Math.PI / 2));
        }
    }
}
