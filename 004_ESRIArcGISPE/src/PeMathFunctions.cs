/*
 * Declares the signature for a function of one double plus an argument array.
 */
namespace ESRI.ArcGIS.PE {
  internal delegate double PeMathFunc(double x, double[] args);
}
