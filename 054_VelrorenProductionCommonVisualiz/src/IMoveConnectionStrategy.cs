/*
 * Moves parts of an existing connection: its start, its end, or its internal points. The start and
 * the end each have a check that takes a candidate endpoint and two update forms, one taking an
 * endpoint and one taking a list of model-space points. Every update also receives an IDisposable
 * marker.
 */
using System.Collections.Immutable;
using System;

using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Model.Impl;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
   public interface IMoveConnectionStrategy
   {
      bool CanUpdateStart(Id connectionId, IConnectionEndpoint endpoint);

      void UpdateStart(Id connectionId, IConnectionEndpoint endpoint, IDisposable finishedMarker);

      void UpdateStart(Id connectionId, IImmutableList<Coordinates2D<ModelCT>> points, IDisposable finishedMarker);

      bool CanUpdateEnd(Id connectionId, IConnectionEndpoint newEnd);

      void UpdateEnd(Id connectionId, IConnectionEndpoint newEnd, IDisposable finishedMarker);

      void UpdateEnd(Id connectionId, IImmutableList<Coordinates2D<ModelCT>> points, IDisposable finishedMarker);

      /// <summary>
      /// pointIndex identifies a position within points, and the whole point list is passed rather
      /// than a single point.
      /// </summary>
      void UpdateInternalPoints(Id connectionId, IImmutableList<Coordinates2D<ModelCT>> points, int pointIndex, IDisposable finishedMarker);

      /// <summary>
      /// Unlike the start and end checks, this check takes only the connection Id and no candidate
      /// position.
      /// </summary>
      bool CanUpdateInternalPoints(Id connectionId);
   }
}
