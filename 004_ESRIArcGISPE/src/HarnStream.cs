/*
 * Opens the two files behind a dataset name under the data home directory, the .los file into
 * inLon and the .las file into inLat, and closes them on request. open returns 0 only if both
 * open; otherwise any stream that did open is closed and -1 returned.
 */
using System;
using System.IO;

namespace ESRI.ArcGIS.PE
{	
	internal class HarnStream
	{
		internal System.IO.FileStream inLon;
		internal System.IO.FileStream inLat;

		internal HarnStream ()
		{
			inLon = null;
			inLat = null;
		}

		internal int open (string directory, string dataset)
		{
			string filename, filename2;
			// The prefix test ignores case, but the remainder keeps the caller's case:
			// "DATASET_abc" gives "abc".
			string name = dataset.ToLower ();
			if (name.StartsWith ("dataset_"))
			{
				name = dataset.Substring (8);
			}
            else
            {
                name = dataset;
            }


			string dataHome = PeDataHome.getDataHome ();
			if (dataHome == null) return -1;

		    filename = dataHome+"/"+directory + "/" + name + ".los";
			filename2 = dataHome + "/" + directory + "/" + name + ".las";

            // Only missing-file and missing-directory errors are caught; other I/O failures
            // propagate.
            try
            {
                inLon = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
                inLat = new FileStream(filename2, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (FileNotFoundException)
            {                    
            }
            catch (DirectoryNotFoundException)
            {
            }

            if ((inLat == null) || (inLon == null))
            {
                if (inLat != null) { inLat.Close(); inLat = null; };
                if (inLon != null) { inLon.Close(); inLon = null; };

                return -1;
            }

			return 0;
		}

		/// <summary>
		/// Each stream is nulled after closing, so a second call does nothing.
		/// </summary>
		internal void close ()
		{
            if (inLon != null) { inLon.Close(); inLon = null; }

            if (inLat != null) { inLat.Close(); inLat = null; }
		}
	}
}
