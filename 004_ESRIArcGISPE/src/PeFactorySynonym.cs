/*
 * Wraps the result of a synonym lookup in the PE database: the two static lookups build a
 * name-and-authority key, run PeDatabase.Search, and copy the four fields of the
 * PeFactoryObjSynonym it returns into a new PeFactorySynonym whose fields only getters expose.
 * PeFactoryObjCodechange is a factory object holding an old and a new code.
 */
using System;

namespace ESRI.ArcGIS.PE {
    public class PeFactorySynonym {
        String synName;
        String actName;
        String authName;
        bool mistake;

        public  PeFactorySynonym(String syn, String act, String auth, bool m) {
		    synName		= syn;
		    actName		= act;
		    authName		= auth;
		    mistake		= m;
	    }

	    public String getSynName() {
		    return synName;
	    }
	    public String getActName() {
		    return actName;
	    }
	    public String getAuthName() {
		    return authName;
	    }
	    public  bool getMistake() {
		    return mistake;
	    }
	    public static PeFactorySynonym lookupBySynonym(int type, String name, String auth) {
		    if (name == null) {
			    return null;
		    }
		    PeDatabaseKeySynonym keyp = new PeDatabaseKeySynonym(name, auth);
		    PeFactoryObj found = PeDatabase.Search(0, null, type, 4, keyp, 4);
		    if (found == null) {
			    return null;
		    }

		    /* Found it.
		    */
            PeFactoryObjSynonym obj = (PeFactoryObjSynonym)found;
            // The cast assumes the search returns a PeFactoryObjSynonym; any other subtype throws
            // InvalidCastException.
            return new PeFactorySynonym(obj.syn_name,obj.act_name,obj.auth_name,obj.mistake);
	    }


	    /// <summary>
	    /// Same null check, key and search as lookupBySynonym; only the final argument to
	    /// PeDatabase.Search differs, 5 instead of 4.
	    /// </summary>
	    public static PeFactorySynonym lookupByName(int type, String name, String auth) {
		    if (name == null) {
			    return null;
		    }
		    PeDatabaseKeySynonym keyp = new PeDatabaseKeySynonym(name, auth);
		    PeFactoryObj found = PeDatabase.Search(0, null, type, 4, keyp,
			    5);
		    if (found == null) {
			    return null;
		    }

		    /* Found it.
		    */
	        PeFactoryObjSynonym obj = (PeFactoryObjSynonym)found;
            return new PeFactorySynonym(obj.syn_name, obj.act_name, obj.auth_name, obj.mistake);
	    }
    }

    public class PeFactoryObjCodechange : PeFactoryObj {
        public int old_code;
        public int new_code;

        public PeFactoryObjCodechange(int type, int old_code, int new_code)    {
             mHdr = new PeHeader(type);
            this.old_code =old_code;
            this.new_code = new_code;
	    }

        public override PeFactoryObj clone()
        {
		    // The constructor builds a fresh header from the type alone; the initializer then
		    // swaps in a clone of the whole header, so header state beyond the type is kept.
		    return new PeFactoryObjCodechange(mHdr.getType(), old_code, new_code) {mHdr=mHdr.clone()};
        }
    }
}
