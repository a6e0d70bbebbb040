/*
 * Declares the signature for routines acting on n coordinate pairs and heights. Their inputs are a
 * spheroid, a unit factor, a longitude, two axis directions, parameters, a dataset name and three
 * constant arrays.
 */
namespace ESRI.ArcGIS.PE {
  internal delegate int PeVTMethodFunction(double[] sph, double unit_factor, double longitude,
                                   double axis1_direction, double axis2_direction, double[] parm,
                                   string dataset_name, int[] iconst, float[] fconst,
                                   double[] dconst, int n, double[,] coord, double[] h);
}
