/*
 * Registry of every category chart type, each held once as a public static field. GetAll and
 * GetAllNames read those fields by reflection, and GetChartType turns a stored name back into the
 * instance by comparing ToString values. Instance wraps a lazily created object of this class.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
    using System;

    public class OfmCategoryChartTypeEnum
    {
        /// <summary>
        /// Being private, this field is outside GetAll's public-only reflection, and Instance is a
        /// property, so neither is listed as a chart type.
        /// </summary>
        static readonly Lazy<OfmCategoryChartTypeEnum> Lazy = new Lazy<OfmCategoryChartTypeEnum>(()=>new OfmCategoryChartTypeEnum());
        public static OfmCategoryChartTypeEnum Instance => Lazy.Value;

        public static readonly OfmCategoryChartType Bar = new Bar();
        public static readonly OfmCategoryChartType Line = new Line();
        public static readonly OfmCategoryChartType LineFill = new LineFill();
        public static readonly OfmCategoryChartType LineStacked = new LineStacked();
        public static readonly OfmCategoryChartType LineFillStacked = new LineFillStacked();
        /// <summary>
        /// The field is named LinePercent, but its instance reports "LineFillPercent", which is the
        /// string GetChartType matches.
        /// </summary>
        public static readonly OfmCategoryChartType LinePercent = new LineFillPercent();
        public static readonly OfmCategoryChartType StepLine = new StepLine();
        public static readonly OfmCategoryChartType StepLineFill = new StepLineFill();
        public static readonly OfmCategoryChartType Spline = new Spline();
        public static readonly OfmCategoryChartType SplineFill = new SplineFill();
        public static readonly OfmCategoryChartType SplineStacked = new SplineStacked();
        public static readonly OfmCategoryChartType SplineFillStacked = new SplineFillStacked();
        public static readonly OfmCategoryChartType SplinePercent = new SplinePercent();

        public static readonly OfmCategoryChartType Waterfall = new Waterfall();
        public static readonly OfmCategoryChartType Points = new Points();
        
        /// <summary>
        /// Yields the values of the 15 public static fields. The iterator is lazy, so reflection
        /// runs again on every enumeration.
        /// </summary>
        public static IEnumerable<OfmCategoryChartType> GetAll()
        {
            var fields = typeof(OfmCategoryChartTypeEnum).GetFields(
                BindingFlags.Static |
                BindingFlags.Public | BindingFlags.DeclaredOnly);

            foreach (var fieldInfo in fields)
            {
                yield return fieldInfo.GetValue(null) as OfmCategoryChartType;
            }
        }

        public static OfmCategoryChartType GetChartType(string name)
        {
            // Matching uses ToString, not field names: "LineFillPercent" returns the LinePercent
            // instance, while an unmatched or null name returns Bar.
            return GetAll().FirstOrDefault(c => c.ToString() == name) ?? Bar;
        }

        public static IEnumerable<string> GetAllNames()
        {
            var fields = typeof(OfmCategoryChartTypeEnum).GetFields(
                BindingFlags.Static |
                BindingFlags.Public | BindingFlags.DeclaredOnly);

            foreach (var fieldInfo in fields)
            {
                var chartType = fieldInfo.GetValue(null) as OfmCategoryChartType;
                // A null entry is yielded for any field whose value is not an
                // OfmCategoryChartType, so callers may see nulls.
                yield return chartType != null ? chartType.ToString() : null;
            }
        }
    }
}
