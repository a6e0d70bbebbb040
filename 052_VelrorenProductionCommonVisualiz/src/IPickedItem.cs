/*
 * Describes one item hit by picking: its Id, port, point index and type name. The Z value can be
 * set, and MouseEventInfo sorts picks by it, highest first.
 */
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Common.Visualization.Drawing
{
    [SuppressMessage("Naming", "CA1715:Identifiers should have correct prefix", Justification = "Interface")]
    public interface IPickedItem
    {
        Id ItemId { get; }
        Port Port { get; }
        int PointIndex { get; }
        string ItemType { get; }
        double ZValue { get; set; }
    }
}
