/*
 * Converts Open Inventor coordinate values into 3D points and SbVec3f vectors for scene nodes.
 */
using System.Collections.Generic;
using System.Linq;
using OIV.Inventor;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    public static class CoordinatesExtensions
    {
        public static IEnumerable<Coordinates3D<OivCT>> To3D(this IEnumerable<Coordinates2D<OivCT>> cs, double z)
        {
            return cs.Select(c => new Coordinates3D<OivCT>(c, z));
        }

        /// <summary>
        /// Narrows each double to float, so large or very precise coordinates lose precision.
        /// </summary>
        public static SbVec3f ToSbVec3f(this Coordinates2D<OivCT> c, double z)
        {
            return new SbVec3f((float)c.X, (float)c.Y, (float)z);
        }

        public static IEnumerable<SbVec3f> ToSbVec3f(this IEnumerable<Coordinates3D<OivCT>> cs)
        {
            return cs.Select(c => new SbVec3f((float)c.X, (float)c.Y, (float)c.Z));
        }
    }
}
