using System.Collections.Generic;

namespace ESRI.ArcGIS.PE.DB.Builtin
{
    /// <summary>A record of the built-in database: a code and name that make a factory record.</summary>
    internal abstract class PeDBbuiltinObject
    {
        internal int mCode;
        internal string mName;

        internal abstract PeFactoryObj toObj();

        /// <summary>Sets the record's name and code, with the authority of the code's block.</summary>
        protected void setHeader(PeFactoryObj obj, int type)
        {
            PeFactoryCodeRangeEntry range = PeFactoryCodeRanges.getRange(type, mCode);
            obj.mHdr.setName(mName);
            obj.mHdr.setCode(mCode, range == null ? null : range.getAuthName(), range == null ? null : range.getAuthVersion());
        }
    }

    /// <summary>A definition string: the macro name of a code.</summary>
    internal class PeDBbuiltinDefEntry
    {
        internal int mCode;
        internal string mName;

        internal PeDBbuiltinDefEntry(int code, string name)
        {
            mCode = code;
            mName = name;
        }
    }

    internal class PeDBbuiltinAngunit : PeDBbuiltinObject
    {
        private readonly string mDisplay;
        private readonly string mPlural;
        private readonly string mAbbr;
        private readonly double mFactor;

        internal PeDBbuiltinAngunit(int code, string name, string display, string plural, string abbr, double factor)
        {
            mCode = code;
            mName = name;
            mDisplay = display;
            mPlural = plural;
            mAbbr = abbr;
            mFactor = factor;
        }

        internal override PeFactoryObj toObj()
        {
            PeFactoryObjAngunit obj = new PeFactoryObjAngunit();
            setHeader(obj, PeDefs.PE_TYPE_ANGUNIT);
            obj.mDisplay = mDisplay;
            obj.mPlural = mPlural;
            obj.mAbbr = mAbbr;
            obj.mFactor = mFactor;
            return obj;
        }
    }

    /// <summary>A linear unit, made from a row of the linear unit table (PeLinunitTbl).</summary>
    internal class PeDBbuiltinLinunit : PeDBbuiltinObject
    {
        private readonly double mFactor;

        internal PeDBbuiltinLinunit(PeUnitTblEntry entry)
        {
            mCode = entry.code;
            mName = entry.name;
            mFactor = entry.value;
        }

        internal override PeFactoryObj toObj()
        {
            PeFactoryObjLinunit obj = new PeFactoryObjLinunit();
            setHeader(obj, PeDefs.PE_TYPE_LINUNIT);
            obj.mFactor = mFactor;
            return obj;
        }
    }

    /// <summary>A spheroid, made from a row of the spheroid table (PeSpheroidTbl).</summary>
    internal class PeDBbuiltinSpheroid : PeDBbuiltinObject
    {
        private readonly double mAxis;
        private readonly double mFlattening;

        internal PeDBbuiltinSpheroid(PeSpheroidTblEntry entry)
        {
            mCode = entry.code;
            mName = entry.name;
            mAxis = entry.axis;
            mFlattening = entry.flat;
        }

        internal override PeFactoryObj toObj()
        {
            PeFactoryObjSpheroid obj = new PeFactoryObjSpheroid();
            setHeader(obj, PeDefs.PE_TYPE_SPHEROID);
            obj.mAxis = mAxis;
            obj.mFlattening = mFlattening;
            return obj;
        }
    }

    internal class PeDBbuiltinGeogcs : PeDBbuiltinObject
    {
        private readonly int mDatum;
        private readonly int mPrimem;
        private readonly int mAngunit;

        internal PeDBbuiltinGeogcs(int code, string name, int datum, int primem, int angunit)
        {
            mCode = code;
            mName = name;
            mDatum = datum;
            mPrimem = primem;
            mAngunit = angunit;
        }

        internal override PeFactoryObj toObj()
        {
            PeFactoryObjGeogcs obj = new PeFactoryObjGeogcs();
            setHeader(obj, PeDefs.PE_TYPE_GEOGCS);
            obj.mMacroDatum = mDatum;
            obj.mMacroPrimem = mPrimem;
            obj.mMacroAngunit = mAngunit;
            return obj;
        }
    }

    /// <summary>A projected system: its geographic system, projection, linear unit and parameters (code, value).</summary>
    internal class PeDBbuiltinProjcs : PeDBbuiltinObject
    {
        private readonly int mGeogcs;
        private readonly int mProjection;
        private readonly int mLinunit;
        private readonly double[] mParams;

        internal PeDBbuiltinProjcs(int code, string name, int geogcs, int projection, int linunit, params double[] codesAndValues)
        {
            mCode = code;
            mName = name;
            mGeogcs = geogcs;
            mProjection = projection;
            mLinunit = linunit;
            mParams = codesAndValues;
        }

