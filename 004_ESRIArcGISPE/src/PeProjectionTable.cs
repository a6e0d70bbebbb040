/*
 * Declares the signature for routines that project n coordinate pairs using spheroid, parameter
 * and constant arrays.
 */
namespace ESRI.ArcGIS.PE {
  internal delegate int PeProjectionFunction(double[] sph, double[] parm, int n, double[,] coord, int[] iconst, double[] dconst);
}
