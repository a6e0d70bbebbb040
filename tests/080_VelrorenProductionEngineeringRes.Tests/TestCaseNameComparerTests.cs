using Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration;
using Xunit;

namespace Velroren.Production.Engineering.Results.Tests
{
    public class TestCaseNameComparerTests
    {
        private sealed class Case : IWellCalibrationTestName
        {
            public Case(string name)
            {
                TestName = name;
                ResultTestName = name;
            }

            public string TestName { get; }
            public string ResultTestName { get; }
            public bool IsNormalized => false;
            public bool HasNormalizedResultError => false;
            public string NormalizedErrorMessage => null;
        }

        /// <summary>
        /// The case list sorts its test cases by name, with a ddMMMyy token read as a date. A name
        /// whose token has that shape but is no real date (31 June) is compared as it stands.
        /// </summary>
        [Fact]
        public void Sorts_dated_names_by_date_and_keeps_a_token_that_is_no_date()
        {
            var comparer = new TestCaseNameComparer();

            Assert.True(comparer.Compare(new Case("Test 05Mar21"), new Case("Test 01Feb22")) < 0);
            Assert.True(comparer.Compare(new Case("Test 31Jun21"), new Case("Test 01Feb22")) > 0);
        }
    }
}
