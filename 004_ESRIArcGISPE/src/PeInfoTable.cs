/*
 * Declares the signature for routines that fill a PePCSInfo for a PeProjcs and return an int.
 */
namespace ESRI.ArcGIS.PE {
  internal delegate int PePCSInfoFunction(PePCSInfo pcsinfo, PeProjcs projcs, double[] sph, double ang, double[] parm);
}
