/*
 * Keeps in-memory record lists for each coordinate-system object type of a directory-backed
 * database and carries out the database operations on them. Open builds a table with one entry per
 * type, loads records through PeDBobjeditLoad and reads the option string. Close and Flush write
 * back through PeDBobjeditSave. Each type entry can hold up to four lists: records, code changes,
 * deprecations and synonyms. Every insert re-sorts its list with the comparer that lookups use in
 * BinarySearch, every edit sets that list's dirty flag, and Index and Search hand back clone() of
 * an entry.
 */
using System;
using System.Collections.Generic;
namespace ESRI.ArcGIS.PE.DB.Objedit
{
    class PeDBobjedit
    {
        /// <summary>
        /// Bit values for dbReservedInt. Open sets them from the words macro, ml and noname in the
        /// option string, so they must stay distinct powers of two.
        /// </summary>
        internal const int OBJEDIT_OPT_MACRO = 1;
        internal const int OBJEDIT_OPT_ML = 2;
        internal const int OBJEDIT_OPT_NONAME = 4;

        ///////////////////////////////////////////////////
        private static void initData(PeDatabaseInfo db)
        {
            // One entry per object type flag, pairing the flag with the load and save routines of
            // its editor class. Every operation below finds its entry with
            // PeDBobjeditUtils.findData and falls to its failure return when that gives null.
            List<PeDBobjeditData> alist = new List<PeDBobjeditData>();
            alist.Add(new PeDBobjeditData(PeFactory.PEFLAG_GEOGCS, new PeDBobjeditLoadRtn(PeDBobjeditGeogcs.load), new PeDBobjeditSaveRtn(PeDBobjeditGeogcs.save)));
            alist.Add(new PeDBobjeditData(PeFactory.PEFLAG_PROJCS, new PeDBobjeditLoadRtn(PeDBobjeditProjcs.load), new PeDBobjeditSaveRtn(PeDBobjeditProjcs.save)));
            alist.Add(new PeDBobjeditData(PeFactory.PEFLAG_VERTCS, new PeDBobjeditLoadRtn(PeDBobjeditVertcs.load), new PeDBobjeditSaveRtn(PeDBobjeditVertcs.save)));
            alist.Add(new PeDBobjeditData(PeFactory.PEFLAG_GEOXYZCS, new PeDBobjeditLoadRtn(PeDBobjeditGeoxyzcs.load), new PeDBobjeditSaveRtn(PeDBobjeditGeoxyzcs.save)));
            alist.Add(new PeDBobjeditData(PeFactory.PEFLAG_HVCOORDSYS, new PeDBobjeditLoadRtn(PeDBobjeditHVCoordsys.load), new PeDBobjeditSaveRtn(PeDBobjeditHVCoordsys.save)));

            alist.Add(new PeDBobjeditData(PeFactory.PEFLAG_DATUM, new PeDBobjeditLoadRtn(PeDBobjeditDatum.load), new PeDBobjeditSaveRtn(PeDBobjeditDatum.save)));
            alist.Add(new PeDBobjeditData(PeFactory.PEFLAG_VDATUM, new PeDBobjeditLoadRtn(PeDBobjeditVDatum.load), new PeDBobjeditSaveRtn(PeDBobjeditVDatum.save)));
            alist.Add(new PeDBobjeditData(PeFactory.PEFLAG_GEOGTRAN, new PeDBobjeditLoadRtn(PeDBobjeditGeogtran.load), new PeDBobjeditSaveRtn(PeDBobjeditGeogtran.save)));
            alist.Add(new PeDBobjeditData(PeFactory.PEFLAG_VERTTRAN, new PeDBobjeditLoadRtn(PeDBobjeditVerttran.load), new PeDBobjeditSaveRtn(PeDBobjeditVerttran.save)));
            alist.Add(new PeDBobjeditData(PeFactory.PEFLAG_ANGUNIT, new PeDBobjeditLoadRtn(PeDBobjeditAngunit.load), new PeDBobjeditSaveRtn(PeDBobjeditAngunit.save)));
            alist.Add(new PeDBobjeditData(PeFactory.PEFLAG_LINUNIT, new PeDBobjeditLoadRtn(PeDBobjeditLinunit.load), new PeDBobjeditSaveRtn(PeDBobjeditLinunit.save)));
            alist.Add(new PeDBobjeditData(PeFactory.PEFLAG_AREAUNIT, new PeDBobjeditLoadRtn(PeDBobjeditAreaunit.load), new PeDBobjeditSaveRtn(PeDBobjeditAreaunit.save)));
            alist.Add(new PeDBobjeditData(PeFactory.PEFLAG_PRIMEM, new PeDBobjeditLoadRtn(PeDBobjeditPrimem.load), new PeDBobjeditSaveRtn(PeDBobjeditPrimem.save)));
            alist.Add(new PeDBobjeditData(PeFactory.PEFLAG_SPHEROID, new PeDBobjeditLoadRtn(PeDBobjeditSpheroid.load), new PeDBobjeditSaveRtn(PeDBobjeditSpheroid.save)));
            alist.Add(new PeDBobjeditData(PeFactory.PEFLAG_METADATA, new PeDBobjeditLoadRtn(PeDBobjeditMetadata.load), new PeDBobjeditSaveRtn(PeDBobjeditMetadata.save)));

            // The types from here on get null load and save delegates, but they still have
            // entries, so Create, Addrec and the other calls can act on them.
            alist.Add(new PeDBobjeditData(PeFactory.PEFLAG_CODECHANGE, null, null));
            alist.Add(new PeDBobjeditData(PeFactory.PEFLAG_DEPRECATED, null, null));
            alist.Add(new PeDBobjeditData(PeFactory.PEFLAG_GGXFAMILY, null, null));
            alist.Add(new PeDBobjeditData(PeFactory.PEFLAG_VTXFAMILY, null, null));

            alist.Add(new PeDBobjeditData(PeFactory.PEFLAG_SYNONYM, null, null));

            // Any earlier table is replaced. Open calls this before loadObjs, so the loader
            // receives db with every type entry already in place.
            db.dbData = alist;
        }

