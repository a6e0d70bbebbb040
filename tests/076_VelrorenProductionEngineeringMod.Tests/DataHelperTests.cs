using System;
using Xunit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Tests
{
    public class DataHelperTests
    {
        [Fact]
        public void DegreesAreConvertedToRadiansInDoublePrecision()
        {
            Assert.Equal(Math.PI, DataHelper.DegreesToRadians(180.0), 12);
        }
    }
}
