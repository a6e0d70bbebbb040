/**********************************************************************************
MODULE LONG NAME:   Projection Engine Database Objedit Verttran
MODULE SHORT NAME:  peObjedit
***********************************************************************************/

using System;

namespace ESRI.ArcGIS.PE.DB.Objedit
{
	internal class PeDBobjeditVerttran
	{
		/// <summary>
		/// Mask tested against the tag bits of the coordinate system field; load checks it only
		/// when that field's code is positive.
		/// </summary>
		private const int ePeTagCoordsysMacro = 3;
		private const int ePeTagVertcsMacro = 8;
		private const int ePeTagParameter = 32768;
		private const int ePeTagVerttrn = 524288;
		private const int ePeTagVerttrnMacro = 1048576;
		private const int ePeParmTypeDatum = 524288;
		/// <summary>
		/// Parameter code that save writes in front of the dataset text; load reaches the dataset
		/// through parameter index 15 instead.
		/// </summary>
		private const int ePeParmDatasetFile = 100047;
		/// <summary>
		/// Number of parameter slots that save walks; load allocates the same 16 slots.
		/// </summary>
		private const int ePeMaxVtParam = 16;
		private const int ePeDBsdwLongDelim = 2;
		private const int ePeDBsdwNoKeyWord = 4;

		//#######################################################################
		internal static PeFactoryObj load(PeDatabaseInfo db, string line)
		{
			string [] tokens = PeString.parseLine(line, ",");

			int tok = 1;
			if (PeString.equals(tokens[0], "verttran") == false)
				{tok = 0;}

			// At least six fields must follow the optional keyword: macro, name, coordinate system
			// macro, two vertical CS macros and method macro. Any fields after these are read as
			// parameter pairs.
			if (tokens.Length < 6+tok)
			{
				return null;
			}

			PeInteger intDefn = new PeInteger();
			int code = PeFactoryDefstring.macroToCode(intDefn, tokens[tok]);
			if ((intDefn.val & ePeTagVerttrn) == 0)
			{
				return null;
			}

			string name = tokens[tok + 1];

			int mest = PeFactoryDefstring.macroToCode(intDefn, tokens[tok + 2]);
			// A zero or negative code passes without a tag check, so the coordinate system slot
			// may be left empty.
			if (mest > 0 && (intDefn.val & ePeTagCoordsysMacro) == 0)
			{
				return null;
			}

			int mvtcs1 = PeFactoryDefstring.macroToCode(intDefn, tokens[tok + 3]);
			if ((intDefn.val & ePeTagVertcsMacro) == 0)
			{
				return null;
			}

			int mvtcs2 = PeFactoryDefstring.macroToCode(intDefn, tokens[tok + 4]);
			if ((intDefn.val & ePeTagVertcsMacro) == 0)
			{
				return null;
			}

			int mvttmth = PeFactoryDefstring.macroToCode(intDefn, tokens[tok + 5]);
			if ((intDefn.val & ePeTagVerttrnMacro) == 0)
			{
				return null;
			}

			string dataset = null;
			// Every slot starts null; save writes only the non-null slots.
			PeFactoryObjParameter[] parms = new PeFactoryObjParameter[16];
			int i;
			for (i = 0; i < 16; i++)
            {
                parms[i] = null;
            }
            
			// Trailing fields are consumed in pairs, a parameter macro followed by its value.
			for (i = (tok + 6); i < tokens.Length; i += 2)
			{
				int apcode = PeFactoryDefstring.macroToCode(intDefn, tokens[i]);
				if ((intDefn.val & ePeTagParameter) == 0)
				{
					return null;
				}
                // Each parameter must carry the datum type bit in PeParmList; one bad parameter
                // rejects the whole line.
                if ((PeParmList.getType(apcode) & ePeParmTypeDatum) == 0)
				{
					return null;
				}

				// The slot position comes from PeParmList.getIndex, not from input order, and a
				// repeated parameter overwrites the earlier slot.
				int apindex = PeParmList.getIndex(apcode);

				// At index 15 the raw text is kept as the dataset name instead of being parsed as
				// a number.
				if (apindex == 15)
					dataset = tokens[i + 1];
				else
				{
					double val = PeConvert.atod(tokens[i + 1]);
					parms[apindex] = new PeFactoryObjParameter(apcode, val);
				}
			}

			PeFactoryObjVerttran verttran = new PeFactoryObjVerttran();
			verttran.mHdr.setName(name);
			// The name is set before the code, and both before status, matching the spheroid
			// loader.
			PeDBobjeditUtils.setCode(db, ePeTagVerttrn, verttran, code);		
			verttran.mHdr.setStatus(db.dbStatus);

			verttran.mMacroCoordsys = mest;
			verttran.mMacroVertcs1 = mvtcs1;
			verttran.mMacroVertcs2 = mvtcs2;
			verttran.mMacroVTMethod = mvttmth;
			verttran.mDataset = dataset;
			verttran.mParams = parms;

			return verttran;
		}

		//#######################################################################
		internal static string save(PeFactoryObj obj, int opts)
		{
			PeFactoryObjVerttran verttran = (PeFactoryObjVerttran) obj;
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
				sep = "VERTTRAN".ToUpper();
				line = line + sep + ", ";
			}

            line = line + PeDBobjeditUtils.toMacro(ePeTagVerttrn, verttran.mHdr.getCode(), opts) + delim + "\"" + verttran.mHdr.getName() + "\"" + delim + PeDBobjeditUtils.toMacro(ePeTagCoordsysMacro, verttran.mMacroCoordsys, opts) + delim + PeDBobjeditUtils.toMacro(ePeTagVertcsMacro, verttran.mMacroVertcs1, opts) + delim + PeDBobjeditUtils.toMacro(ePeTagVertcsMacro, verttran.mMacroVertcs2, opts) + delim + PeDBobjeditUtils.toMacro(ePeTagVerttrnMacro, verttran.mMacroVTMethod, opts);

			int i;
			// Parameters are written in slot order, not input order. Each pair is joined by ", "
			// even in long-delimiter mode, for example ..., parm, 1.5.
			for (i = 0; i < ePeMaxVtParam; i++)
			{
				if (verttran.mParams[i] != null)
				{
                    line = line + delim + PeDBobjeditUtils.toMacro(ePeTagParameter, verttran.mParams[i].mCode, opts) + ", " + PeConvert.dtoa(verttran.mParams[i].mValue);
				}
			}
			// The dataset goes last, unquoted, after every numeric parameter.
			if (verttran.mDataset != null)
			{
                line = line + delim + PeDBobjeditUtils.toMacro(ePeTagParameter, ePeParmDatasetFile, opts) + ", " + verttran.mDataset;
			}

			// With opts 0 a record with no parameters reads VERTTRAN, macro, "name", cs, vcs1,
			// vcs2, method and ends with one newline.
			line = line + dlim;

			return line;
		}
	}
}
