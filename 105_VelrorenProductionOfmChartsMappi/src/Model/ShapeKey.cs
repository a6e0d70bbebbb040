// Written for this build: the first commit uses this key of a bounded area's shapes but no part
// holds it. Only the members that its callers use.
using System;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    /// <summary>
    /// The entity (and its category) a shape of a bounded layer is drawn around, with the colour
    /// value the shape has at each date.
    /// </summary>
    public class ShapeKey
    {
        public ShapeKey(string entityName, string categoryName)
        {
            EntityName = entityName;
            CategoryName = categoryName;
        }

        public string EntityName { get; }

        public string CategoryName { get; }

        /// <summary>The colour value now shown.</summary>
        public double ColorBy { get; set; }

        /// <summary>The colour value of each date.</summary>
        public Dictionary<DateTime, double> ColorDictionary { get; } = new Dictionary<DateTime, double>();

        /// <summary>The colour value at the date, or NaN when there is none.</summary>
        public double GetColorByValue(DateTime date)
        {
            return ColorDictionary.TryGetValue(date, out var value) ? value : double.NaN;
        }
    }
}
