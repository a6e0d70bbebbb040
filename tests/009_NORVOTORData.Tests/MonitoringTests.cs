using System;
using NORVOTOR.Data.Monitoring;
using Xunit;

namespace NORVOTOR.Data.Tests
{
    /// <summary>
    /// The data sets a monitoring application shows are chosen by a date range and by the state
    /// their names carry ("... In Progress by &lt;user&gt;" until approved).
    /// </summary>
    public class MonitoringTests
    {
        [Fact]
        public void TheMostRecentMonthsBeforeTheLatestDataSetAreShown()
        {
            var latest = new DateTime(2024, 7, 15);
            var range = new DateRange(DateRangeStyle.MostRecentPriorTo, 6, DateRangeUnit.Months, latest, DateTime.MinValue, DateTime.MaxValue);

            Assert.Equal(new DateTime(2024, 1, 15), range.GetEffectiveStartDate());
            Assert.Equal(latest, range.GetEffectiveEndDate());

            int changes = 0;
            range.EffectiveRangeChanged += (s, e) => changes++;
            range.IntervalUnit = DateRangeUnit.Weeks;
            range.IntervalUnit = DateRangeUnit.Weeks;
            Assert.Equal(1, changes);
            Assert.Equal(new DateTime(2024, 6, 3), range.GetEffectiveStartDate());

            // With no data set yet there is nothing to count back from.
            range.PriorTo = DateTime.MinValue;
            Assert.Equal(DateTime.MinValue, range.GetEffectiveStartDate());
        }

        [Fact]
        public void CustomAndAllAvailableRanges()
        {
            var custom = new DateRange(new DateTime(2023, 3, 1), new DateTime(2023, 4, 1));
            Assert.Equal(DateRangeStyle.Custom, custom.Style);
            Assert.Equal(new DateTime(2023, 3, 1), custom.GetEffectiveStartDate());
            custom.CustomEndDate = null;
            Assert.Equal(DateTime.MaxValue, custom.GetEffectiveEndDate());

            var all = new DateRange { Style = DateRangeStyle.AllAvailable };
            Assert.Equal(DateTime.MinValue, all.GetEffectiveStartDate());
            Assert.Equal(DateTime.MaxValue, all.GetEffectiveEndDate());
        }

        [Fact]
        public void ADataSetIsInProgressUntilItsNameIsApproved()
        {
            var inProgress = MonitoringAppInfo.GetInProgressDataSetName("Unit1 2024-01-01");

            Assert.Equal("Unit1 2024-01-01 In Progress by " + Environment.UserName, inProgress);
            Assert.True(MonitoringAppInfo.IsInProgress(inProgress));
            Assert.False(MonitoringAppInfo.IsApproved(inProgress));
            Assert.Equal(inProgress, MonitoringAppInfo.GetInProgressDataSetName(inProgress));
            Assert.Equal("Unit1 2024-01-01", MonitoringAppInfo.GetApprovedDataSetName(inProgress));
            Assert.Throws<ArgumentNullException>(() => MonitoringAppInfo.IsApproved((string)null));

            Assert.Equal("Application-Unit1", MonitoringAppInfo.AddAppNamePrefix(MonitoringAppInfo.AddAppNamePrefix("Unit1")));
            Assert.Equal("Unit1", MonitoringAppInfo.RemoveAppNamePrefix("Application-Unit1"));
            Assert.True(MonitoringAppInfo.IsBaseCase("Unit1 Calibration", "Calibration"));
            Assert.True(MonitoringAppInfo.IsBaseCase("Unit1 Basecase", ""));
        }
    }
}
