/*
 * Writes the in-memory object-edit tables back to text files. Each entry holds up to four kinds of
 * record: data, code changes, deprecations and synonyms. For each kind whose dirty flag is set,
 * the code deletes the file when the list is null or empty, or otherwise rewrites the whole file
 * from the list. saveObjs is the entry point: it reads the entry list and the option bits from the
 * database info and hands each chosen entry to saveObject, which dispatches on the record type.
 * Either opts bit 2 or bit 4 adds a comment header, bit 4 drops the leading name column, and bit 2
 * switches synonym records to a multi-line layout.
 */
#pragma warning disable 1591

namespace ESRI.ArcGIS.PE.DB.Objedit
{
using System;

using ESRI.ArcGIS.CoreAE;

/// <summary>
/// 
/// class PeDBobjeditSave
/// 
/// </summary>
internal class PeDBobjeditSave 
{
	/// <summary>
	/// Data records are turned into text by the entry's own save_rtn delegate, called once per
	/// element in list order, so the line format depends on the routine the entry was built with.
	/// </summary>
	private static void saveData(PeDatabaseInfo db, PeDBobjeditData data, int opts) {
	
		if (data.dirty_data) {
		
			// A null or empty list means the table has no rows, so the file is removed instead of
			// keeping stale contents.
			if (data.vec_data == null || data.vec_data.Count == 0) {
			
				System.IO.File.Delete(data.path_data);
			
			} else {
			
				// Opening a StreamWriter on an existing path truncates the file, so each save
				// replaces the whole file rather than appending to it.
				System.IO.StreamWriter outfile = new System.IO.StreamWriter(data.path_data);

				if (outfile != null) {
				
					if ((opts & 2) != 0 || (opts & 4) != 0)
					{
						outfile.Write("#-------------------------\n");
						outfile.Write("# " + PeUtils.typeToName(data.objtype) + " data table\n");
						outfile.Write("#-------------------------\n");
						outfile.Write("\n");
					}
				
					for (int i = 0; i < data.vec_data.Count; i++)
					{
						string s = data.save_rtn(data.vec_data[i], opts);
						outfile.Write(s);
					}

					outfile.Close();
				}
			}

			// The flag is cleared only after the write or delete returns; if either throws, the
			// flag stays set and a later save tries again.
			data.dirty_data = false;
		}
	}
				
	/// <summary>
	/// Builds one code-change line. With opts 0, name X, old_code 100 and new_code 200, the result
	/// is "X, 100, " plus toMacro's text for 200 and a newline; with bit 4 set, the "X, " prefix is
	/// left out.
	/// </summary>
	private static string save_chgs(string name, PeFactoryObjCodechange obj, int opts) {
	
		string s = "";
	
		if ((opts & 4) == 0)
			s += (name + ", ");
		
		s += (
			  obj.old_code + ", " 
			+ PeDBobjeditUtils.toMacro(obj.mHdr.getType(), obj.new_code, opts)
			+ "\n"
			);
			
		return s;
	}	

	private static void saveChgs(PeDatabaseInfo db, PeDBobjeditData data, int opts) {
	
		if (data.dirty_chgs) {
					
			if (data.vec_chgs == null || data.vec_chgs.Count == 0) {
			
				System.IO.File.Delete(data.path_chgs);
			
			} else {
					
				System.IO.StreamWriter outfile = new System.IO.StreamWriter(data.path_chgs);

				if (outfile != null) {
				
					// The type name is uppercased once and reused as the first column of every
					// line written below.
					string sname = PeUtils.typeToName(data.objtype).ToUpper();
					
					if ((opts & 2) != 0 || (opts & 4) != 0)
					{
						outfile.Write("#-------------------------\n");
						outfile.Write("# " + PeUtils.typeToName(data.objtype) + " codechange table\n");
						outfile.Write("#-------------------------\n");
						outfile.Write("\n");
					}
					
					for (int i = 0; i < data.vec_chgs.Count; i++)
					{
						string s = save_chgs(sname, data.vec_chgs[i], opts);
						outfile.Write(s);
					}

					outfile.Close();
				}
			}

			data.dirty_chgs = false;
		}
	}

	/// <summary>
	/// Follows the same pattern as the code-change lines: an optional name column, then the code
	/// passed through toMacro, then the status name, then a newline.
	/// </summary>
	private static string save_deps(string name, PeFactoryObjDeprecated obj, int opts) {
	
		string s = "";
		
		if ((opts & 4) == 0)
			s += (name + ", ");
			
		s += (PeDBobjeditUtils.toMacro(obj.mHdr.getType(), obj.code, opts)
			  + ", " 
			  + PeUtils.statusToName(obj.status)
			  + "\n"
			  );
			  
		return s;
	}	

