/*
 * Reads per-type override files from disk into PeDBobjeditData entries, and parses and formats the
 * comma-separated records for metadata objects. loadObjs walks the entry list held in db.dbData.
 * For each type it calls loadData, and for all but two types it also calls loadChgs, loadDeps and
 * loadSyns. Each loader gets its own kind of file (1 to 4) from PeDBobjeditUtils.getPath, reads it
 * record by record, drops records that parse to null and sorts what remains. Each loader that
 * finds its file ORs the entry's objtype into db.dbMask, which loadObjs clears first.
 */
using System;
using System.Collections.Generic;
using System.IO;
namespace ESRI.ArcGIS.PE.DB.Objedit
{
  /// <summary>
  /// Metadata factory objects
  /// </summary>

  class PeDBobjeditMetadata
  { 

    /// <summary>
    /// Returns null when the field count is not exactly 11 plus the optional leading keyword, when
    /// the type name is unknown, or when the code macro's type bits don't overlap the parsed type;
    /// no other field is checked.
    /// </summary>
    internal static PeFactoryObj load(PeDatabaseInfo db, string line)
    {
      string[] parsed = PeString.parseLine(line, ",");
      // ofs is 1 when the record starts with the metadata keyword and 0 otherwise, so a record
      // with the keyword needs 12 fields and a bare one needs 11; every later index is shifted by
      // ofs.
      int ofs = 1;

      if (!PeString.equals(parsed[0], "metadata")) { ofs = 0; }
      if (parsed.Length != (11 + ofs)) { return null; }

      int type = PeUtils.nameToType(parsed[ofs + 1]);
      if (type == 0) { return null; }

      PeInteger tmp_type = new PeInteger();
      int code = PeFactoryDefstring.macroToCode(tmp_type, parsed[ofs + 0]);
      // macroToCode reports the macro's type bits through tmp_type, so a macro that belongs to a
      // different object type is rejected here.
      if ((tmp_type.val & type) == 0) { return null; }

      string name = parsed[ofs + 2];
      PeFactoryObjMetadata obj = new PeFactoryObjMetadata();
      obj.mHdr.setName(name);
      PeDBobjeditUtils.setCode(db, type, obj, code);
      obj.mHdr.setStatus(db.dbStatus);

      obj.mType = type;

      // The eight numeric fields are read in the same order save writes them, so a saved record
      // reloads field for field.
      obj.mLlon = PeConvert.atod(parsed[ofs + 3]);
      obj.mSlat = PeConvert.atod(parsed[ofs + 4]);
      obj.mRlon = PeConvert.atod(parsed[ofs + 5]);
      obj.mNlat = PeConvert.atod(parsed[ofs + 6]);
      obj.mPrimem = PeConvert.atod(parsed[ofs + 7]);
      obj.mFactor = PeConvert.atod(parsed[ofs + 8]);
      obj.mAccuracy = PeConvert.atod(parsed[ofs + 9]);
      obj.mAreacode = PeConvert.atoi(parsed[ofs + 10]);

      return obj;
    }

    /// <summary>
    /// Builds one text record from a PeFactoryObjMetadata, in the field order load expects; obj
    /// must be of that type or the cast throws. Bit 2 of opts spreads the record over
    /// backslash-continued lines and ends it with a blank line; bit 4 leaves out the leading
    /// METADATA keyword, which load accepts either way.
    /// </summary>
    internal static string save(PeFactoryObj obj, int opts)
    {
      PeFactoryObjMetadata mObj = (PeFactoryObjMetadata)obj;
      string str = "";

      string delim, newline;
      if ((opts & 2) != 0) { delim = ", \\\n   "; newline = "\n\n"; }
      else { delim = ", "; newline = "\n"; }

      string keywd;
      if ((opts & 4) == 0)
      { keywd = "metadata".ToUpper(); str = str + keywd + ", "; }

      // The name is written inside double quotes, the area code as a plain integer and the other
      // numbers through dtoa.
      str += PeDBobjeditUtils.toMacro(mObj.mHdr.getType(), mObj.mHdr.getCode(), opts) + delim +
        PeUtils.typeToName(mObj.mType) + delim +
        "\"" + mObj.mHdr.getName() + "\"" + delim +
        PeConvert.dtoa(mObj.mLlon) + delim +
        PeConvert.dtoa(mObj.mSlat) + delim +
        PeConvert.dtoa(mObj.mRlon) + delim +
        PeConvert.dtoa(mObj.mNlat) + delim +
        PeConvert.dtoa(mObj.mPrimem) + delim +
        PeConvert.dtoa(mObj.mFactor) + delim +
       PeConvert.dtoa(mObj.mAccuracy) + delim +
       mObj.mAreacode + newline;

      return str;
    }

  }

  class PeDBobjeditLoad
  {

    private const int OBJEDIT_MASK = 86511615;


