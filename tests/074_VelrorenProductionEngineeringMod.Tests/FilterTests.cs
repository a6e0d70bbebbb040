using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Xunit;
using Op = Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.ObjectFilter.FilterOperator;

namespace Velroren.Production.Engineering.Model.Infrastructure.Tests
{
    public class FilterTests
    {
        private static readonly object[] Wells =
        {
            new Dictionary<string, object> { { "Name", "W1" }, { "Kind", "Oil" }, { "Depth", 50 } },
            new Dictionary<string, object> { { "Name", "W2" }, { "Kind", "Gas" }, { "Depth", 150 } },
            new Dictionary<string, object> { { "Name", "W3" }, { "Kind", "Oil" }, { "Depth", 250 } },
        };

        private static string[] Names(params object[] criteria)
        {
            return ObjectFilter.Filter((o, field) => ((IDictionary<string, object>)o)[field], Wells, criteria)
                .Select(o => (string)((IDictionary<string, object>)o)["Name"]).ToArray();
        }

        [Fact]
        public void NestedGroupIsOneConditionAmongTheOthers()
        {
            // The Or group passes every well, and the depth triad after it still applies.
            Assert.Equal(new[] { "W2", "W3" }, Names("", Op.Or, new object[] { "Kind", Op.Equal, "Oil", "Kind", Op.Equal, "Gas" },
                "Depth", Op.GreaterThan, 100));
            // A failing And alternative inside an Or leaves the later alternative to be tried.
            Assert.Equal(new[] { "W2" }, Names("", Op.Or, new object[] {
                "", Op.And, new object[] { "Kind", Op.Equal, "Oil", "Depth", Op.GreaterThan, 1000 },
                "Kind", Op.Equal, "Gas" }));
        }

        [Fact]
        public void ValueAtABoundIsBetweenAndNotNotBetween()
        {
            foreach (int depth in new[] { 50, 150 })
            {
                Assert.True(OdtDataTable.Matches(PredicateOperator.BETWEEN, depth, new[] { 50, 150 }));
                Assert.False(OdtDataTable.Matches(PredicateOperator.NOT_BETWEEN, depth, new[] { 50, 150 }));
            }
            Assert.False(OdtDataTable.Matches(PredicateOperator.BETWEEN, 151, new[] { 50, 150 }));
        }
    }
}
