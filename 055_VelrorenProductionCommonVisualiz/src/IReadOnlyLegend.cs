/*
 * Read-only legend giving a value range, title, style and colors, both as an ordered array and
 * keyed by integer.
 */
using System.Collections.Immutable;
using System.Drawing;

namespace Velroren.Production.Common.Visualization.Model
{
    public interface IReadOnlyLegend : IReadOnlyVisual
    {
        double Min { get; }

        double Max { get; }

        string Title { get; }

        LegendStyle Style { get; }

        ImmutableArray<Color> Colors { get; }

        ImmutableDictionary<int, Color> ColorDictionary { get; }
    }
}