    //------------------------------------------------------------------------
    // Load functions
    //------------------------------------------------------------------------
    private static void loadData(PeDatabaseInfo db, PeDBobjeditData data)
    {
      if (data.load_rtn == null) { return; } // this is an Cartesian name, that never gets loaded

      // Path kind 1 selects the object data file; loadChgs, loadDeps and loadSyns use kinds 2, 3
      // and 4.
      data.path_data = PeDBobjeditUtils.getPath(db, data.objtype, 1);

      // load Objedit overrides if any exist...
      if (System.IO.File.Exists(data.path_data))
      {
        // vec_data stays null when no file exists, so users must tell a missing file (null) from
        // an empty one (an empty list).
        data.vec_data = new System.Collections.Generic.List<PeFactoryObj>();

        try
        {
          StreamReader sr = new StreamReader(data.path_data);
          while (true)
          {
            // A null return means the end of the stream and stops the loop; records the loader
            // rejects are skipped without notice.
            string line = PeString.readMultiLine(sr);
            if (line == null) { break; }
            PeFactoryObj tmp = data.load_rtn(db, line);
            if (tmp != null) data.vec_data.Add(tmp);
          }
          sr.Close();
        }
        catch (FileNotFoundException) { }
        catch (IOException) { }

        // The bit is set whenever the file exists, even if no record in it parsed.
        db.dbMask |= data.objtype;

        // sort by code
        if (data.vec_data.Count > 1)
        {
          // Type 16777216 is ordered with the type-and-code comparer and type 2097152 with the
          // area-info comparer; every other type is ordered by code alone. Lists of zero or one
          // record are left as read.
          switch (data.objtype)
          {
            case 16777216:
              data.vec_data.Sort(new PeDBobjeditCompareTypeCode());
              break;
            case 2097152:
              data.vec_data.Sort(new PeDBobjeditCompareAreainfo());
              break;
            default:
              data.vec_data.Sort(new PeDBobjeditCompareCode());
              break;
          }
        }
      }
    }

    /// <summary>
    /// Parses a code-change record: an optional leading keyword equal to the type's name, then
    /// exactly two macros, the old code and its replacement. Returns null on any other field count,
    /// or when either macro's type bits miss objtype.
    /// </summary>
    private static PeFactoryObjCodechange parseChg(string line, int objtype)
    {
      string[] parsed = PeString.parseLine(line, ",");
      int ofs = 1;

      if (!PeString.equals(parsed[0], PeUtils.typeToName(objtype))) { ofs = 0; }
      if (parsed.Length != (2 + ofs)) { return null; }

      PeInteger tmp_type = new PeInteger();
      int code = PeFactoryDefstring.macroToCode(tmp_type, parsed[ofs]);
      if ((tmp_type.val & objtype) == 0) { return null; }
      // tmp_type is reused here, so the check below tests only the second macro's type.
      int replace = PeFactoryDefstring.macroToCode(tmp_type, parsed[ofs + 1]);
      if ((tmp_type.val & objtype) == 0) { return null; }

      return new PeFactoryObjCodechange(objtype, code, replace);
    }

    private static void loadChgs(PeDatabaseInfo db, PeDBobjeditData data)
    {
      if (data.load_rtn == null) { return; } // this is an Cartesian name, that never gets loaded

      data.path_chgs = PeDBobjeditUtils.getPath(db, data.objtype, 2);

      // load Objedit overrides if any exist...
      if (System.IO.File.Exists(data.path_chgs))
      {
        data.vec_chgs = new System.Collections.Generic.List<PeFactoryObjCodechange>();

        try
        {
          StreamReader sr = new StreamReader(data.path_chgs);
          while (true)
          {
            string line = PeString.readMultiLine(sr);
            if (line == null) { break; }
            PeFactoryObjCodechange tmp = parseChg(line, data.objtype);
            if (tmp != null) { data.vec_chgs.Add(tmp); }
          }
          sr.Close();
        }
        catch (FileNotFoundException) { }
        catch (IOException) { }

        db.dbMask |= data.objtype;

        // sort by code
        if (data.vec_chgs.Count > 1) { data.vec_chgs.Sort(new PeDBobjeditCompareCodechange()); }
      }
    }

    /// <summary>
    /// Parses a deprecation record that has exactly two fields after the optional type-name
    /// keyword: a code macro and a status name. An unknown status (0) or a macro of another type
    /// gives null.
    /// </summary>
    private static PeFactoryObjDeprecated parseDep(string line, int objtype)
    {
      string[] parsed = PeString.parseLine(line, ",");
      int ofs = 1;

      if (!PeString.equals(parsed[0], PeUtils.typeToName(objtype))) { ofs = 0; }
      if (parsed.Length != (2 + ofs)) { return null; }

      PeInteger tmp_type = new PeInteger();
      int code = PeFactoryDefstring.macroToCode(tmp_type, parsed[ofs]);
      if ((tmp_type.val & objtype) == 0) { return null; }

      int status = PeUtils.nameToStatus(parsed[ofs + 1]);
      if (status == 0) { return null; }

      return new PeFactoryObjDeprecated(objtype, code, status);
    }

