/*
 * Defines a polygon visual made of several point lists in model coordinates, plus a style,
 * visibility, color, dash flag and an arbitrary root object, each held in its own property key.
 * New polygons receive the polygon tag, and reopening by Id throws if the tag is absent.
 */
using Velroren.Production.Common.Visualization.Primitives;
using System;
using System.Collections.Immutable;
using System.Drawing;

namespace Velroren.Production.Common.Visualization.Model
{
    public sealed class Polygon : Visual, IPolygon
    {
        private static readonly Property<bool> IsPolygonProperty = new Property<bool>(true);
        /// <summary>
        /// Each inner list is a separate sequence of points, so one polygon can hold several
        /// disconnected runs; the outer list is read and replaced as a whole through Lines.
        /// </summary>
        private static readonly Property<IImmutableList<ImmutableList<Coordinates2D<ModelCT>>>> PointsProperty = new Property<IImmutableList<ImmutableList<Coordinates2D<ModelCT>>>>();
        private static readonly Property<PolygonStyle> StyleProperty = new Property<PolygonStyle>();
        private static readonly Property<bool> IsVisibleProperty = new Property<bool>();
        private static readonly Property<Color> ColorProperty = new Property<Color>();
        private static readonly Property<bool> IsDashedProperty = new Property<bool>();
        /// <summary>
        /// Private to Polygon and typed as object, so any value the caller supplies is stored
        /// without a type check.
        /// </summary>
        private static readonly Property<object> RootProperty = new Property<object>();

        public IImmutableList<ImmutableList<Coordinates2D<ModelCT>>> Lines { get { return GetValue(PointsProperty); } set { SetValue(PointsProperty, value); } }
        public PolygonStyle Style { get { return GetValue(StyleProperty); } set { SetValue(StyleProperty, value); } }
        public bool IsVisible { get { return GetValue(IsVisibleProperty); } set { SetValue(IsVisibleProperty, value); } }
        public Color Color { get { return GetValue(ColorProperty); } set { SetValue(ColorProperty, value); } }
        public bool IsDashed { get { return GetValue(IsDashedProperty); } set { SetValue(IsDashedProperty, value); } }
        public object Root { get { return GetValue(RootProperty); } set { SetValue(RootProperty, value); } }

        public Polygon(ITransactionContext transactionContext)
            : base(transactionContext, Resolver)
        {
            // Only the tag is set; every other property keeps its key's default until it is
            // assigned.
            SetValue(IsPolygonProperty, true);
        }

        public Polygon(IVisualContext transactionContext, Id id)
            : base(transactionContext, id)
        {
            if (!GetValue(IsPolygonProperty))
                throw new InvalidOperationException(string.Format("Id \"{0}\" does not correspond to an existing polygon", id));
        }

        private static readonly IResolver Resolver = new Resolver<Polygon>(IsPolygonProperty, (x, y) => new Polygon(x, y));
    }
}
