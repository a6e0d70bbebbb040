/*
 * Creates pin-added events by copying a pin's label and position into a new PinAdded.
 */
using System.Collections.Immutable;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal class PinChangeFactory : IPinChangeFactory
    {
        public IPinAdded CreateAddedPin(IReadOnlyPin pin)
        {
            return new PinAdded(pin.Label, pin.Position);
        }
    }
}
