// Written for this build: the report calculator gives each entity column its values as these items,
// but no part of the first commit holds them.
using System;
using Velroren.Production.Ofm.Api;

namespace Velroren.Production.Ofm.Charts.Report.Model
{
    /// <summary>
    /// One value of an entity column at one date. X and colour-by values start as NaN (no value);
    /// an item whose value is missing too is dropped by the calculator.
    /// </summary>
    public abstract class ReportSeriesItem
    {
        public DateTime Date { get; set; }

        public Entity Entity { get; set; }

        public Entity ParentEntity { get; set; }

        public string DisplayEntityName { get; set; }

        /// <summary>The name of the entity the column takes its colour from, if coloured by category.</summary>
        public string ColorByName { get; set; }

        /// <summary>True when a number is a date (an Ofm date value).</summary>
        public bool IsDate { get; set; }

        public double XValue { get; set; } = double.NaN;

        public double ColorByValue { get; set; } = double.NaN;

        /// <summary>The type of the value: double, string or DateTime.</summary>
        public abstract Type DataType { get; }

        public abstract object ObjectValue { get; set; }
    }

    /// <summary>An item whose value is of type T; a value of another type is stored as T's default.</summary>
    public class ReportSeriesItem<T> : ReportSeriesItem
    {
        public T Value { get; set; }

        public override Type DataType => typeof(T);

        public override object ObjectValue
        {
            get { return Value; }
            set { Value = value is T typed ? typed : default(T); }
        }
    }
}
