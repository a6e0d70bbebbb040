/*
 * Read-only pin visual: a label placed at one position in model coordinates.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    public interface IReadOnlyPin : IReadOnlyVisual
    {
        #region Properties

        string Label { get; }

        Coordinates2D<ModelCT> Position { get; }
        #endregion
    }
}
