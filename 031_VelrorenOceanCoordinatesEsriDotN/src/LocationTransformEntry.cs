using System;
using System.Collections.Generic;
using Velroren.Ocean.Basics;

namespace Velroren.Ocean.Coordinates.EsriDotNetEngine
{
  /// <summary>
  /// Area-based transform: each candidate entry of the compound transform is tried only on points
  /// inside that entry's area bounding box, in entry order.
  /// </summary>
  internal class LocationTransformEntry : ConcatenatedTransformEntry
  {
    protected List<Geometry.SphericalBox2> m_BBoxes;
    public LocationTransformEntry(CompoundTransformImpl compoundTransform, bool useReverse, EngineImpl engine)
      : base(compoundTransform, useReverse, false)
    {
      m_BBoxes = new List<Geometry.SphericalBox2>();
      if (compoundTransform != null)
      {
        for (int iEntry = 0; iEntry < m_Entries.Count; iEntry++)
        {
          // Entries without an area keep a null box, which marks the status invalid but still adds
          // a slot so m_BBoxes stays index-aligned with m_Entries.
          Geometry.SphericalBox2 bbox = Geometry.SphericalBox2.Null;
          if (compoundTransform.AreaOfTransform(iEntry) != null)
          {
            bbox = compoundTransform.AreaOfTransform(iEntry).BoundingBox;
            if (!Geometry.SphericalBox2.IsNull(bbox))
            {
              // The engine is only needed when some area has a non-null box, so a null engine is
              // accepted for compound transforms without areas.
              if (engine == null)
              {
                throw new ArgumentNullException("engine");
              }
              ICoordinateOperation coordinateOps = null;
              // The area box is expressed in the area's own CRS; it is moved into the compound
              // transform's From system so it can be compared with incoming points.
              engine.CreateOperation(compoundTransform.AreaOfTransform(iEntry).CoordinateReferenceSystem,
                                     compoundTransform.From, PrePostUnitConversions.None, out coordinateOps);
              // Transform first
              if (coordinateOps != null)
              {
                Geometry.Point3 bottomLeft = new Geometry.Point3(bbox.BottomLeft.X, bbox.BottomLeft.Y, 0.0);
                Geometry.Point3 topRight = new Geometry.Point3(bbox.TopRight.X, bbox.TopRight.Y, 0.0);
                // If either corner fails to convert, the box stays in the area CRS's coordinates
                // rather than being dropped.
                if (coordinateOps.Convert(ref bottomLeft).IsOk() && coordinateOps.Convert(ref topRight).IsOk())
                {
                  bbox = new Geometry.SphericalBox2(bottomLeft.X, bottomLeft.Y, topRight.X, topRight.Y);
                }
              }
            }
          }
          if (Geometry.SphericalBox2.IsNull(bbox))
          {
            m_Status = ReturnStatusCode.TransformBBoxInvalid;
          }
          m_BBoxes.Add(bbox);
        }
      }
    }

    /// <summary>
    /// Transform each point with the first entry whose bounding box contains it
    /// </summary>
    /// <param name="XY">Points to be transformed</param>
    /// <param name="Z">Points to be transformed</param>
    /// <param name="whatHappened">Message describing what actions where taken in each step</param>
    /// <returns>Number of points successfully converted</returns>
    public override int Convert(double[,] XY, double[] Z, ref string whatHappened)
    {
      // Z sets the point count; XY must have at least as many rows.
      int pointNo = Z.Length;
      int numConverted = 0;
      whatHappened = whatHappened + "LocationTransform:" + m_Entries.Count.ToString() + " candidates; ";
      double[,] aXY = new double[pointNo, 2];
      double[] aZ = new double[pointNo];
      bool[] converted = new bool[pointNo];
      bool[] affected = new bool[pointNo];
      // Point containment is tested on the original input coordinates, which never change for
      // points still unconverted, so an entry never sees another entry's output.
      Geometry.Point2[] points2d = new Geometry.Point2[pointNo];
      for (int item = 0; item < pointNo; item++)
      {
        points2d[item] = new Geometry.Point2(XY[item, 0], XY[item, 1]);
        converted[item] = false;
      }
      // look for a transform where at least one of the points is covered by the entry's bounding box
      for (int iTransform = 0; iTransform < m_Entries.Count; iTransform++)
      {
        Geometry.SphericalBox2 bbox = m_BBoxes[iTransform];
        if (bbox != null)
        {
          for (int item = 0; item < pointNo; item++)
          {
            if (!converted[item] && bbox.IsInside(points2d[item]))
            {
              // Only points inside this box and not yet converted are staged; other slots keep
              // whatever an earlier entry left there, and affected marks them to be ignored.
              aXY[item, 0] = XY[item, 0];
              aXY[item, 1] = XY[item, 1];
              aZ[item] = Z[item];
              affected[item] = true;
            }
            else
            {
              affected[item] = false;
            }
          }
          // The entry converts the whole scratch array; only affected rows are read back.
          int entryConverted = m_Entries[iTransform].Convert(aXY, aZ, ref whatHappened);
          for (int item = 0; item < pointNo; item++)
          {
            if (affected[item])
            {
              // A point counts as converted only if the entry ran and produced a valid position, so
              // an entry that fails on a point (writing NaN), or converts nothing, lets a later entry
              // try it.
              if (entryConverted > 0 && !double.IsNaN(aXY[item, 0]) && !double.IsNaN(aXY[item, 1]))
              {
                converted[item] = true;
                XY[item, 0] = aXY[item, 0];
                XY[item, 1] = aXY[item, 1];
                Z[item] = aZ[item];
                numConverted++;
              }
            }
          }
          // Stop early once every point has an entry; remaining candidates are not visited.
          if (numConverted >= pointNo)
          {
            break; // All points converted.
          }
        }
      }
      // Points no candidate converted are set to NaN, which callers count as failed points.
      for (int item = 0; item < pointNo; item++)
      {
        if (!converted[item])
        {
          XY[item, 0] = double.NaN;
          XY[item, 1] = double.NaN;
          Z[item] = double.NaN;
        }
      }
      return numConverted;
    }
  }
}
