/*
 * Pairs a sample time with a period length and derives the calendar-aligned period that contains
 * it. Begin snaps the sample time to the period start, End adds one period to Begin and steps back
 * one tick, and Length is their difference. Next shifts the sample time itself by one period. Both
 * static helpers switch over the same period lengths and throw ArgumentOutOfRangeException for an
 * unlisted value.
 */
namespace Velroren.Production.Ofm.Api
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// A hashable structure that holds query time period components (sample time, duration).
    /// </summary>
    [DataContract]
    public struct ResultTimePeriod : ITimePeriod
    {
        [DataMember(Order = 0)]
        private DateTime _sampleTime;

        [DataMember(Order = 1)]
        private ResultTimePeriodLength _resultTimePeriodLength;

        /// <summary>
        /// Initializes a new instance of the ResultTimePeriod structure.
        /// </summary>
        public ResultTimePeriod(DateTime sampleTime, ResultTimePeriodLength timePeriod)
        {
            _sampleTime = sampleTime;
            _resultTimePeriodLength = timePeriod;
        }

        /// <summary>
        /// Gets the query time. 
        /// This is the actual time value of the instant or start time of the period.
        /// </summary>
        public DateTime SampleTime
        {
            get => _sampleTime;
        }

        /// <summary>
        /// Gets the query period length.
        /// </summary>
        public ResultTimePeriodLength ResultTimePeriodLength
        {
            get => _resultTimePeriodLength;
        }

        public DateTime Begin
        {
            get => NormalizeToPeriodBegin(_sampleTime, _resultTimePeriodLength);		// Inclusive
        }

        public DateTime End
        {
            // Quarter example: a sample time on the 15th of month 8 begins on the first of month
            // 7, and adding three months gives the first of month 10. One tick less makes End
            // 23:59:59.9999999 on the last day of month 9. For Instant, End equals Begin.
            get => AddPeriod(Begin, _resultTimePeriodLength).AddTicks(-1);
        }

        public ResultTimePeriod Next
        {
            // Advances the raw sample time, not Begin, so a day 31 is clamped by AddMonths in a
            // shorter month, yet Begin still normalizes to the following period's start.
            get => new ResultTimePeriod(AddPeriod(_sampleTime, _resultTimePeriodLength), _resultTimePeriodLength);
        }

        public TimeSpan Length
        {
            // One tick short of the full period, for example 23:59:59.9999999 for Day and zero for
            // Instant.
            get => End - Begin;
        }

        /// <summary>
        /// Non-Instant cases rebuild a DateTime from calendar fields, dropping smaller parts and
        /// yielding DateTimeKind.Unspecified; Instant returns the input with its Kind.
        /// </summary>
        public static DateTime NormalizeToPeriodBegin(DateTime time, ResultTimePeriodLength periodLength)
        {
            switch (periodLength)
            {
                case ResultTimePeriodLength.Instant:
                    {
                        return time;
                    }

                case ResultTimePeriodLength.Year:
                    {
                        return new DateTime(time.Year, 1, 1);
                    }

                case ResultTimePeriodLength.HalfYear:
                    {
                        var halfStartMonth = (time.Month <= 6) ? 1 : 7;
                        return new DateTime(time.Year, halfStartMonth, 1);
                    }

                case ResultTimePeriodLength.Quarter:
                    {
                        // Months 1-3, 4-6, 7-9 and 10-12 map to start months 1, 4, 7 and 10; month
                        // 8 gives 7.
                        var quarterStartMonth = (time.Month <= 3) ? 1 : ((time.Month <= 6) ? 4 : ((time.Month <= 9) ? 7 : 10));
                        return new DateTime(time.Year, quarterStartMonth, 1);
                    }

                case ResultTimePeriodLength.Month:
                    {
                        return new DateTime(time.Year, time.Month, 1);
                    }

                case ResultTimePeriodLength.Day:
                    {
                        return new DateTime(time.Year, time.Month, time.Day);
                    }

                case ResultTimePeriodLength.Hour:
                    {
                        return new DateTime(time.Year, time.Month, time.Day, time.Hour, 0, 0);
                    }

                case ResultTimePeriodLength.Minute:
                    {
                        return new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0);
                    }

                case ResultTimePeriodLength.Second:
                    {
                        return new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second);
                    }

                case ResultTimePeriodLength.Infinity:
                    {
                        return DateTime.MinValue;
                    }
            }
            throw new ArgumentOutOfRangeException("periodLength");
        }

        public static DateTime AddPeriod(DateTime time, ResultTimePeriodLength periodLength)
        {
            return AddPeriods(time, periodLength, 1);
        }

        public static DateTime AddPeriods(DateTime time, ResultTimePeriodLength periodLength, int count)
        {
            // A zero count returns before the switch, so it never throws, even for an unlisted
            // period length.
            if (count == 0)
            {
                return time;
            }
            switch (periodLength)
            {
                // Year, HalfYear and Quarter step by 12, 6 and 3 months, so 2 quarters add 6
                // months; negative counts go backwards, and out-of-range results throw from the
                // DateTime method.
                case ResultTimePeriodLength.Year:
                    {
                        return time.AddMonths(count * 12);
                    }

                case ResultTimePeriodLength.HalfYear:
                    {
                        return time.AddMonths(count * 6);
                    }

                case ResultTimePeriodLength.Quarter:
                    {
                        return time.AddMonths(count * 3);
                    }

                case ResultTimePeriodLength.Month:
                    {
                        return time.AddMonths(count);
                    }

                case ResultTimePeriodLength.Day:
                    {
                        return time.AddDays(count);
                    }

                case ResultTimePeriodLength.Hour:
                    {
                        return time.AddHours(count);
                    }

                case ResultTimePeriodLength.Minute:
                    {
                        return time.AddMinutes(count);
                    }

                case ResultTimePeriodLength.Second:
                    {
                        return time.AddSeconds(count);
                    }

                case ResultTimePeriodLength.Instant:
                    {
                        return time.AddTicks(count);
                    }

                case ResultTimePeriodLength.Infinity:
                    {
                        // Any positive count jumps to MaxValue and any negative one to MinValue.
                        return (count > 0) ? DateTime.MaxValue : DateTime.MinValue;
                    }
            }
            throw new ArgumentOutOfRangeException("periodLength");
        }
    }
}