        internal static int Open(PeDatabaseInfo db)
        {
            // A missing directory is created only in write mode. In read-only mode the next check
            // fails with -1 before any table is built.
            if ((!System.IO.Directory.Exists(db.dbName)) && ((db.dbMode & PeDatabase.PEDATABASE_W) != 0))
                System.IO.Directory.CreateDirectory(db.dbName);
            if (!System.IO.Directory.Exists(db.dbName))
                return (-1);
            // The order matters: the table is built first, and loading then runs against it.
            initData(db);
            PeDBobjeditLoad.loadObjs(db);
            // A read-only database whose dbMask is still zero after loading is refused and its
            // table is dropped. A writable one stays open with a zero mask, so records can be
            // added later.
            if ((db.dbMask == 0) && ((db.dbMode & PeDatabase.PEDATABASE_W) == 0))
            {
                db.dbData = null;
                return (-1);
            }
            // An option string of length 0 or 1 is skipped, which leaves dbReservedInt as it was.
            // Example: "macro|noname" is parsed with | as separator into two words, giving 1 | 4 =
            // 5. Unknown words add no bit.
            if ((db.dbUopt != null) && (db.dbUopt.Length > 1))
            {
                String[] opts = PeString.parseLine(db.dbUopt, "|");
                int bits = 0;
                for (int i = 0; i < opts.Length; i++)
                {
                    if (PeString.equals(opts[i], "macro")) bits |= OBJEDIT_OPT_MACRO;
                    else if (PeString.equals(opts[i], "ml")) bits |= OBJEDIT_OPT_ML;
                    else if (PeString.equals(opts[i], "noname")) bits |= OBJEDIT_OPT_NONAME;
                }
                db.dbReservedInt = bits;
            }
            // The add and all flags are cleared from the mode, whatever the caller opened with.
            db.dbMode &= ~PeDDS.DDS_ADDFLAG;
            db.dbMode &= ~PeDDS.DDS_ALLFLAG;
            // The version reported is fixed at 10.3.1, whatever was loaded.
            db.dbVerMajor = 10;
            db.dbVerMinor = 3;
            db.dbVerRelease = 1; // Version 10.3.1
            return (0);

        }

