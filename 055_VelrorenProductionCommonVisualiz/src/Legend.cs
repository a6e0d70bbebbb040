/*
 * Defines a legend visual holding a value range, a title, a style, a color list and an
 * integer-keyed color map, each stored as a property value. Legends compare by value over a subset
 * of these properties rather than by reference. The creating constructor marks the object as a
 * legend, and the Id-based constructor refuses any Id without that mark.
 */
using System;
using System.Collections.Immutable;
using System.Drawing;
using System.Linq;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    public sealed class Legend : Visual, ILegend
    {
        private static readonly Property<bool> IsLegendProperty = new Property<bool>(true);
        private static readonly Property<double> MaxProperty = new Property<double>();
        private static readonly Property<double> MinProperty = new Property<double>();
        private static readonly Property<string> TitleProperty = new Property<string>();
        private static readonly Property<LegendStyle> StyleProperty = new Property<LegendStyle>();
        private static readonly Property<ImmutableArray<Color>> ColorsProperty = new Property<ImmutableArray<Color>>();
        private static readonly Property<ImmutableDictionary<int, Color>> ColorDictionaryProperty = new Property<ImmutableDictionary<int, Color>>();
        public double Max { get { return GetValue(MaxProperty); } set { SetValue(MaxProperty, value); } }
        public double Min { get { return GetValue(MinProperty); } set { SetValue(MinProperty, value); } }
        public string Title { get { return GetValue(TitleProperty); } set { SetValue(TitleProperty, value); } }
        public LegendStyle Style { get { return GetValue(StyleProperty); } set { SetValue(StyleProperty, value); } }
        public ImmutableArray<Color> Colors { get { return GetValue(ColorsProperty); } set { SetValue(ColorsProperty, value); } }
        public ImmutableDictionary<int, Color> ColorDictionary { get { return GetValue(ColorDictionaryProperty); } set { SetValue(ColorDictionaryProperty, value); } }

        /// <summary>
        /// Two legends are equal when Id, Style, Min, Max and the Colors sequence all match. Title
        /// and ColorDictionary are ignored, so two legends with the same Id, Min 0, Max 10 and the
        /// same colors but different titles compare equal. Max and Min use double.Equals, which,
        /// unlike ==, treats NaN as equal to NaN.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as Legend;
            if (other == null)
                return false;

            return (other.Id == Id && other.Style == Style
                    && (other.Max.Equals(Max))
                    && (other.Min.Equals(Min))
                    && (other.Colors.SequenceEqual(Colors)));
        }

        public Legend(ITransactionContext transactionContext)
            : base(transactionContext, Resolver)
        {
            SetValue(IsLegendProperty, true);
        }

        public Legend(IVisualContext transactionContext, Id id)
            : base(transactionContext, id)
        {
            if (!GetValue(IsLegendProperty))
                throw new InvalidOperationException(string.Format("Id \"{0}\" does not correspond to an existing legend", id));
        }

        /// <summary>
        /// Private here, unlike the internal resolvers of the other visuals, so only code inside
        /// Legend can reach it.
        /// </summary>
        private static readonly IResolver Resolver = new Resolver<Legend>(IsLegendProperty, (x, y) => new Legend(x, y));
    }
}
