/*
 * Declares signatures that build PeConstants either from spheroid and parameter arrays or from a
 * dataset name.
 */
namespace ESRI.ArcGIS.PE {
  internal delegate PeConstants PePCSConstFunction(double[] sph, double[] parm);
  internal delegate PeConstants PeVTConstFunction(string datasetName);
  internal delegate PeConstants PeGTConstFunction(string datasetName);
}