        internal static void Close(PeDatabaseInfo db)
        {
            // Saving runs first, while db.dbData still holds the lists. Zero is passed for both
            // the type and the record kind.
            PeDBobjeditSave.saveObjs(db, 0, 0);
            db.dbData = null;
        }

        internal static int Mask(PeDatabaseInfo db)
        {
            // dbMask is a bit set of object type flags. Create ORs a type into it, and Delete
            // leaves it unchanged.
            return (db.dbMask);
        }
        internal static int Create(PeDatabaseInfo db, int objtype, int rectype)
        {
            // Makes sure the list for the given record kind exists and marks the type as present.
            // An existing list is kept with its contents. Returns -1 for an unknown type or record
            // kind, and for metadata with any kind other than plain records.
            PeDBobjeditData data;
            data = PeDBobjeditUtils.findData(db, objtype);
            if (data != null)
            {
                if (rectype == PeDatabase.PEDATABASE_RECDATA)
                {
                    if (data.vec_data == null)
                        data.vec_data = new List<PeFactoryObj>();
                    // The type flag is ORed in as a bit. Example: after creating GEOGCS and DATUM
                    // lists, dbMask holds PEFLAG_GEOGCS | PEFLAG_DATUM.
                    db.dbMask |= objtype;
                    return 0;
                }
                else if (rectype == PeDatabase.PEDATABASE_RECCHGS)
                {
                    // Metadata has no change, deprecation or synonym list. The check comes before
                    // allocation, so no such list is created and the mask is left alone.
                    if (objtype == PeFactory.PEFLAG_METADATA) return -1;
                    if (data.vec_chgs == null)
                        data.vec_chgs = new List<PeFactoryObjCodechange>();
                    db.dbMask |= objtype;
                    return 0;
                }
                else if (rectype == PeDatabase.PEDATABASE_RECDEPS)
                {
                    if (objtype == PeFactory.PEFLAG_METADATA) return -1;
                    if (data.vec_deps == null)
                        data.vec_deps = new List<PeFactoryObjDeprecated>();
                    db.dbMask |= objtype;
                    return 0;
                }
                else if (rectype == PeDatabase.PEDATABASE_RECSYNS)
                {
                    if (objtype == PeFactory.PEFLAG_METADATA) return -1;
                    if (data.vec_syns == null)
                        data.vec_syns = new List<PeFactoryObjSynonym>();
                    db.dbMask |= objtype;
                    return 0;
                }
            }
            return -1;
        }

        internal static int Delete(PeDatabaseInfo db, int objtype, int rectype)
        {
            PeDBobjeditData data;
            data = PeDBobjeditUtils.findData(db, objtype);
            // Drops a whole list rather than single records, and marks it dirty so the next save
            // can act on the change. The null slot then counts as empty: Count gives 0 and Search
            // gives null. Addrec and Updrec recreate the list on demand.
            if (data != null)
            {
                if (rectype == PeDatabase.PEDATABASE_RECDATA)
                {
                    data.vec_data = null;
                    data.dirty_data = true;
                    return 0;
                }
                else if (rectype == PeDatabase.PEDATABASE_RECCHGS)
                {
                    data.vec_chgs = null;
                    data.dirty_chgs = true;
                    return 0;
                }
                else if (rectype == PeDatabase.PEDATABASE_RECDEPS)
                {
                    data.vec_deps = null;
                    data.dirty_deps = true;
                    return 0;
                }
                else if (rectype == PeDatabase.PEDATABASE_RECSYNS)
                {
                    data.vec_syns = null;
                    data.dirty_syns = true;
                    return 0;
                }
            }
            return -1;
        }

        internal static int Flush(PeDatabaseInfo db, int objtype, int rectype)
        {
            // Only the record kind chosen here for this type is passed to saveObjs. Its outcome is
            // not checked, so Flush reports 0 in every case.
            PeDBobjeditSave.saveObjs(db, objtype, rectype);
            return (0);
        }


