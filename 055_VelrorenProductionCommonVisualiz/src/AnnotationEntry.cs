using System.Collections.Generic;
using System.Drawing;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    /// <summary>
    /// Because this is a mutable struct, copies taken from the list are independent, and editing a
    /// copy leaves the stored entry unchanged.
    /// </summary>
    public struct AnnotationEntry
    {
        #region SetProperties
        /// <summary>
        /// Text of annotation entry.
        /// </summary>
        public string Entry { get; set; }
        /// <summary>
        /// Rate of annotation entry. For example,
        /// If annotation is tied to node with pressure 10.0 and 
        /// annotation is tied to a rate [0-100] of say 54.4 meaning 54.4%, the annotation will be placed on that node
        /// with my to value 54.4 billboarding vertically at a level 54.4% between a low pressure and high pressure.
        /// 10 + ((pressureMax - pressureMin) * rate 54.4/100)
        /// For annotations not tied to a node, this is just the percentage of visual height the anno should be placed at.
        /// </summary>
        public double Rate { get; set; }
        /// <summary>
        /// The annotation rate bar color
        /// </summary>
        public Color BarColor { get; set; }
        #endregion
        /// <summary>
        /// Color of text.
        /// </summary>
        public Color Color { get; set; }
    }

    /// <summary>
    /// Compares entries by value, with a tolerance on Rate, so rates that differ only by rounding
    /// still count as equal.
    /// </summary>
    public sealed class AnnotationEntryComparer : IEqualityComparer<AnnotationEntry>
    {
        #region IEqualityComparer<AnnotationEntry>

        public bool Equals(AnnotationEntry x, AnnotationEntry y)
        {
            // Rate uses a tolerance of 1 because exact double comparison would treat values from
            // different arithmetic paths as different.
            return x.Entry == y.Entry && x.BarColor == y.BarColor && x.Color == y.Color &&
                   DoubleComparison.AlmostEqual(x.Rate, y.Rate, 1L);

        }

        public int GetHashCode(AnnotationEntry obj)
        {
            // This hashes the exact Rate, so two entries that Equals treats as equal by tolerance
            // can still produce different hashes.
            return new
            {
                c1Hash = obj.Entry?.GetHashCode() ?? 0,
                c2Hash = obj.Rate.GetHashCode(),
                c3Hash = obj.BarColor.GetHashCode(),
                c4Hash = obj.Color.GetHashCode()
            }.GetHashCode();
        }
        #endregion
    }
}
