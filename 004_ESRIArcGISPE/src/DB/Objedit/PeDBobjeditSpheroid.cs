/**********************************************************************************
MODULE LONG NAME:   Projection Engine Database Objedit Spheroid
MODULE SHORT NAME:  peObjedit
***********************************************************************************/

using System;
using ESRI.ArcGIS.PE;
namespace ESRI.ArcGIS.PE.DB.Objedit
{
	/**
	* PeDBobjeditSpheroid class.
	*/
	internal class PeDBobjeditSpheroid
	{
		/// <summary>
		/// Tag bit that macroToCode must report for the first field to be accepted as a spheroid
		/// macro; the same value is passed to setCode and toMacro.
		/// </summary>
		private const int ePeTagSpheroid = 2048;
		/// <summary>
		/// When this opts bit is set, save separates fields with a backslash-continued line and
		/// ends the record with a blank line.
		/// </summary>
		private const int ePeDBsdwLongDelim = 2;
		/// <summary>
		/// When this opts bit is set, save leaves out the leading SPHEROID keyword.
		/// </summary>
		private const int ePeDBsdwNoKeyWord = 4;

		//#######################################################################
		internal static PeFactoryObj load(PeDatabaseInfo db, string line)
		{
			string [] tokens = PeString.parseLine(line, ",");

			int tok = 1;
			// The SPHEROID keyword is optional; tok shifts every later field index by one when it
			// is present.
			if (PeString.equals(tokens[0], "spheroid") == false)
				{tok = 0;}

			// Exactly four fields must follow the optional keyword: macro, name, semi-major axis
			// and flattening value.
			if (tokens.Length != (4+tok))
			{
				return null;
			}

			PeInteger intDefn = new PeInteger();
			int code = PeFactoryDefstring.macroToCode(intDefn, tokens[tok]);

			if ((intDefn.val & ePeTagSpheroid) == 0)
			{
				return null;
			}

			string name = tokens[tok + 1];

			double axis = PeConvert.atod(tokens[tok + 2]);				// Semi-Major
			if (axis <= 0.0)
			{
				return null;
			}

			double flt1 = PeConvert.atod(tokens[tok + 3]);				// Flattening/Inverse

			// Zero means a sphere. Any other value below 1, negatives included, rejects the line.
			// A value of exactly 1.0 is kept as is.
			if ((flt1 != 0.0) && (flt1 < 1.0))
			{
				return null;
			}

			// A value above 1 is taken as inverse flattening, so 298.257 is stored as about
			// 0.0033528.
			if (flt1 > 1.0)
				{flt1 = 1.0 / flt1;}				// Inv-flattening

			PeFactoryObj sph = new PeFactoryObjSpheroid();
			sph.mHdr.setName(name);

			// The code comes from the macro field resolved above and is stored through the shared
			// utility together with the spheroid tag.
			PeDBobjeditUtils.setCode(db, ePeTagSpheroid, sph, code);

			((PeFactoryObjSpheroid) sph).mAxis = axis;
			((PeFactoryObjSpheroid) sph).mFlattening = flt1;

			sph.mHdr.setStatus(db.dbStatus);
			return sph;
		}

		//#######################################################################
		internal static string save(PeFactoryObj obj, int opts)
		{
			PeFactoryObjSpheroid spheroid = (PeFactoryObjSpheroid) obj;
			string line = "";

			string delim;
			string dlim;
			if ((opts & ePeDBsdwLongDelim) == 0)
			{
				delim = ", ";
				dlim = "\n";
			}
			else
			{
				delim = ", \\\n   ";
				dlim = "\n\n";
			}
			string sep;
			if ((opts & ePeDBsdwNoKeyWord) == 0)
			{
				sep = "SPHEROID".ToUpper();
				line = line + sep + ", ";
			}
			// The flattening is written as inverse flattening, or 0 for a sphere.
			line = line + PeDBobjeditUtils.toMacro(ePeTagSpheroid, spheroid.mHdr.getCode(), opts) + delim + "\"" + spheroid.mHdr.getName() + "\"" + delim + PeConvert.dtoa(spheroid.mAxis) + delim + PeConvert.dtoa((spheroid.mFlattening == 0.0) ? 0.0 : (1.0 / spheroid.mFlattening)) + dlim;
		
			// With opts 0 the record reads SPHEROID, macro, "name", axis, inverse flattening and
			// ends with one newline; load can read it back, since the stored flattening is
			// inverted again on input.
			return line;
		}
	}
}