	private static void saveDeps(PeDatabaseInfo db, PeDBobjeditData data, int opts) 
	{
		if (data.dirty_deps)
		{
			if (data.vec_deps == null || data.vec_deps.Count == 0)
			{
				System.IO.File.Delete(data.path_deps);
			}
			else
			{
				System.IO.StreamWriter outfile = new System.IO.StreamWriter(data.path_deps);

				if (outfile != null) {
				
					string sname = PeUtils.typeToName(data.objtype).ToUpper();
					
					if ((opts & 2) != 0 || (opts & 4) != 0)
					{
						outfile.Write("#-------------------------\n");
						outfile.Write("# " + PeUtils.typeToName(data.objtype) + " deprecated table\n");
						outfile.Write("#-------------------------\n");
						outfile.Write("\n");
					}
						
					for (int i = 0; i < data.vec_deps.Count; i++)
					{
						string s = save_deps(sname, data.vec_deps[i], opts);
						
						outfile.Write(s);
					}

					outfile.Close();
				}
			}
			
			data.dirty_deps = false;
		}
	}

	private static string save_syns(string name, PeFactoryObjSynonym obj, int opts) {
	
		string s = "";

		if ((opts & 4) == 0)
			s += (name + ", ");

		// Without bit 2, each synonym is one comma-separated line of quoted and unquoted fields.
		// With bit 2, the same four fields are spread over four lines, each after the first
		// indented by three spaces.
		if ((opts & 2) == 0)
		{
			/* prettify to CSV file */
			
			s += ("\"" + obj.syn_name + "\", "
				 +   "\"" + obj.act_name + "\", "
				 +  	(obj.mistake ? "TRUE" : "FALSE") + ", "
				 +   "\"" + (obj.act_name == null ? "": obj.act_name) + "\""
				 +   "\n"
				 );
		}
		else
		{
			s += ("\"" + obj.syn_name + "\",\n"
				 +   "   \"" + obj.act_name + "\",\n"
				 +   "   " + (obj.mistake ? "TRUE" : "FALSE") + ",\n"
				 +   "   \"" + (obj.act_name == null ? "" : obj.act_name) + "\"\n"
				 );
		}
		
		return s;
	}

	private static void saveSyns(PeDatabaseInfo db, PeDBobjeditData data, int opts) 
	{
		if (data.dirty_syns)
		{
			if (data.vec_syns == null || data.vec_syns.Count == 0)
			{
				System.IO.File.Delete(data.path_syns);
			}
			else
			{
				System.IO.StreamWriter outfile = new System.IO.StreamWriter(data.path_syns);

				if (outfile != null) {
				
					string sname = PeUtils.typeToName(data.objtype).ToUpper();

					if ((opts & 2) != 0 || (opts & 4) != 0)
					{
						outfile.Write("#-------------------------\n");
						outfile.Write("# " + PeUtils.typeToName(data.objtype) + " synonym table\n");
						outfile.Write("#-------------------------\n");
						outfile.Write("\n");
					}
						
					for (int i = 0; i < data.vec_syns.Count; i++)
					{
						string s = save_syns(sname, data.vec_syns[i], opts);
						outfile.Write(s);
					}

					outfile.Close();
				}
			}

			data.dirty_syns = false;
		}
	}

	/// <summary>
	/// A rectype of 0 saves all four kinds in the order data, code changes, deprecations, synonyms.
	/// Values 1 to 4 each save one kind, and any other value returns without writing anything.
	/// </summary>
	private static void saveObject(PeDatabaseInfo db, PeDBobjeditData data, int rectype, int opts) 
	{
		if (rectype == 0)
		{
			saveData(db, data, opts);
			saveChgs(db, data, opts);
			saveDeps(db, data, opts);
			saveSyns(db, data, opts);
		}
		else switch (rectype)
		{
		default:
            return;

		case 1:
			saveData(db, data, opts);
			break;

		case 2:
			saveChgs(db, data, opts);
			break;

		case 3:
			saveDeps(db, data, opts);
			break;

		case 4:
			saveSyns(db, data, opts);
			break;
		}
	}
	
	internal static void saveObjs(
	                              PeDatabaseInfo db, 
	                              int objtype, 
	                              int rectype
	                              ) {

		// db.dbData must hold a List<PeDBobjeditData>; otherwise the cast throws
		// InvalidCastException.
		System.Collections.Generic.List<PeDBobjeditData> myVector = (System.Collections.Generic.List<PeDBobjeditData>)db.dbData;
		
		int opts = (int)db.dbReservedInt;

		for (int i = 0; i < myVector.Count; i++)
		{
			// An objtype of 0 selects every entry; any other value selects only entries whose
			// objtype matches it.
			if (objtype == 0 || objtype == myVector[i].objtype)
			{
				saveObject(db, myVector[i], rectype, opts);
			}

			// The loop stops right after the first entry whose objtype equals the argument. For a
			// non-zero objtype, this means at most one entry is saved; with objtype 0, the loop
			// also stops at the first entry whose own objtype is 0.
			if (objtype == myVector[i].objtype)
				break;
		}
	}
}
}
