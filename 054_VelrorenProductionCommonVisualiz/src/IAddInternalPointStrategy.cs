/*
 * Declares a strategy that returns a connection's internal points within a transaction context,
 * and that finalizes them for a connection id at a point index with a finished marker. It also
 * checks whether a connection id allows finalizing.
 */
using System;
using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    public interface IAddInternalPointStrategy
    {
        IImmutableList<Coordinates2D<ModelCT>> GetPoints(ITransactionContext context, IReadOnlyConnection connection);

        void FinalizePoints(Id connectionId, IImmutableList<Coordinates2D<ModelCT>> points, int pointIndex, IDisposable finishedMarker);

        bool CanFinalizePoints(Id connectionId);
    }
}