        ///////////////////////////////////////////////////
        internal static int Addrec(PeDatabaseInfo db, int objtype, int rectype, PeFactoryObj obj)
        {
            // Inserts obj only when no entry with an equal key exists, and returns 0. A duplicate
            // key leaves the list untouched and returns -1. For the change, deprecation and
            // synonym kinds, obj is cast to the matching subtype, so a mismatched object throws
            // InvalidCastException.
            PeDBobjeditData data;
            data = PeDBobjeditUtils.findData(db, objtype);
            if (data != null)
            {
                int i;
                if (rectype == PeDatabase.PEDATABASE_RECDATA)
                {
                    // A missing list is created first. Create also sets the type bit in dbMask.
                    if (data.vec_data == null)
                        Create(db, objtype, rectype);
                    // Metadata is keyed by type and code together, and all other records by code
                    // alone. The same comparer must be used for both search and sort, or
                    // BinarySearch results mean nothing.
                    if (objtype == PeFactory.PEFLAG_METADATA)
                        i = data.vec_data.BinarySearch(obj, new PeDBobjeditCompareTypeCode());
                    else
                        i = data.vec_data.BinarySearch(obj, new PeDBobjeditCompareCode());
                    // Example: with codes 100 and 300 stored, adding 200 gives a negative i (the
                    // complement of insert index 1). The record is appended, and the sort moves it
                    // between the two. Adding 300 instead gives i = 1, and the call returns -1.
                    if (i < 0)
                    {
                        // Appending and then re-sorting keeps the ordering that every later
                        // BinarySearch on this list relies on.
                        data.vec_data.Add(obj);
                        data.dirty_data = true;
                        if (objtype == PeFactory.PEFLAG_METADATA)
                        {
                            data.vec_data.Sort(new PeDBobjeditCompareTypeCode());
                        }
                        else
                        {
                            data.vec_data.Sort(new PeDBobjeditCompareCode());
                        }
                        return 0;
                    }
                }
                else if (rectype == PeDatabase.PEDATABASE_RECCHGS)
                {
                    if (data.vec_chgs == null)
                        Create(db, objtype, rectype);
                    // Change records are searched and sorted with their own comparer, here and in
                    // the sort below.
                    i = data.vec_chgs.BinarySearch((PeFactoryObjCodechange)obj, new PeDBobjeditCompareCodechange());
                    if (i < 0)
                    {
                        data.vec_chgs.Add((PeFactoryObjCodechange)obj);
                        data.dirty_chgs = true;
                        data.vec_chgs.Sort(new PeDBobjeditCompareCodechange());
                        return 0;
                    }
                }
                else if (rectype == PeDatabase.PEDATABASE_RECDEPS)
                {
                    if (data.vec_deps == null)
                        Create(db, objtype, rectype);
                    i = data.vec_deps.BinarySearch((PeFactoryObjDeprecated)obj, new PeDBobjeditCompareDeprecated());
                    if (i < 0)
                    {
                        data.vec_deps.Add((PeFactoryObjDeprecated)obj);
                        data.dirty_deps = true;
                        data.vec_deps.Sort(new PeDBobjeditCompareDeprecated());
                        return 0;
                    }
                }
                else if (rectype == PeDatabase.PEDATABASE_RECSYNS)
                {
                    if (data.vec_syns == null)
                        Create(db, objtype, rectype);
                    // Synonyms are ordered with PeDBobjeditCompareSynonymS. Delrec and the
                    // preferred-name branch of Search look them up with the same comparer.
                    i = data.vec_syns.BinarySearch((PeFactoryObjSynonym)obj, new PeDBobjeditCompareSynonymS());
                    if (i < 0)
                    {
                        data.vec_syns.Add((PeFactoryObjSynonym)obj);
                        data.dirty_syns = true;
                        data.vec_syns.Sort(new PeDBobjeditCompareSynonymS());
                        return 0;
                    }
                }
            }
            // Reached for an unknown type or record kind, and for a duplicate key.
            return -1;
        }

