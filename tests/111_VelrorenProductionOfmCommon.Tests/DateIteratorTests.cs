using System;
using Xunit;

namespace Velroren.Production.Ofm.Common.Tests
{
    /// <summary>
    /// Stepping a map or chart through its dates (the base of the play-back iterator).
    /// </summary>
    public class DateIteratorTests
    {
        private static readonly DateTime Jan = new DateTime(2020, 1, 1), Feb = new DateTime(2020, 2, 1), Mar = new DateTime(2020, 3, 1);

        [Fact]
        public void Steps_through_the_dates_in_order_and_stops_at_either_end()
        {
            var iterator = new DateIterator(new[] { Mar, Jan, Feb, Jan });

            Assert.Equal(new[] { Jan, Feb, Mar }, iterator.DateRange);
            Assert.Equal(Mar, iterator.CurrentDate);
            Assert.False(iterator.GoToNextDate());
            Assert.True(iterator.GoToPreviousDate());
            Assert.Equal(Feb, iterator.CurrentDate);
            iterator.GoToFirstDate();
            Assert.False(iterator.GoToPreviousDate());
            Assert.Equal(Jan, iterator.CurrentDate);
            Assert.Equal(Jan, iterator.MinDate);
            Assert.Equal(Mar, iterator.MaxDate);
        }

        [Fact]
        public void Starts_at_the_given_index_and_reports_each_step()
        {
            var iterator = new DateIterator(new[] { Jan, Feb, Mar }, 0);
            string changed = null;
            iterator.PropertyChanged += (s, e) => changed = e.PropertyName;

            Assert.Equal(Jan, iterator.CurrentDate);
            Assert.True(iterator.GoToNextDate());
            Assert.Equal("CurrentDate", changed);
        }

        [Fact]
        public void Play_back_commands_step_and_are_offered_only_where_a_step_can_be_made()
        {
            var iterator = new PlayBackCapableDateIterator(new[] { Jan, Feb, Mar }, 0);

            Assert.False(iterator.TimeRangePreviousCommand.CanExecute(null));
            Assert.True(iterator.TimeRangeNextCommand.CanExecute(null));
            iterator.TimeRangeLastCommand.Execute(null);

            Assert.Equal(Mar, iterator.CurrentDate);
            Assert.False(iterator.TimeRangeAnimateCommand.CanExecute(null));
            Assert.True(iterator.TimeRangeReverseAnimateCommand.CanExecute(null));
            iterator.Dispose();
        }

        [Fact]
        public void Without_dates_nothing_moves()
        {
            var iterator = new DateIterator();

            Assert.False(iterator.GoToNextDate());
            Assert.False(iterator.GoToPreviousDate());
            Assert.Equal(DateTime.MinValue, iterator.CurrentDate);
        }
    }
}
