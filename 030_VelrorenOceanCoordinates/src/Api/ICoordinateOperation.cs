using System.Collections.Generic;
using Velroren.Ocean.Geometry;

namespace Velroren.Ocean.Coordinates
{
    /// <summary>Converts points, in place, from one coordinate reference system to another.</summary>
    public interface ICoordinateOperation
    {
        PrePostUnitConversions UnitConversion { get; }
        ReturnStatus Convert(ref Point3 point);
        ReturnStatus Convert(ref Point3[] points);
        /// <summary>Rows of (x, y) or (x, y, z).</summary>
        ReturnStatus Convert(ref double[,] points);
    }

    /// <summary>Operations run one after the other.</summary>
    public interface IConcatenatedCoordinateOperations : ICoordinateOperation
    {
        IList<ICoordinateOperation> CoordinateOperations { get; }
    }

    /// <summary>Gives the scale factor and grid convergence of a projected system at a point.</summary>
    public interface IProjectionDistortionCorrector
    {
        ReturnStatus Calculate(Point3 point, ref double sf, ref Angle gc);
        ReturnStatus Calculate(Point3[] points, ref double[] scaleFactors, ref Angle[] gridConvergences);
    }
}
