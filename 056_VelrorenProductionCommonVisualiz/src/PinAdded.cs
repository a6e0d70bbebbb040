/*
 * Read-only pin-added event holding a pin's label and its position in ModelCT coordinates, both
 * set once in the constructor.
 */
using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal class PinAdded : IPinAdded
    {
        public Coordinates2D<ModelCT> Position { get; private set; }

        public string Label { get; private set; }

        public PinAdded(string label, Coordinates2D<ModelCT> position)
        {
            Position = position;
            Label = label;
        }
    }
}
