using System;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Xunit;

namespace Velroren.Production.Ofm.Api.PlugIn.Tests
{
    /// <summary>
    /// The result conversions and period lookups that plug-ins get their parameters through.
    /// </summary>
    public class ResultTests
    {
        private static readonly ResultsServices Services = new Workspace(1, null).ResultsServices;

        [Fact]
        public void A_result_made_without_a_variable_shows_no_units()
        {
            Assert.Equal(string.Empty, Services.CreateMonthlyResult(2020, 1, new[] { 1.0 }).DisplayUnitsWithMultiplierName);
        }

        [Fact]
        public void Monthly_values_of_one_year_give_one_yearly_value()
        {
            var monthly = Services.CreateMonthlyResult(2020, 1, Enumerable.Repeat(1.0, 12).ToList());

            Assert.Equal(new[] { 12.0 }, monthly.ConvertTimePeriodTo(ResultTimePeriodLength.Year).Values);
        }

        [Fact]
        public void A_quarter_read_after_its_first_month_sums_all_three_months()
        {
            var monthly = Services.CreateMonthlyResult(2020, 1, new[] { 1.0, 2.0, 4.0, 8.0 });

            monthly.GetValueAtTimePeriod(new ResultTimePeriod(new DateTime(2020, 1, 1), ResultTimePeriodLength.Month));

            Assert.Equal(7.0, monthly.GetValueAtTimePeriod(new ResultTimePeriod(new DateTime(2020, 1, 1), ResultTimePeriodLength.Quarter)));
        }
    }
}
