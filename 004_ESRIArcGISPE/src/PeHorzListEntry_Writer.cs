/*
 * Declares the signature for routines that build a horizon array from spheroid and parameter
 * arrays.
 */
namespace ESRI.ArcGIS.PE {
  internal delegate PeHorizon[] PeHorizonFunction(double[] sph, double[] parm);
}
