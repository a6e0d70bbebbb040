/*
 * Declares the signature for routines that fill xymin and xymax for a PeProjcs and return a bool
 * for success.
 */
namespace ESRI.ArcGIS.PE {
  internal delegate bool PePCSMinMaxFunction(PeProjcs projcs, double[] xymin, double[] xymax);
}