    private static void loadDeps(PeDatabaseInfo db, PeDBobjeditData data)
    {
      if (data.load_rtn == null) { return; } // this is an Cartesian name, that never gets loaded

      data.path_deps = PeDBobjeditUtils.getPath(db, data.objtype, 3);

      // load Objedit overrides if any exist...
      if (System.IO.File.Exists(data.path_deps))
      {
        data.vec_deps = new System.Collections.Generic.List<PeFactoryObjDeprecated>();

        try
        {
          StreamReader sr = new StreamReader(data.path_deps);
          while (true)
          {
            string line = PeString.readMultiLine(sr);
            if (line == null) { break; }
            PeFactoryObjDeprecated tmp = parseDep(line, data.objtype);
            if (tmp != null) { data.vec_deps.Add(tmp); }
          }
          sr.Close();
        }
        catch (FileNotFoundException) { }
        catch (IOException) { }

        db.dbMask |= data.objtype;

        // sort by code
        if (data.vec_deps.Count > 1) { data.vec_deps.Sort(new PeDBobjeditCompareDeprecated()); }
      }
    }

    /// <summary>
    /// Parses a synonym record: the synonym, the target name, a flag, and an optional fourth field
    /// kept as obj_data; fields after that are ignored.
    /// </summary>
    private static PeFactoryObjSynonym parseSyn(string line, int objtype)
    {
      string[] parsed = PeString.parseLine(line, ",");
      int ofs = 1;

      if (!PeString.equals(parsed[0], PeUtils.typeToName(objtype))) { ofs = 0; }
      if (parsed.Length < (3 + ofs)) { return null; } // need a 4th element in case name has an extra comma

      string syn = parsed[ofs];
      string name = parsed[ofs + 1];

      bool isSynonym;
      // Only the flag's first character counts: any value starting with t or T marks a synonym,
      // and anything else does not.
      isSynonym = char.ToLower(parsed[ofs + 2][0]) == 't';

      string obj_data;
      if (parsed.Length > ofs + 3) { obj_data = parsed[ofs + 3]; }
      else { obj_data = null; }

      return new PeFactoryObjSynonym(objtype, syn, name, obj_data, isSynonym);
    }

    /// <summary>
    /// Unlike the other three loaders, this one does not return early when data.load_rtn is null,
    /// so it reads the synonym file for every type loadObjs passes to it.
    /// </summary>
    private static void loadSyns(PeDatabaseInfo db, PeDBobjeditData data)
    {

      // set the path
      data.path_syns = PeDBobjeditUtils.getPath(db, data.objtype, 4);

      // load the file if it exists...
      if (System.IO.File.Exists(data.path_syns))
      {
        data.vec_syns = new System.Collections.Generic.List<PeFactoryObjSynonym>();

        try
        {
          StreamReader sr = new StreamReader(data.path_syns);
          while (true)
          {
            string line = PeString.readMultiLine(sr);
            if (line == null) { break; }
            PeFactoryObjSynonym tmp = parseSyn(line, data.objtype);
            if (tmp != null) { data.vec_syns.Add(tmp); }
          }
          sr.Close();
        }
        catch (FileNotFoundException) { }
        catch (IOException) { }

        db.dbMask |= data.objtype;

        // sort by code
        if (data.vec_syns.Count > 1) { data.vec_syns.Sort(new PeDBobjeditCompareSynonymS()); }
      }

    }


    /// <summary>
    /// Rebuilds every override list for the types in db.dbData and recomputes db.dbMask from
    /// scratch; db.dbData must hold a List of PeDBobjeditData or the cast fails.
    /// </summary>
    internal static void loadObjs(PeDatabaseInfo db)
    {
      List<PeDBobjeditData> data = (List<PeDBobjeditData>)(db.dbData); // we don't check for null... we need it!
      // Clearing the mask first means it ends up naming only the types that have at least one
      // override file present now.
      db.dbMask = 0;

      int i;
      for (i = 0; i < data.Count; i++)
      {
        loadData(db, (PeDBobjeditData)(data[i]));
        // Types 2097152 and 16777216 load only their data file; every other type also loads code
        // changes, deprecations and synonyms, in that order.
        switch (((PeDBobjeditData)data[i]).objtype)
        {
          case 2097152:
            // area info doesn't have any synonym, deprecated, or code-change file stored
            continue;
          case 16777216:
            continue;
          default:
            loadChgs(db, (PeDBobjeditData)(data[i]));
            loadDeps(db, (PeDBobjeditData)(data[i]));
            loadSyns(db, (PeDBobjeditData)(data[i]));
            break;
        }
      }
    }
  }

}