        internal static int Updrec(PeDatabaseInfo db, int objtype, int rectype, PeFactoryObj obj)
        {
            // Insert-or-replace. The lookup is the same as in Addrec, but an existing entry with
            // an equal key is overwritten rather than rejected. The only -1 comes from an unknown
            // type or record kind.
            PeDBobjeditData data;
            data = PeDBobjeditUtils.findData(db, objtype);
            if (data != null)
            {
                int i;
                if (rectype == PeDatabase.PEDATABASE_RECDATA)
                {
                    if (data.vec_data == null)
                        Create(db, objtype, rectype);
                    if (objtype == PeFactory.PEFLAG_METADATA)
                        i = data.vec_data.BinarySearch(obj, new PeDBobjeditCompareTypeCode());
                    else
                        i = data.vec_data.BinarySearch(obj, new PeDBobjeditCompareCode());
                    if (i < 0)
                    {
                        // A new record returns 0 here, as does the replace branch below once the
                        // record is stored.
                        data.vec_data.Add(obj);
                        data.dirty_data = true;
                        if (objtype == PeFactory.PEFLAG_METADATA)
                        {
                            data.vec_data.Sort(new PeDBobjeditCompareTypeCode());
                        }
                        else
                        {
                            data.vec_data.Sort(new PeDBobjeditCompareCode());
                        }
                        return 0;
                    }
                    else
                    {
                        // The new object compares equal to the one it replaces, so the list stays
                        // in sorted order and needs no re-sort.
                        data.vec_data[i] = obj;
                        data.dirty_data = true;
                        return 0;
                    }
                }
                else if (rectype == PeDatabase.PEDATABASE_RECCHGS)
                {
                    if (data.vec_chgs == null)
                        Create(db, objtype, rectype);
                    i = data.vec_chgs.BinarySearch((PeFactoryObjCodechange)obj, new PeDBobjeditCompareCodechange());
                    if (i < 0)
                    {
                        data.vec_chgs.Add((PeFactoryObjCodechange)obj);
                        data.dirty_chgs = true;
                        data.vec_chgs.Sort(new PeDBobjeditCompareCodechange());
                        return 0;
                    }
                    else
                    {
                        // In place, for the same reason as the record replace above.
                        data.vec_chgs[i] = (PeFactoryObjCodechange)obj;
                        data.dirty_chgs = true;
                        return 0;
                    }
                }
                else if (rectype == PeDatabase.PEDATABASE_RECDEPS)
                {
                    if (data.vec_deps == null)
                        Create(db, objtype, rectype);
                    i = data.vec_deps.BinarySearch((PeFactoryObjDeprecated)obj, new PeDBobjeditCompareDeprecated());
                    if (i < 0)
                    {
                        data.vec_deps.Add((PeFactoryObjDeprecated)obj);
                        data.dirty_deps = true;
                        data.vec_deps.Sort(new PeDBobjeditCompareDeprecated());
                        return 0;
                    }
                    else
                    {
                        data.vec_deps[i] = (PeFactoryObjDeprecated)obj;
                        data.dirty_deps = true;
                        return 0;
                    }
                }
                else if (rectype == PeDatabase.PEDATABASE_RECSYNS)
                {
                    if (data.vec_syns == null)
                        Create(db, objtype, rectype);
                    i = data.vec_syns.BinarySearch((PeFactoryObjSynonym)obj, new PeDBobjeditCompareSynonymS());
                    if (i < 0)
                    {
                        data.vec_syns.Add((PeFactoryObjSynonym)obj);
                        data.dirty_syns = true;
                        data.vec_syns.Sort(new PeDBobjeditCompareSynonymS());
                        return 0;
                    }
                    else
                    {
                        data.vec_syns[i] = (PeFactoryObjSynonym)obj;
                        data.dirty_syns = true;
                        return 0;
                    }
                }
            }
            return -1;
        }