        internal override PeFactoryObj toObj()
        {
            PeFactoryObjProjcs obj = new PeFactoryObjProjcs();
            setHeader(obj, PeDefs.PE_TYPE_PROJCS);
            obj.mMacroGeogcs = mGeogcs;
            obj.mMacroProjection = mProjection;
            obj.mMacroLinunit = mLinunit;
            for (int i = 0; i + 1 < mParams.Length; i += 2)
            {
                obj.mParams[i / 2] = new PeFactoryObjParameter((int)mParams[i], mParams[i + 1]);
            }
            return obj;
        }
    }

    /// <summary>
    /// The built-in database: the records compiled into the library, by object kind. It is
    /// read-only, so the maintenance routines fail.
    /// </summary>
    internal class PeDBbuiltin
    {
        private static Dictionary<int, PeDBbuiltinObject[]> data;
        private static Dictionary<int, Dictionary<int, PeDBbuiltinObject>> byCode;
        private static KeyValuePair<int, PeDBbuiltinDefEntry[]>[] defstrings;

        private static void initData()
        {
            if (data != null)
            {
                return;
            }
            List<PeDBbuiltinObject> linunits = new List<PeDBbuiltinObject>();
            foreach (PeUnitTblEntry e in PeLinunitTbl.list)
            {
                linunits.Add(new PeDBbuiltinLinunit(e));
            }
            List<PeDBbuiltinObject> spheroids = new List<PeDBbuiltinObject>();
            foreach (PeSpheroidTblEntry e in PeSpheroidTbl.list)
            {
                spheroids.Add(new PeDBbuiltinSpheroid(e));
            }
            Dictionary<int, PeDBbuiltinObject[]> d = new Dictionary<int, PeDBbuiltinObject[]>();
            d[PeDefs.PE_TYPE_GEOGCS] = PeDBbuiltinGeogcsDat.getList();
            d[PeDefs.PE_TYPE_PROJCS] = PeDBbuiltinProjcsDat.getList();
            d[PeDefs.PE_TYPE_DATUM] = PeDBbuiltinDatumDat.getList();
            d[PeDefs.PE_TYPE_SPHEROID] = spheroids.ToArray();
            d[PeDefs.PE_TYPE_PRIMEM] = PeDBbuiltinPrimemDat.getList();
            d[PeDefs.PE_TYPE_ANGUNIT] = PeDBbuiltinAngunitDat.getList();
            d[PeDefs.PE_TYPE_LINUNIT] = linunits.ToArray();
            byCode = new Dictionary<int, Dictionary<int, PeDBbuiltinObject>>();
            foreach (KeyValuePair<int, PeDBbuiltinObject[]> kv in d)
            {
                Dictionary<int, PeDBbuiltinObject> codes = new Dictionary<int, PeDBbuiltinObject>();
                foreach (PeDBbuiltinObject o in kv.Value)
                {
                    codes[o.mCode] = o;
                }
                byCode[kv.Key] = codes;
            }
            defstrings = new KeyValuePair<int, PeDBbuiltinDefEntry[]>[]
            {
                new KeyValuePair<int, PeDBbuiltinDefEntry[]>(PeDefs.PE_TYPE_ANGUNIT, PeDBbuiltinAngunitDef.getList()),
                new KeyValuePair<int, PeDBbuiltinDefEntry[]>(PeDefs.PE_TYPE_LINUNIT, PeDBbuiltinLinunitDef.getList()),
                new KeyValuePair<int, PeDBbuiltinDefEntry[]>(PeDefs.PE_TYPE_GEOGTRAN, PeDBbuiltinGeogtranDef.getList()),
                new KeyValuePair<int, PeDBbuiltinDefEntry[]>(PeDefs.PE_TYPE_VERTCS, PeDBbuiltinVertcsDef.getList()),
                new KeyValuePair<int, PeDBbuiltinDefEntry[]>(PeDefs.PE_TYPE_VDATUM, PeDBbuiltinVDatumDef.getList()),
                new KeyValuePair<int, PeDBbuiltinDefEntry[]>(PeDefs.PE_TYPE_HVCOORDSYS, PeDBbuiltinHVCoordsysDef.getList()),
                new KeyValuePair<int, PeDBbuiltinDefEntry[]>(PeDefs.PE_TYPE_METHOD, PeDBbuiltinMethodDef.getList()),
                new KeyValuePair<int, PeDBbuiltinDefEntry[]>(PeDefs.PE_TYPE_PARAMETER, PeDBbuiltinParameterDef.getList()),
            };
            data = d;
        }

        internal static int Open(PeDatabaseInfo db)
        {
            initData();
            // Objects of the built-in database are permanent unless the definition said otherwise.
            if (db.dbStatus == 0)
            {
                db.dbStatus = PeObject.PE_OBJECT_STATUS_PERMANENT;
            }
            db.dbData = data;
            return 0;
        }

