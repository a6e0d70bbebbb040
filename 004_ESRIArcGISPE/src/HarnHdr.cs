/*
 * Loads two grids of shift values, one file into los_data and one into las_data, and interpolates
 * a shift inside a grid cell. load opens both files through HarnStream, reads the header from the
 * las stream only, reads every row of both grids, then closes the streams. calculate_shift needs a
 * successful load first. Delete drops streams and arrays at any point.
 */
using System;
using System.IO;

namespace ESRI.ArcGIS.PE
{	
	internal class HarnHdr
	{
		internal int ncols;
		internal int nrows;
		internal int nz;
		internal double xmin;
		internal double xmax;
		internal double ymin;
		internal double ymax;
		internal double dx;
		internal double dy;
		internal double angle;
		internal int reclen;
		internal int nzskip;
		/// <summary>
		/// Row-major grids of nrows*ncols values; cell (irow, icol) is at irow*ncols + icol.
		/// </summary>
		internal float[] las_data;
		internal float[] los_data;
		internal PeBinaryStream fp_las;
		internal PeBinaryStream fp_los;
		internal HarnStream hs;

		internal HarnHdr ()
		{
			ncols = 0;
			nrows = 0;
			nz = 0;
			xmin = 0;
			xmax = 0;
			ymin = 0;
			ymax = 0;
			dx = 0;
			dy = 0;
			angle = 0;
			reclen = 0;
			nzskip = 0;
			las_data = null;
			los_data = null;
			fp_las = null;
			fp_los = null;
			hs = null;
		}

		internal void Delete ()
		{
			if (hs != null)
			{
				hs.close ();
				hs = null;
			}

			fp_las = null;
			fp_los = null;
			las_data = null;
			los_data = null;
		}

		private int open (string directory, string dataset)
		{
			hs = new HarnStream ();

			if (hs.open (directory, dataset) != 0)
				return -1;

			fp_los = new PeBinaryStream (hs.inLon);
			fp_las = new PeBinaryStream (hs.inLat);

			return 0;
		}

		private int readHeader ()
		{
			try
			{
				fp_las.readString (64);
				ncols = fp_las.readInt ();

				// A column count above 999999 is taken as the opposite byte order, so both streams
				// switch to flipping and ncols is swapped back.
				if (Math.Abs (ncols) > 999999)
				{
					fp_las.setFlip (true);
					fp_los.setFlip (true);
					ncols = PeSwap.pe_swap4_int (ncols);
				}

				nrows = fp_las.readIntFlip ();
				nz = fp_las.readIntFlip ();
				xmin = fp_las.readFloatFlip ();
				dx = fp_las.readFloatFlip ();
				ymin = fp_las.readFloatFlip ();
				dy = fp_las.readFloatFlip ();
				angle = fp_las.readFloatFlip ();

				// Example: xmin = -80, dx = 0.25, ncols = 5 gives xmax = -80 + 0.25*4 = -79.
				xmax = xmin + dx * (ncols - 1);
				ymax = ymin + dy * (nrows - 1);

				// A record is nz leading 4-byte words then ncols floats: ncols = 10, nz = 1 gives
				// reclen = 44, nzskip = 4.
				reclen = 4 * (ncols + nz);
				nzskip = 4 * nz;

				// The header read so far is 96 bytes (64 + three ints + five floats), so las skips
				// the rest of its first record while los skips its unread header record whole.
				fp_las.skip (reclen - 96);
				fp_los.skip (reclen);
			}
			catch (IOException)
			{
				return -1;
			}

			return 0;
		}

		private int readData ()
		{
			los_data = new float[nrows * ncols];
			las_data = new float[nrows * ncols];

			if (los_data == null || las_data == null)
				return -1;

			try
			{
				int i = 0;

				for (int j = 0; j < nrows; j++)
				{
					fp_los.skip (nzskip);

					for (int k = 0; k < ncols; k++)
						los_data[i++] = fp_los.readFloatFlip ();
				}

				i = 0;

				for (int j = 0; j < nrows; j++)
				{
					fp_las.skip (nzskip);

					for (int k = 0; k < ncols; k++)
						las_data[i++] = fp_las.readFloatFlip ();
				}
			}
			catch (IOException)
			{
				return -1;
			}

			return 0;
		}

		internal int load (string directory, string dataset)
		{
			if (open (directory, dataset) != 0)
				return -1;

			if (readHeader () != 0)
				return -1;

			if (readData () != 0)
				return -1;

			hs.close ();
			hs = null;
			fp_las = null;
			fp_los = null;

			return 0;
		}

		private double get_shift (int irow, int icol, int type)
		{
			int i;

			i = irow * ncols + icol;

			if (type == 0)
				return los_data[i];
			else
				return las_data[i];
		}

		/// <summary>
		/// Bilinear interpolation over the cell at (irow, icol), with fractions 0 to 1; type 0
		/// reads los_data, anything else las_data. Corners at irow+1 and icol+1 must still index
		/// the grid. A move of -1 or 1 copies one edge onto the other and zeroes the vacated edge,
		/// horizontal first.
		/// </summary>
		internal double calculate_shift (int icol, int irow, int move_shifts_horz, int move_shifts_vert,
			double x_cellfrac, double y_cellfrac, int type)
		{
			double s0, s1, s2, s3, ds1, ds2, ds3, shift;

			s0 = get_shift (irow, icol, type);
			s1 = get_shift (irow, icol + 1, type);
			s2 = get_shift (irow + 1, icol, type);
			s3 = get_shift (irow + 1, icol + 1, type);

			if (move_shifts_horz == -1)
			{
				s1 = s0;
				s3 = s2;
				s0 = 0.0;
				s2 = 0.0;
			}
			else if (move_shifts_horz == 1)
			{
				s0 = s1;
				s2 = s3;
				s1 = 0.0;
				s3 = 0.0;
			}

			if (move_shifts_vert == -1)
			{
				s2 = s0;
				s3 = s1;
				s0 = 0.0;
				s1 = 0.0;
			}
			else if (move_shifts_vert == 1)
			{
				s0 = s2;
				s1 = s3;
				s2 = 0.0;
				s3 = 0.0;
			}

			ds1 = s1 - s0;
			ds2 = s2 - s0;
			ds3 = s3 - s1 - s2 + s0;

			// Example: s0 = 1, s1 = 3, s2 = 2, s3 = 6 at 0.5, 0.5 give ds1 = 2, ds2 = 1, ds3 = 2
			// and shift = 3, the corners' mean.
			shift = s0 + ds1 * x_cellfrac + ds2 * y_cellfrac + ds3 * x_cellfrac * y_cellfrac;

			return shift;
		}
	}
}