        ///////////////////////////////////////////////////
        internal static int Delrec(PeDatabaseInfo db, int objtype, int rectype, PeDatabaseKey key)
        {
            // Removes the single entry that matches key. Returns 0 whether or not an entry was
            // found and whether or not the list exists, and -1 only for an unknown type or record
            // kind. The key's subclass must fit the list, or the cast throws: type-and-code for
            // metadata, code for other records, changes and deprecations, and name for synonyms.
            PeDBobjeditData data;
            data = PeDBobjeditUtils.findData(db, objtype);
            if (data != null)
            {
                int i;
                if (rectype == PeDatabase.PEDATABASE_RECDATA)
                {
                    if (data.vec_data != null)
                    {
                        if (objtype == PeFactory.PEFLAG_METADATA)
                        {
                            PeDatabaseKeyTypeCode tc = (PeDatabaseKeyTypeCode)key;
                            // A throwaway metadata object carries the key's code and type, so the
                            // comparer used for sorting can locate the stored entry.
                            PeFactoryObjMetadata m = new PeFactoryObjMetadata();
                            m.mHdr.setCode(tc.code, null, null);
                            m.mType = tc.type;
                            i = data.vec_data.BinarySearch(m, new PeDBobjeditCompareTypeCode());
                        }
                        else
                        {
                            PeDatabaseKeyCode c = (PeDatabaseKeyCode)key;
                            PeFactoryObj o = new PeFactoryObj();
                            o.mHdr.setCode(c.code, null, null);
                            i = data.vec_data.BinarySearch(o, new PeDBobjeditCompareCode());
                        }
                        if (i >= 0)
                        {
                            // Removing an element leaves the others in order, so no re-sort is
                            // needed.
                            data.vec_data.RemoveAt(i);
                            data.dirty_data = true;
                        }
                    }
                    return 0;
                }
                else if (rectype == PeDatabase.PEDATABASE_RECCHGS)
                {
                    if (data.vec_chgs != null)
                    {
                        PeDatabaseKeyCode c = (PeDatabaseKeyCode)key;
                        PeFactoryObjCodechange a;
                        a = new PeFactoryObjCodechange(objtype, c.code, 0);
                        i = data.vec_chgs.BinarySearch(a, new PeDBobjeditCompareCodechange());
                        if (i >= 0)
                        {
                            data.vec_chgs.RemoveAt(i);
                            data.dirty_chgs = true;
                        }
                    }
                    return 0;
                }
                else if (rectype == PeDatabase.PEDATABASE_RECDEPS)
                {
                    if (data.vec_deps != null)
                    {
                        PeDatabaseKeyCode c = (PeDatabaseKeyCode)key;
                        PeFactoryObjDeprecated a;
                        a = new PeFactoryObjDeprecated(objtype, c.code, 0);
                        i = data.vec_deps.BinarySearch(a, new PeDBobjeditCompareDeprecated());
                        if (i >= 0)
                        {
                            data.vec_deps.RemoveAt(i);
                            data.dirty_deps = true;
                        }
                    }
                    return 0;
                }
                else if (rectype == PeDatabase.PEDATABASE_RECSYNS)
                {
                    if (data.vec_syns != null)
                    {
                        PeDatabaseKeyName n = (PeDatabaseKeyName)key;
                        PeFactoryObjSynonym a;
                        // Unlike the preferred-name lookup in Search, this probe carries no
                        // authority, only the name.
                        a = new PeFactoryObjSynonym(objtype, n.name, null, null, false);
                        i = data.vec_syns.BinarySearch(a, new PeDBobjeditCompareSynonymS());
                        if (i >= 0)
                        {
                            data.vec_syns.RemoveAt(i);
                            data.dirty_syns = true;
                        }
                    }
                    return 0;
                }
            }
            return -1;
        }

        ///////////////////////////////////////////////////
        internal static int Count(PeDatabaseInfo db, int objtype, int rectype)
        {
            // Returns 0 for an unknown type, an unknown record kind, a null list and an empty list
            // alike, so callers cannot tell these cases apart.
            PeDBobjeditData data;
            data = PeDBobjeditUtils.findData(db, objtype);
            if (data != null)
            {
                if (rectype == PeDatabase.PEDATABASE_RECDATA)
                {
                    if (data.vec_data != null)
                        return (data.vec_data.Count);
                }
                else if (rectype == PeDatabase.PEDATABASE_RECCHGS)
                {
                    if (data.vec_chgs != null)
                        return (data.vec_chgs.Count);
                }
                else if (rectype == PeDatabase.PEDATABASE_RECDEPS)
                {
                    if (data.vec_deps != null)
                        return (data.vec_deps.Count);
                }
                else if (rectype == PeDatabase.PEDATABASE_RECSYNS)
                {
                    if (data.vec_syns != null)
                        return (data.vec_syns.Count);
                }
            }
            return 0;
        }