        internal static void Close(PeDatabaseInfo db)
        {
            db.dbData = null;
        }

        internal static int Mask(PeDatabaseInfo db)
        {
            initData();
            int mask = PeDefs.PE_TYPE_DEFSTRING;
            foreach (int type in data.Keys)
            {
                mask |= type;
            }
            return mask & db.dbMask;
        }

        internal static int Create(PeDatabaseInfo db, int objtype, int rectype) { return -1; }
        internal static int Delete(PeDatabaseInfo db, int objtype, int rectype) { return -1; }
        internal static int Flush(PeDatabaseInfo db, int objtype, int rectype) { return -1; }
        internal static int Addrec(PeDatabaseInfo db, int objtype, int rectype, PeFactoryObj obj) { return -1; }
        internal static int Updrec(PeDatabaseInfo db, int objtype, int rectype, PeFactoryObj obj) { return -1; }
        internal static int Delrec(PeDatabaseInfo db, int objtype, int rectype, PeDatabaseKey key) { return -1; }

        internal static int Count(PeDatabaseInfo db, int objtype, int rectype)
        {
            initData();
            PeDBbuiltinObject[] list;
            if (rectype == PeDatabase.DB_REC_OBJ && data.TryGetValue(objtype, out list))
            {
                return list.Length;
            }
            return 0;
        }

        internal static PeFactoryObj Index(PeDatabaseInfo db, int objtype, int rectype, int index)
        {
            initData();
            PeDBbuiltinObject[] list;
            if (rectype == PeDatabase.DB_REC_OBJ && data.TryGetValue(objtype, out list) && index >= 0 && index < list.Length)
            {
                return list[index].toObj();
            }
            return null;
        }

        internal static PeFactoryObj Search(PeDatabaseInfo db, int objtype, int rectype, PeDatabaseKey key, int keytype)
        {
            initData();
            if (objtype == PeDefs.PE_TYPE_DEFSTRING)
            {
                return rectype == PeDatabase.DB_REC_OBJ ? searchDefstring(key, keytype) : null;
            }
            if (rectype == PeDatabase.DB_REC_CHG)
            {
                return searchChange(objtype, key, keytype);
            }
            if (rectype != PeDatabase.DB_REC_OBJ)
            {
                return null;
            }
            PeDBbuiltinObject[] list;
            if (!data.TryGetValue(objtype, out list))
            {
                return null;
            }
            if (keytype == PeDatabase.DB_KEY_CODE)
            {
                PeDBbuiltinObject o;
                return byCode[objtype].TryGetValue(((PeDatabaseKeyCode)key).code, out o) ? o.toObj() : null;
            }
            if (keytype == PeDatabase.DB_KEY_NAME)
            {
                string name = ((PeDatabaseKeyName)key).name;
                foreach (PeDBbuiltinObject o in list)
                {
                    if (PeString.equals(name, o.mName))
                    {
                        return o.toObj();
                    }
                }
            }
            return null;
        }

        private static PeFactoryObj searchDefstring(PeDatabaseKey key, int keytype)
        {
            foreach (KeyValuePair<int, PeDBbuiltinDefEntry[]> kv in defstrings)
            {
                foreach (PeDBbuiltinDefEntry e in kv.Value)
                {
                    bool match = false;
                    if (keytype == PeDatabase.DB_KEY_NAME)
                    {
                        match = PeString.equals(((PeDatabaseKeyName)key).name, e.mName);
                    }
                    else if (keytype == PeDatabase.DB_KEY_TYPECODE)
                    {
                        PeDatabaseKeyTypeCode tc = (PeDatabaseKeyTypeCode)key;
                        match = (tc.type & kv.Key) != 0 && tc.code == e.mCode;
                    }
                    if (match)
                    {
                        PeFactoryObjDefstring obj = new PeFactoryObjDefstring();
                        obj.mHdr.setName(e.mName);
                        obj.type = kv.Key;
                        obj.code = e.mCode;
                        return obj;
                    }
                }
            }
            return null;
        }

        /// <summary>A retired code of a projected system and the code that replaced it.</summary>
        private static PeFactoryObj searchChange(int objtype, PeDatabaseKey key, int keytype)
        {
            int[][] list = objtype == PeDefs.PE_TYPE_PROJCS ? PeDBbuiltinProjcsChg.getList() : null;
            PeDatabaseKeyCode k = key as PeDatabaseKeyCode;
            if (list == null || k == null)
            {
                return null;
            }
            foreach (int[] row in list)
            {
                if ((keytype == PeDatabase.DB_KEY_CODE_OLD && row[0] == k.code) || (keytype == PeDatabase.DB_KEY_CODE_NEW && row[1] == k.code))
                {
                    return new PeFactoryObjCodechange(objtype, row[0], row[1]);
                }
            }
            return null;
        }
    }
}
