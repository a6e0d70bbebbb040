/*
 * Pairs a projection code with the delegates for its geographic, projected and raster horizons,
 * default parameters, PCS info and extent. Each PeHzn class below builds one as its static vector
 * field and passes null for both raster slots.
 */
namespace ESRI.ArcGIS.PE
{
	///<exclude/>
	internal class PeHorzListEntry
	{
		/// <summary>
		/// The projection code the entry carries, e.g. 43011 for the Eckert V entry.
		/// </summary>
		internal int mCode;
		internal PeHorizonFunction mHorizonGCS;
		internal PeHorizonFunction mHorizonPCS;
		internal PeHorizonFunction mHorizonGCSRaster;
		internal PeHorizonFunction mHorizonPCSRaster;
		internal PePCSDefaultsFunction mPCSdefaultsfunc;
		internal PePCSInfoFunction mPCSinfofunc;
		internal PePCSMinMaxFunction mPCSminmaxfunc;

		// constructor
		internal PeHorzListEntry (
			int code,
			PeHorizonFunction horizonGCS,
			PeHorizonFunction horizonPCS,
			PeHorizonFunction horizonGCSRaster,
			PeHorizonFunction horizonPCSRaster,
			PePCSDefaultsFunction PCSdefaultsfunc,
			PePCSInfoFunction PCSinfofunc,
			PePCSMinMaxFunction PCSminmaxfunc)
		{
			mCode = code;
			mHorizonGCS = horizonGCS;
			mHorizonPCS = horizonPCS;
			mHorizonGCSRaster = horizonGCSRaster;
			mHorizonPCSRaster = horizonPCSRaster;
			mPCSdefaultsfunc = PCSdefaultsfunc;
			mPCSinfofunc = PCSinfofunc;
			mPCSminmaxfunc = PCSminmaxfunc;
		}
	}
}