        internal static PeFactoryObj Index(PeDatabaseInfo db, int objtype, int rectype, int n)
        {
            // Positional access in the list's current sorted order, meant for loops from 0 to
            // Count - 1. Returns clone() of the entry rather than the stored reference. Returns
            // null for an n out of range, a missing list, or an unknown type or kind.
            PeDBobjeditData data;
            PeFactoryObj a = null;
            data = PeDBobjeditUtils.findData(db, objtype);
            if (data == null)
                return null;
            if (rectype == PeDatabase.PEDATABASE_RECDATA)
            {
                if (data.vec_data != null)
                    if (n >= 0 && n < data.vec_data.Count) a = data.vec_data[n];
            }
            else if (rectype == PeDatabase.PEDATABASE_RECCHGS)
            {
                if (data.vec_chgs != null)
                    if (n >= 0 && n < data.vec_chgs.Count) a = data.vec_chgs[n];
            }
            else if (rectype == PeDatabase.PEDATABASE_RECDEPS)
            {
                if (data.vec_deps != null)
                    if (n >= 0 && n < data.vec_deps.Count) a = data.vec_deps[n];
            }
            else if (rectype == PeDatabase.PEDATABASE_RECSYNS)
            {
                if (data.vec_syns != null)
                    if (n >= 0 && n < data.vec_syns.Count) a = data.vec_syns[n];
            }
            if (a != null)
            {
                return a.clone();
            }
            return (null);
        }

