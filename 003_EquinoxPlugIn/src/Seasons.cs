/*
 * Classifies a date against a fixed in-memory table and returns the result as the name of a
 * DayType member. The table holds four entries per year from 1980 through 2026: the vernal
 * equinox, summer solstice, autumn equinox and winter solstice. DayTypeName is the public entry
 * point. It calls TypeFromDate, which runs Initialize to build the shared static list on first
 * use, then checks the date against the table's span, drops the time of day and looks for an exact
 * date match. Dates outside the span give OutOfRange, and dates inside it that match no entry give
 * OrdinaryDay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static System.Enum;

namespace EquinoxPlugIn
{
    internal static class Seasons
    {
        /// <summary>
        /// Stays null until Initialize runs, and Initialize treats null as "not yet built". The
        /// first lookup fills the list, and every later lookup in the process reuses that same
        /// list.
        /// </summary>
        static List<SpecialDay> _specialDays = null;

        /// <summary>
        /// Works in three steps: a range check against the earliest and latest table dates,
        /// truncation of the input to midnight, then a linear search for an entry with that date.
        /// For example, 2020-06-20 14:30 truncates to 2020-06-20 00:00, which matches the 2020
        /// SummerSolstice entry.
        /// </summary>
        private static DayType TypeFromDate(DateTime dateTime)
        {
            // Must come before the Min/Max queries, because the field is null until Initialize
            // assigns it, and LINQ's Select throws ArgumentNullException on a null source.
            Initialize();

            // If date range is outside the dates I have... return OutOfRange.
            var minDate = _specialDays.Select(x => x.DateTime).Min();
            // Min and max are found by scanning the whole list on every call. With the table as
            // written, they are 1980-03-20 (the first vernal equinox) and 2026-12-21 (the last
            // winter solstice).
            var maxDate = _specialDays.Select(x => x.DateTime).Max();
            // A date before the first entry, such as 1979-12-31, returns OutOfRange here without
            // searching the table.
            if (dateTime < minDate) return DayType.OutOfRange;
            // Dates past the last entry also get OutOfRange rather than OrdinaryDay. That lets
            // callers tell "no special day" apart from "not covered by the table".
            if (dateTime > maxDate) return DayType.OutOfRange;

            // Find the SpecialDay where the years, months, and days match the supplied value.
            DateTime dateWithoutHoursMinutesOrSeconds = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day);

            // DateTime equality compares ticks, so the match only works because the input was
            // truncated and every table entry was built at midnight. All dates in the table are
            // distinct, so at most one entry can match, and FirstOrDefault returns null when none
            // does.
            var specialDay = _specialDays.FirstOrDefault(x => x.DateTime == dateWithoutHoursMinutesOrSeconds);

            // A null result means the date is inside the covered span but is not a listed day. For
            // example, 2020-07-04 returns OrdinaryDay.
            return specialDay != null ? specialDay.DayType : DayType.OrdinaryDay;
        }

        /// <summary>
        /// EquinoxFunction calls this once for each sample time. It returns a member name such as
        /// "VernalEquinox", "OrdinaryDay" or "OutOfRange", which becomes the string result value
        /// for that period.
        /// </summary>
        public static string DayTypeName(DateTime dateTime)
        {
            DayType type = TypeFromDate(dateTime);
            // GetName comes from the static import of System.Enum and returns the declared member
            // name for the value. Renaming a DayType member therefore changes the strings that
            // callers receive.
            return GetName(typeof(DayType), type);
        }

        /// <summary>
        /// Builds the table once. Entries are grouped by season, and each group runs year by year
        /// from 1980 to 2026. The order of the list does not affect results, because the min, max
        /// and match queries all scan every entry.
        /// </summary>
        private static void Initialize()
        {
            // Returning early once the list exists keeps each later lookup from rebuilding the
            // whole table.
            if (_specialDays != null) return;
            // A collection initializer assigns the field only after every Add has run. If a
            // SpecialDay constructor threw on a bad date, the field would stay null and the next
            // call would try again.
            _specialDays = new List<SpecialDay>
            {
                // 3/20/1980
                new SpecialDay(1980, 3, 20, DayType.VernalEquinox),
                new SpecialDay(1981, 3, 20, DayType.VernalEquinox),
                new SpecialDay(1982, 3, 20, DayType.VernalEquinox),
                new SpecialDay(1983, 3, 21, DayType.VernalEquinox),
                new SpecialDay(1984, 3, 20, DayType.VernalEquinox),
                new SpecialDay(1985, 3, 20, DayType.VernalEquinox),
                new SpecialDay(1986, 3, 20, DayType.VernalEquinox),
                new SpecialDay(1987, 3, 21, DayType.VernalEquinox),
                new SpecialDay(1988, 3, 20, DayType.VernalEquinox),
                new SpecialDay(1989, 3, 20, DayType.VernalEquinox),
                new SpecialDay(1990, 3, 20, DayType.VernalEquinox),
                new SpecialDay(1991, 3, 21, DayType.VernalEquinox),
                new SpecialDay(1992, 3, 20, DayType.VernalEquinox),
                new SpecialDay(1993, 3, 20, DayType.VernalEquinox),
                new SpecialDay(1994, 3, 20, DayType.VernalEquinox),
                new SpecialDay(1995, 3, 21, DayType.VernalEquinox),
                new SpecialDay(1996, 3, 20, DayType.VernalEquinox),
                new SpecialDay(1997, 3, 20, DayType.VernalEquinox),
                new SpecialDay(1998, 3, 20, DayType.VernalEquinox),
                new SpecialDay(1999, 3, 21, DayType.VernalEquinox),
                new SpecialDay(2000, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2001, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2002, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2003, 3, 21, DayType.VernalEquinox),
                new SpecialDay(2004, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2005, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2006, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2007, 3, 21, DayType.VernalEquinox),
                new SpecialDay(2008, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2009, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2010, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2011, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2012, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2013, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2014, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2015, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2016, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2017, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2018, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2019, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2020, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2021, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2022, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2023, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2024, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2025, 3, 20, DayType.VernalEquinox),
                new SpecialDay(2026, 3, 20, DayType.VernalEquinox),

                // 6/21/1980
                new SpecialDay(1980, 6, 21, DayType.SummerSolstice),
                new SpecialDay(1981, 6, 21, DayType.SummerSolstice),
                new SpecialDay(1982, 6, 21, DayType.SummerSolstice),
                new SpecialDay(1983, 6, 21, DayType.SummerSolstice),
                new SpecialDay(1984, 6, 21, DayType.SummerSolstice),
                new SpecialDay(1985, 6, 21, DayType.SummerSolstice),
                new SpecialDay(1986, 6, 21, DayType.SummerSolstice),
                new SpecialDay(1987, 6, 21, DayType.SummerSolstice),
                new SpecialDay(1988, 6, 21, DayType.SummerSolstice),
                new SpecialDay(1989, 6, 21, DayType.SummerSolstice),
                new SpecialDay(1990, 6, 21, DayType.SummerSolstice),
                new SpecialDay(1991, 6, 21, DayType.SummerSolstice),
                new SpecialDay(1992, 6, 21, DayType.SummerSolstice),
                new SpecialDay(1993, 6, 21, DayType.SummerSolstice),
                new SpecialDay(1994, 6, 21, DayType.SummerSolstice),
                new SpecialDay(1995, 6, 21, DayType.SummerSolstice),
                new SpecialDay(1996, 6, 21, DayType.SummerSolstice),
                new SpecialDay(1997, 6, 21, DayType.SummerSolstice),
                new SpecialDay(1998, 6, 21, DayType.SummerSolstice),
                new SpecialDay(1999, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2000, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2001, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2002, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2003, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2004, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2005, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2006, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2007, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2008, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2009, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2010, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2011, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2012, 6, 20, DayType.SummerSolstice),
                new SpecialDay(2013, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2014, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2015, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2016, 6, 20, DayType.SummerSolstice),
                new SpecialDay(2017, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2018, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2019, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2020, 6, 20, DayType.SummerSolstice),
                new SpecialDay(2021, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2022, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2023, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2024, 6, 20, DayType.SummerSolstice),
                new SpecialDay(2025, 6, 21, DayType.SummerSolstice),
                new SpecialDay(2026, 6, 21, DayType.SummerSolstice),

                // 9/22/1980
                new SpecialDay(1980, 9, 22, DayType.AutumnEquinox),
                new SpecialDay(1981, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(1982, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(1983, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(1984, 9, 22, DayType.AutumnEquinox),
                new SpecialDay(1985, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(1986, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(1987, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(1988, 9, 22, DayType.AutumnEquinox),
                new SpecialDay(1989, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(1990, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(1991, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(1992, 9, 22, DayType.AutumnEquinox),
                new SpecialDay(1993, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(1994, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(1995, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(1996, 9, 22, DayType.AutumnEquinox),
                new SpecialDay(1997, 9, 22, DayType.AutumnEquinox),
                new SpecialDay(1998, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(1999, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(2000, 9, 22, DayType.AutumnEquinox),
                new SpecialDay(2001, 9, 22, DayType.AutumnEquinox),
                new SpecialDay(2002, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(2003, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(2004, 9, 22, DayType.AutumnEquinox),
                new SpecialDay(2005, 9, 22, DayType.AutumnEquinox),
                new SpecialDay(2006, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(2007, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(2008, 9, 22, DayType.AutumnEquinox),
                new SpecialDay(2009, 9, 22, DayType.AutumnEquinox),
                new SpecialDay(2010, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(2011, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(2012, 9, 22, DayType.AutumnEquinox),
                new SpecialDay(2013, 9, 22, DayType.AutumnEquinox),
                new SpecialDay(2014, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(2015, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(2016, 9, 22, DayType.AutumnEquinox),
                new SpecialDay(2017, 9, 22, DayType.AutumnEquinox),
                new SpecialDay(2018, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(2019, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(2020, 9, 22, DayType.AutumnEquinox),
                new SpecialDay(2021, 9, 22, DayType.AutumnEquinox),
                new SpecialDay(2022, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(2023, 9, 23, DayType.AutumnEquinox),
                new SpecialDay(2024, 9, 22, DayType.AutumnEquinox),
                new SpecialDay(2025, 9, 22, DayType.AutumnEquinox),
                new SpecialDay(2026, 9, 23, DayType.AutumnEquinox),

                // 12/21/1980
                new SpecialDay(1980, 12, 21, DayType.WinterSolstice),
                new SpecialDay(1981, 12, 21, DayType.WinterSolstice),
                new SpecialDay(1982, 12, 22, DayType.WinterSolstice),
                new SpecialDay(1983, 12, 22, DayType.WinterSolstice),
                new SpecialDay(1984, 12, 21, DayType.WinterSolstice),
                new SpecialDay(1985, 12, 21, DayType.WinterSolstice),
                new SpecialDay(1986, 12, 22, DayType.WinterSolstice),
                new SpecialDay(1987, 12, 22, DayType.WinterSolstice),
                new SpecialDay(1988, 12, 21, DayType.WinterSolstice),
                new SpecialDay(1989, 12, 21, DayType.WinterSolstice),
                new SpecialDay(1990, 12, 22, DayType.WinterSolstice),
                new SpecialDay(1991, 12, 22, DayType.WinterSolstice),
                new SpecialDay(1992, 12, 21, DayType.WinterSolstice),
                new SpecialDay(1993, 12, 21, DayType.WinterSolstice),
                new SpecialDay(1994, 12, 22, DayType.WinterSolstice),
                new SpecialDay(1995, 12, 22, DayType.WinterSolstice),
                new SpecialDay(1996, 12, 21, DayType.WinterSolstice),
                new SpecialDay(1997, 12, 21, DayType.WinterSolstice),
                new SpecialDay(1998, 12, 22, DayType.WinterSolstice),
                new SpecialDay(1999, 12, 22, DayType.WinterSolstice),
                new SpecialDay(2000, 12, 21, DayType.WinterSolstice),
                new SpecialDay(2001, 12, 21, DayType.WinterSolstice),
                new SpecialDay(2002, 12, 22, DayType.WinterSolstice),
                new SpecialDay(2003, 12, 22, DayType.WinterSolstice),
                new SpecialDay(2004, 12, 21, DayType.WinterSolstice),
                new SpecialDay(2005, 12, 21, DayType.WinterSolstice),
                new SpecialDay(2006, 12, 22, DayType.WinterSolstice),
                new SpecialDay(2007, 12, 22, DayType.WinterSolstice),
                new SpecialDay(2008, 12, 21, DayType.WinterSolstice),
                new SpecialDay(2009, 12, 21, DayType.WinterSolstice),
                new SpecialDay(2010, 12, 21, DayType.WinterSolstice),
                new SpecialDay(2011, 12, 22, DayType.WinterSolstice),
                new SpecialDay(2012, 12, 21, DayType.WinterSolstice),
                new SpecialDay(2013, 12, 21, DayType.WinterSolstice),
                new SpecialDay(2014, 12, 21, DayType.WinterSolstice),
                new SpecialDay(2015, 12, 22, DayType.WinterSolstice),
                new SpecialDay(2016, 12, 21, DayType.WinterSolstice),
                new SpecialDay(2017, 12, 21, DayType.WinterSolstice),
                new SpecialDay(2018, 12, 21, DayType.WinterSolstice),
                new SpecialDay(2019, 12, 22, DayType.WinterSolstice),
                new SpecialDay(2020, 12, 21, DayType.WinterSolstice),
                new SpecialDay(2021, 12, 21, DayType.WinterSolstice),
                new SpecialDay(2022, 12, 21, DayType.WinterSolstice),
                new SpecialDay(2023, 12, 22, DayType.WinterSolstice),
                new SpecialDay(2024, 12, 21, DayType.WinterSolstice),
                new SpecialDay(2025, 12, 21, DayType.WinterSolstice),
                new SpecialDay(2026, 12, 21, DayType.WinterSolstice),
            };
        }

        /// <summary>
        /// Pairs one calendar date, held at midnight, with its category. Both values are set only
        /// by the constructor because the setters are private, so an entry cannot change after the
        /// table is built.
        /// </summary>
        internal class SpecialDay
        {
            /// <summary>
            /// TypeFromDate compares this value directly against the truncated input date, and uses
            /// it for the table's min and max.
            /// </summary>
            public DateTime DateTime { get; private set; }
            /// <summary>
            /// Year, Month and Day are computed from the stored DateTime rather than kept
            /// separately, so they can never disagree with it.
            /// </summary>
            public int Year { get { return this.DateTime.Year; } }
            public int Month { get { return this.DateTime.Month; } }
            public int Day { get { return this.DateTime.Day; } }
            /// <summary>
            /// Holds one of the four season categories for every entry that Initialize creates.
            /// </summary>
            public DayType DayType { get; private set; }

            /// <summary>
            /// The year, month and day are taken exactly as given. The table, not this constructor,
            /// decides which date stands for each season in each year.
            /// </summary>
            public SpecialDay(int year, int month, int day, DayType dayType)
            {
                // The three-argument DateTime constructor sets the time to midnight, which the
                // exact-match lookup depends on. An impossible date, such as 1980-02-30, throws
                // ArgumentOutOfRangeException here.
                this.DateTime = new DateTime(year, month, day);
                // The category is stored unchanged and returned when this entry's date is the one
                // matched.
                this.DayType = dayType;
            }
        }

        /// <summary>
        /// Member names double as the output strings, through Enum.GetName in DayTypeName. The
        /// first four members label table entries, and the last two are produced only by
        /// TypeFromDate's fallbacks.
        /// </summary>
        internal enum DayType
        {
            /// <summary>
            /// Used for the March entries in the table.
            /// </summary>
            VernalEquinox,
            /// <summary>
            /// Used for the June entries in the table.
            /// </summary>
            SummerSolstice,
            /// <summary>
            /// Used for the September entries in the table.
            /// </summary>
            AutumnEquinox,
            /// <summary>
            /// Used for the December entries in the table.
            /// </summary>
            WinterSolstice,
            /// <summary>
            /// Returned when the date is within 1980-03-20 to 2026-12-21 but matches no table
            /// entry.
            /// </summary>
            OrdinaryDay,
            /// <summary>
            /// Returned when the full input value lies before the earliest or after the latest
            /// table date, so the table is not searched.
            /// </summary>
            OutOfRange,
        }
    }
}
