using System.Linq;
using Velroren.Production.Engineering.UI;
using Xunit;

namespace Velroren.Production.Engineering.UI.Tests
{
    public class GridNameSortingTests
    {
        [Fact]
        public void Names_sort_with_their_numbers_in_numeric_order()
        {
            var names = new[] { "Well10", "Well2", "Junction", "Well1", "FL-12a", "FL-3b" };

            var sorted = names.OrderBy(name => name, new AlphaNumericComparer()).ToArray();

            Assert.Equal(new[] { "FL-3b", "FL-12a", "Junction", "Well1", "Well2", "Well10" }, sorted);
        }

        [Fact]
        public void Missing_names_sort_first()
        {
            var names = new[] { "Well2", null, "Well10", null, "Well1" };

            var sorted = names.OrderBy(name => name, new AlphaNumericComparer()).ToArray();

            Assert.Equal(new[] { null, null, "Well1", "Well2", "Well10" }, sorted);
        }
    }
}
