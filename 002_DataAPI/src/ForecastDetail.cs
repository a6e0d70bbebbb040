/*
 * Holds one forecast sample: a time and its value, both fixed at construction.
 */
using System;

namespace DataAPI
{
    class ForecastDetail
    {
        public DateTime Date { get; private set; }
        public double Value { get; private set; }

        public ForecastDetail(DateTime dt, double value)
        { 
            Date = dt;
            Value = value;
        }
    }
}
