using System;
using System.Reflection;
using Moq;
using Xunit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Tests
{
    /// <summary>The result vectors that the result stores hand to the viewers.</summary>
    public class ResultVectorTests
    {
        [Fact]
        public void ABooleanVectorReportsTheLengthOfItsValues()
        {
            var impl = Mock.Of<IImplArrayDimension>(i => i.BooleanValues == new[] { true, false, true } && i.DoubleValues == null && i.StringValues == null);
            var vector = (ArrayDimension)Activator.CreateInstance(typeof(ArrayDimension), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { impl }, null);

            Assert.Equal(3, vector.Length);
        }
    }
}
