/*
 * Declares signatures for routines that fill a PeParameter array and return an int.
 */
namespace ESRI.ArcGIS.PE {
  internal delegate int PePCSDefaultsFunction(PeParameter[] parms);
  internal delegate int PeVTDefaultsFunction(PeParameter[] parms);
  internal delegate int PeGTDefaultsFunction(PeParameter[] parms);
}
