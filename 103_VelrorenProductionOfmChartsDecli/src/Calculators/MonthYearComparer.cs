/*
 * Orders dates by year, then by month, ignoring the day and the time of day.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Calculators
{
    public class MonthYearComparer : IComparer<DateTime>
    {
        public int Compare(DateTime x, DateTime y)
        {
            if (x.Year < y.Year)
                return -1;
            if (x.Year > y.Year)
                return 1;
            if (x.Month < y.Month)
                return -1;
            if (x.Month > y.Month)
                return 1;
            
            // Example: March 1 and March 31 of the same year return 0 here.
            return 0;
        }
    }
}
