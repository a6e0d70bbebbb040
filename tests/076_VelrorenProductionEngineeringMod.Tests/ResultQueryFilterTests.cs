using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Xunit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Tests
{
    /// <summary>The filter that Result and the result stores use to pick scalars while reading results.</summary>
    public class ResultQueryFilterTests
    {
        [Fact]
        public void AScalarWithoutADictionaryKeyDoesNotMatchAPrefixAndTheQueryGoesOn()
        {
            var scalars = new UnstructureDataItemAccessor.QueryCriteria { DictionaryKey = new QueryConstraint<string>("Pressure") { Operator = PredicateOperator.STARTS_WITH } };
            var filter = new ResultQueryFilter(null, scalars, null, null);

            Assert.False(filter.MatchScalar("Outlet", "Scalar", null, null, out _));
            Assert.True(filter.MatchScalar("Outlet", "Scalar", "PressureOutlet", null, out _));
        }
    }
}