        ///////////////////////////////////////////////////
        internal static PeFactoryObj Search(PeDatabaseInfo db, int objtype, int rectype, PeDatabaseKey key, int keytype)
        {
            // Finds one entry by key and returns clone() of it, or null when nothing matches. A
            // key the list is sorted by is found with BinarySearch. Other keys (name, new code and
            // synonym name) are found by scanning from the start and taking the first match. A
            // keytype that does not fit the record kind finds nothing.
            PeDBobjeditData data;
            PeFactoryObj a = null;
            data = PeDBobjeditUtils.findData(db, objtype);
            if (data == null)
                return null;

            if (rectype == PeDatabase.PEDATABASE_RECDATA)
            {
                if (data.vec_data != null)
                {
                    if (keytype == PeDatabase.PE_KEY_BYCODE)
                    {
                        PeDatabaseKeyCode c = (PeDatabaseKeyCode)key;
                        // The probe carries objtype and the key's code, and is matched with the
                        // code comparer.
                        PeFactoryObj o = new PeFactoryObj(objtype);
                        o.mHdr.setCode(c.code, null, null);
                        int i = data.vec_data.BinarySearch(o, new PeDBobjeditCompareCode());
                        if (i >= 0)
                            a = data.vec_data[i];
                    }
                    else if (keytype == PeDatabase.PE_KEY_BYNAME)
                    {
                        PeDatabaseKeyName n = (PeDatabaseKeyName)key;
                        // Records are sorted by code, not by name, so a name lookup must scan. If
                        // several records share a name, the first one in code order wins.
                        for (int i = 0; i < data.vec_data.Count; i++)
                        {
                            if (PeString.equals(n.name, data.vec_data[i].mHdr.getName()))
                            {
                                a = data.vec_data[i];
                                break;
                            }
                        }

                    }
                    else if (keytype == PeDatabase.PE_KEY_BYTYPECODE)
                    {
                        PeDatabaseKeyTypeCode tc = (PeDatabaseKeyTypeCode)key;
                        PeFactoryObjMetadata m = new PeFactoryObjMetadata();
                        m.mHdr.setCode(tc.code, null, null);
                        m.mType = tc.type;
                        int i = data.vec_data.BinarySearch(m, new PeDBobjeditCompareTypeCode());
                        if (i >= 0)
                            a = data.vec_data[i];
                    }
                }
            }
            else if (rectype == PeDatabase.PEDATABASE_RECCHGS)
            {
                if (data.vec_chgs != null)
                {
                    // The key is cast before keytype is checked, so every lookup on change records
                    // needs a code key.
                    int code = ((PeDatabaseKeyCode)key).code;
                    if (keytype == PeDatabase.PE_KEY_BYCODECHANGES_BY_OLD)
                    {
                        //Old->New
                        PeFactoryObjCodechange o;
                        // The key goes into the constructor's second slot, the old code. The
                        // change comparer's BinarySearch matches on that slot.
                        o = new PeFactoryObjCodechange(0, code, 0);
                        int i = data.vec_chgs.BinarySearch(o, new PeDBobjeditCompareCodechange());
                        if (i >= 0)
                            a = data.vec_chgs[i];
                    }
                    else if (keytype == PeDatabase.PE_KEY_BYCODECHANGES_BY_NEW)
                    {
                        //New->Old
                        int i;
                        // New codes are not what the list is searched by, so this is a linear
                        // scan. The first change in list order with that new code is returned.
                        for (i = 0; i < data.vec_chgs.Count; i++)
                        {
                            if (code == data.vec_chgs[i].new_code)
                            {
                                a = data.vec_chgs[i];
                                break;
                            }
                        }
                    }
                }
            }
            else if (rectype == PeDatabase.PEDATABASE_RECDEPS)
            {
                // Deprecations answer only by-code lookups. Any other keytype leaves a null, so
                // the method returns null.
                if (data.vec_deps != null && keytype == PeDatabase.PE_KEY_BYCODE)
                {
                    int code = ((PeDatabaseKeyCode)key).code;
                    {
                        PeFactoryObjDeprecated o;
                        o = new PeFactoryObjDeprecated(objtype, code, 0);
                        int i = data.vec_deps.BinarySearch(o, new PeDBobjeditCompareDeprecated());
                        if (i >= 0)
                            a = data.vec_deps[i];
                    }
                }
            }
            else if (rectype == PeDatabase.PEDATABASE_RECSYNS)
            {
                if (data.vec_syns != null)
                {
                    if (keytype == PeDatabase.PE_KEY_BYSYNONYMS_BY_PREF || keytype == PeDatabase.PE_KEY_BYSYNONYMS_BY_SYN)
                    {
                        string name= ((PeDatabaseKeySynonym)key).name;
                        string auth= ((PeDatabaseKeySynonym)key).auth;
                        // i stays -1 when nothing matches, so the shared check below gives null.
                        int i = (-1);
                        if (keytype == PeDatabase.PE_KEY_BYSYNONYMS_BY_PREF)
                        {
                            PeFactoryObjSynonym o;
                            // Preferred-name lookup puts the name in the first name slot, along
                            // with the authority. It is found by BinarySearch with the list's sort
                            // comparer.
                            o = new PeFactoryObjSynonym(objtype, name, null, auth, false);
                            i = data.vec_syns.BinarySearch(o, new PeDBobjeditCompareSynonymS());
                        }
                        else
                        {
                            PeFactoryObjSynonym o;
                            // Synonym-name lookup puts the name in the second slot. Because the
                            // list is not searched by that slot, it scans with compareSynA and
                            // stops at the first zero result.
                            o = new PeFactoryObjSynonym(objtype, null, name, auth, false);
                            for (int j = 0; j < data.vec_syns.Count; j++)
                            {
                                if (PeDBobjeditUtils.compareSynA(o, data.vec_syns[j]) == 0)
                                {
                                    i = j;
                                    break;
                                }
                            }
                        }
                        if (i >= 0)
                            a = data.vec_syns[i];
                    }
                }
            }
            // Every branch that found an entry returns clone() of it, never the stored reference.
            if (a != null)
            {
                return a.clone();
            }
            return (null);
        }
        ///////////////////////////////////////////////////

    }
}
