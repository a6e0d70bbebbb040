/*
 * Declares a builder that lays out a connection step by step. It is started, takes points while
 * the next point is updated with a position and picked items, is then completed, and Mode reports
 * its state.
 */
using System.Collections.Generic;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    public interface IConnectionBuilder
    {
        BuilderMode Mode { get; }

        void Start();

        void AddPoint();

        void UpdateNextPoint(Coordinates2D<ModelCT> pos, IEnumerable<IPickedItem> items);

        void Complete();
    }
}
