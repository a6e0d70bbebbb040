/*
 * Defines a pin: a labeled point in model coordinates. Its label and position can be set only when
 * it is created, because both setters are private.
 */
using System;
using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    public sealed class Pin : Visual, IReadOnlyPin
    {
        public string Label { get { return GetValue(Properties.Label); } private set { SetValue(Properties.Label, value); } }

        public Coordinates2D<ModelCT> Position { get { return GetValue(Properties.PointPosition); } private set { SetValue(Properties.PointPosition, value); } }

        /// <summary>
        /// Tagged through the shared IsPin property.
        /// </summary>
        public Pin(ITransactionContext ctxt, string label, Coordinates2D<ModelCT> pos)
            : base(ctxt, Resolver)
        {
            SetValue(Properties.IsPin, true);
            Position = pos;
            Label = label;
        }

        public Pin(IVisualContext ctxt, Id id)
            : base(ctxt, id)
        {
            // Checks the shared IsPin key that the creating constructor set; any Id without it
            // raises InvalidOperationException.
            if (!GetValue(Properties.IsPin))
                throw new InvalidOperationException(string.Format("Id \"{0}\" does not correspond to an existing pin", id));
        }

        /// <summary>
        /// Also uses the shared IsPin key, so the resolver and both constructors agree on the same
        /// tag.
        /// </summary>
        internal static readonly IResolver Resolver = new Resolver<Pin>(Properties.IsPin, (x, id) => new Pin(x, id));
    }
}
