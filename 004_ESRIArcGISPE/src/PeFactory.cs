namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Makes projection engine objects from the codes of the open databases (see PeDatabase): a
    /// code's record is found and built with the objects its macros name.
    /// </summary>
    public class PeFactory
    {
        public static PeGeogcs geogcs(int code)
        {
            return PeFactoryCreate.create(PeDefs.PE_TYPE_GEOGCS, code) as PeGeogcs;
        }

        public static PeProjcs projcs(int code)
        {
            return PeFactoryCreate.create(PeDefs.PE_TYPE_PROJCS, code) as PeProjcs;
        }

        public static PeVertcs vertcs(int code)
        {
            return PeFactoryCreate.create(PeDefs.PE_TYPE_VERTCS, code) as PeVertcs;
        }

        public static PeGeogtran geogtran(int code)
        {
            return PeFactoryCreate.create(PeDefs.PE_TYPE_GEOGTRAN, code) as PeGeogtran;
        }

        public static PeVerttran verttran(int code)
        {
            return PeFactoryCreate.create(PeDefs.PE_TYPE_VERTTRAN, code) as PeVerttran;
        }

        /// <summary>The metadata (area of use) of the object of a kind (PE_TYPE_*) and code, or null.</summary>
        public static PeMetadata metadata(int type, int code)
        {
            return PeFactoryCreate.createMetadata(type, code);
        }

        /// <summary>
        /// The factory code of an object: its own code when it has one, else the code of the record
        /// of the same kind and name that builds an equal object; 0 when there is none.
        /// </summary>
        public static int getCode(PeObject obj)
        {
            if (obj == null)
            {
                return 0;
            }
            if (obj.getCode() > 0)
            {
                return obj.getCode();
            }
            PeFactoryObj record = PeFactoryFind.find(PeRefcode.PE_REFCODE_ANYTHING, obj.getType(), new PeDatabaseKeyName(obj.getName()), PeFactoryFind.PE_FIND_FACTORY);
            if (record != null)
            {
                PeObject made = PeFactoryCreateObj.create(record);
                if (made != null && made.isEqual(obj))
                {
                    return record.mHdr.getCode();
                }
            }
            return 0;
        }
    }

    /// <summary>A database record of an object: its header and the codes (macros) of its parts.</summary>
    public class PeFactoryObj
    {
        internal PeHeader mHdr;

        public virtual PeFactoryObj clone()
        {
            return new PeFactoryObj { mHdr = mHdr.clone() };
        }
    }

    public class PeFactoryObjProjcs : PeFactoryObj
    {
        public int mMacroGeogcs;
        public int mMacroProjection;
        public int mMacroLinunit;
        public PeFactoryObjParameter[] mParams;

        public PeFactoryObjProjcs()
        {
            mHdr = new PeHeader(PeFactoryType.PROJCS);
            mParams = new PeFactoryObjParameter[PeDefs.PE_PARM_MAX];
        }

        public override PeFactoryObj clone()
        {
            PeFactoryObjProjcs p = new PeFactoryObjProjcs();
            p.mHdr = mHdr.clone();
            p.mMacroGeogcs = mMacroGeogcs;
            p.mMacroProjection = mMacroProjection;
            p.mMacroLinunit = mMacroLinunit;
            for (int i = 0; i < PeDefs.PE_PARM_MAX; i++)
            {
                p.mParams[i] = mParams[i] == null ? null : mParams[i].clone();
            }
            return p;
        }
    }

    public class PeFactoryObjDatum : PeFactoryObj
    {
        public int mMacroSpheroid;

        public PeFactoryObjDatum()
        {
            mHdr = new PeHeader(PeFactoryType.DATUM);
        }

        public override PeFactoryObj clone()
        {
            return new PeFactoryObjDatum { mHdr = mHdr.clone(), mMacroSpheroid = mMacroSpheroid };
        }
    }

    public class PeFactoryObjPrimem : PeFactoryObj
    {
        public double mLongitude;

        public PeFactoryObjPrimem()
        {
            mHdr = new PeHeader(PeFactoryType.PRIMEM);
        }

        public override PeFactoryObj clone()
        {
            return new PeFactoryObjPrimem { mHdr = mHdr.clone(), mLongitude = mLongitude };
        }
    }

    /// <summary>The area of use of an object: its kind, the extent in degrees, accuracy and area code.</summary>
    public class PeFactoryObjMetadata : PeFactoryObj
    {
        public int mType;
        public double mLlon;
        public double mSlat;
        public double mRlon;
        public double mNlat;
        public double mPrimem;
        public double mFactor;
        public double mAccuracy;
        public int mAreacode;

        public PeFactoryObjMetadata()
        {
            mHdr = new PeHeader(PeFactoryType.METADATA);
        }

        public override PeFactoryObj clone()
        {
            return (PeFactoryObjMetadata)MemberwiseClone();
        }
    }

    /// <summary>A synonym record: another name of an object and its preferred name.</summary>
    public class PeFactoryObjSynonym : PeFactoryObj
    {
        public string syn_name;
        public string act_name;
        public string auth_name;
        public bool mistake;

        public PeFactoryObjSynonym(int type, string syn, string act, string auth, bool mistake)
        {
            mHdr = new PeHeader(type);
            syn_name = syn;
            act_name = act;
            auth_name = auth;
            this.mistake = mistake;
        }

        public override PeFactoryObj clone()
        {
            return new PeFactoryObjSynonym(mHdr.getType(), syn_name, act_name, auth_name, mistake) { mHdr = mHdr.clone() };
        }
    }

    /// <summary>Finds a record in the open databases, following a code that has changed to its new code.</summary>
    public class PeFactoryFind
    {
        // Which records a search is for; every open database is searched whatever the flags.
        public const int PE_FIND_FACTORY = 1;
        public const int PE_FIND_FACTORY_METADATA = 2;
        public const int PE_FIND_EXTENSION = 4;
        public const int PE_FIND_COMMON = 8;

        internal static PeFactoryObj find(int refcode, int type, PeDatabaseKey key, int flags)
        {
            int keytype;
            if (key is PeDatabaseKeyTypeCode)
            {
                keytype = PeDatabase.DB_KEY_TYPECODE;
            }
            else if (key is PeDatabaseKeyName)
            {
                keytype = PeDatabase.DB_KEY_NAME;
            }
            else
            {
                keytype = PeDatabase.DB_KEY_CODE;
            }
            PeFactoryObj obj = PeDatabase.Search(0, null, type, PeDatabase.DB_REC_OBJ, key, keytype);
            if (obj == null && keytype == PeDatabase.DB_KEY_CODE)
            {
                PeFactoryObjCodechange change = PeDatabase.Search(0, null, type, PeDatabase.DB_REC_CHG, key, PeDatabase.DB_KEY_CODE_OLD) as PeFactoryObjCodechange;
                if (change != null)
                {
                    obj = PeDatabase.Search(0, null, type, PeDatabase.DB_REC_OBJ, new PeDatabaseKeyCode(change.new_code), PeDatabase.DB_KEY_CODE);
                }
            }
            return obj;
        }
    }

    /// <summary>Builds the object of a record, making each part it names from its own record.</summary>
    internal class PeFactoryCreateObj
    {
        internal static PeObject create(PeFactoryObj obj)
        {
            PeObject result = null;
            try
            {
                result = build(obj);
            }
            catch (PeProjectionException)
            {
                result = null;
            }
            if (result != null)
            {
                PeHeader hdr = obj.mHdr;
                result.mHdr.setCode(hdr.getCode(), hdr.getAuthName(), hdr.getAuthVersion());
                result.mHdr.setStatus(hdr.getStatus());
            }
            return result;
        }

        private static PeObject part(int type, int code)
        {
            PeObject p = PeFactoryCreate.create(type, code);
            if (p == null)
            {
                throw new PeProjectionException("PeFactoryCreateObj.create()", 311, PeConvert.itoa(code));
            }
            return p;
        }

        private static PeObject build(PeFactoryObj obj)
        {
            string name = obj.mHdr.getName();
            if (obj is PeFactoryObjGeogcs)
            {
                PeFactoryObjGeogcs g = (PeFactoryObjGeogcs)obj;
                return new PeGeogcs(name, (PeDatum)part(PeDefs.PE_TYPE_DATUM, g.mMacroDatum), (PePrimem)part(PeDefs.PE_TYPE_PRIMEM, g.mMacroPrimem), (PeAngunit)part(PeDefs.PE_TYPE_ANGUNIT, g.mMacroAngunit));
            }
            if (obj is PeFactoryObjProjcs)
            {
                PeFactoryObjProjcs p = (PeFactoryObjProjcs)obj;
                PeProjListEntry projection = PeProjList.getEntry(p.mMacroProjection);
                if (projection == null)
                {
                    return null;
                }
                PeParameter[] parameters = new PeParameter[PeDefs.PE_PARM_MAX];
                foreach (PeFactoryObjParameter fp in p.mParams)
                {
                    if (fp != null)
                    {
                        PeParameter parameter = PeParmList.getParameter(fp.mCode);
                        if (parameter == null)
                        {
                            return null;
                        }
                        parameter.setValue(fp.mValue);
                        parameters[parameter.getIndex()] = parameter;
                    }
                }
                return new PeProjcs(name, (PeGeogcs)part(PeDefs.PE_TYPE_GEOGCS, p.mMacroGeogcs), new PeProjection(projection.mName), parameters, (PeLinunit)part(PeDefs.PE_TYPE_LINUNIT, p.mMacroLinunit));
            }
            if (obj is PeFactoryObjDatum)
            {
                return new PeDatum(name, (PeSpheroid)part(PeDefs.PE_TYPE_SPHEROID, ((PeFactoryObjDatum)obj).mMacroSpheroid));
            }
            if (obj is PeFactoryObjSpheroid)
            {
                PeFactoryObjSpheroid s = (PeFactoryObjSpheroid)obj;
                return new PeSpheroid(name, s.mAxis, s.mFlattening);
            }
            if (obj is PeFactoryObjPrimem)
            {
                return new PePrimem(name, ((PeFactoryObjPrimem)obj).mLongitude);
            }
            if (obj is PeFactoryObjAngunit)
            {
                PeFactoryObjAngunit a = (PeFactoryObjAngunit)obj;
                return new PeAngunit(name, a.mDisplay, a.mPlural, a.mAbbr, a.mFactor);
            }
            if (obj is PeFactoryObjLinunit)
            {
                PeFactoryObjLinunit l = (PeFactoryObjLinunit)obj;
                return new PeLinunit(name, l.mDisplay, l.mPlural, l.mAbbr, l.mFactor);
            }
            if (obj is PeFactoryObjMetadata)
            {
                PeFactoryObjMetadata m = (PeFactoryObjMetadata)obj;
                return new PeMetadata(name, new PeGCSExtent(m.mSlat, m.mLlon, m.mNlat, m.mRlon, m.mPrimem, m.mFactor), m.mAccuracy, m.mAreacode);
            }
            return null;
        }
    }
}
