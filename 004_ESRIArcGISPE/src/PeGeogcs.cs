using System;

namespace ESRI.ArcGIS.PE {
/// <summary>
/// The PE geogcs class.
/// </summary>
public class PeGeogcs : PeCoordsys
{
    /// <summary>
    /// Simple constructor.
    /// It initializes the fields of the geogcs.
    /// </summary>
    internal PeGeogcs() {init();}

    /// <summary>
    /// Simple constructor.
    /// It initializes the name, primem and angunit fields of the geogcs.
    /// It also initializes the datum.
    /// </summary>
    /// <param name="name">the name of the geographic coordinate system.</param>
    /// <param name="datum">a reference to the datum class object.</param>
    /// <param name="primem">a reference to the prime meridian class object.</param>
    /// <param name="angunit">a reference to the angunit class object.</param>
    public PeGeogcs(string name, PeDatum datum, PePrimem primem, PeAngunit angunit)
    {
        // Names of 80 characters or more are rejected before anything is allocated, so a failed
        // call leaves no partly built object behind.
        if(name != null && name.Length >= 80) {
            throw new PeProjectionException("PeGeogcs()",
                                            354,
                                            name);
        }
        if(datum==null){
            throw new PeProjectionException("PeGeogcs()",
                                            334);
        }
        if(primem==null){
            throw new PeProjectionException("PeGeogcs()",
                                            329);
        }
        if(angunit==null){
            throw new PeProjectionException("PeGeogcs()",
                                            322);
        }

        // init() must run before the header is touched, because it is what creates mHdr.
        init();

        // The given name is passed through the geogcs synonym list, so getName() may return a
        // different spelling from the one supplied.
        mHdr.setName(PeSynonym.lookup(name, PeGeogcsSyns.getList()));
        // Status 1 marks an object built from arguments; parse() sets 2 for one read from text.
        mHdr.setStatus(1);
        mAuthority = null;

        // The datum, primem and angunit are stored as given, not copied, so later changes to them
        // by the caller show through here.
        mDatum   = datum;
        mPrimem  = primem;
        mAngunit = angunit;
    }

    /// <summary>
    /// Alternate constructor that returns a reference
    /// to a PE geogcs object or null if failed.
    /// </summary>
    /// <param name="name">the name of the geographic coordinate system.</param>
    /// <param name="datum">a reference to the datum class object.</param>
    /// <param name="primem">a reference to the prime meridian class object.</param>
    /// <param name="angunit">a reference to the angular unit class object.</param>
    /// <returns>A handle to the created geographic coordinate system, null if failed.</returns>
    public static PeGeogcs fromArgs(string name, PeDatum datum, PePrimem primem, PeAngunit angunit)
    {
        PeGeogcs geogcs = null;
        try{
             // Any PeProjectionException from the constructor becomes a null return; other
             // exception types still propagate.
             geogcs = new PeGeogcs(name, datum, primem, angunit);
        }catch(PeProjectionException){
             geogcs = null;
        }
        return geogcs;
    }

    /// <summary>
    /// Static method to create a geogcs from a well known string.
    /// </summary>
    /// <param name="str">the string to be parsed.</param>
    /// <returns>A reference to the created geogcs, null if failed.</returns>
    static public PeGeogcs fromString(string str)
    {
        PeGeogcs geogcs = null;
        try{
            // A null string is turned into an exception so that it reaches the same catch and also
            // yields null.
            if(str == null) {
                throw new PeProjectionException("PeGeogcs.fromString()",
                                                456);
            }
            PeTokenList tl = new PeTokenList();
            // Only a token list that parses with code 0 is used; any other code leaves geogcs null
            // without throwing.
            if (tl.parse(str, PeDefinition.PE_TAG_GEOGCS) == 0){
                geogcs = new PeGeogcs();
                geogcs.parse(tl, 0);
                // The token list is deleted only on success; if parse() throws, Delete is skipped
                // and null is returned.
                tl.Delete();
            }
        }catch(PeProjectionException){
            geogcs = null;
        }
        return geogcs;
    }

    /// <summary>
    /// Creates a deep copy of this geogcs.
    /// </summary>
    /// <returns>A handle to the the newly created copy of this geogcs.</returns>
    public override PeObject clone()
    {
        // Each part is cloned, so the copy shares no mutable part with this object. Datum, primem
        // and angunit must be non-null here.
        PeGeogcs geogcs = new PeGeogcs();

        geogcs.mHdr = mHdr.clone();

        geogcs.mAuthority = mAuthority==null? null: (PeAuthority)mAuthority.clone();
        geogcs.mMetadata  = mMetadata==null? null: (PeMetadata)mMetadata.clone();
        geogcs.mDatum   = (PeDatum  )mDatum.clone();
        geogcs.mPrimem  = (PePrimem )mPrimem.clone();
        geogcs.mAngunit = (PeAngunit)mAngunit.clone();

        return geogcs;
    }

    /// <summary>
    /// Creates a deep copy of this geogcs with a specified angunit
    /// and returns a reference to the copy.
    /// </summary>
    /// <param name="angunit">a handle to the new angunit.</param>
    /// <returns>A deep copy of this geogcs with a new angunit, or null if failed.</returns>
    public PeGeogcs cloneAlterUnits(PeAngunit angunit)
    {
        if(angunit == null) {
            return (PeGeogcs)this.clone();
        }
        // Authority is not copied, since it may not match the new unit. getAuth() on the copy can
        // still rebuild one from the cloned header code.
        PeGeogcs geogcs = new PeGeogcs();

        geogcs.mHdr = mHdr.clone();

        geogcs.mMetadata  = mMetadata==null? null: (PeMetadata)mMetadata.clone();
        geogcs.mDatum   = (PeDatum  )mDatum.clone();
        geogcs.mPrimem  = (PePrimem )mPrimem.clone();
        geogcs.mAngunit = (PeAngunit)angunit.clone();

        return geogcs;
    }

    /// <summary>
    /// Deletes the geogcs and all of the memory
    /// associated with it.
    /// </summary>
    public override void Delete()
    {
        // Every part is released and set to null, so the object cannot be used after Delete.
        mHdr.Delete();     mHdr = null;

        if(mAuthority != null){mAuthority.Delete();}  mAuthority = null;
        if(mMetadata != null){mMetadata.Delete();}  mMetadata = null;
        if(mDatum != null){mDatum.Delete();}  mDatum = null;
        if(mPrimem != null){mPrimem.Delete();}  mPrimem = null;
        if(mAngunit != null){mAngunit.Delete();}  mAngunit = null;
    }

    /// <summary>
    /// Determines if this geographic coordinate system is equal
    /// to one coordsys object instance.
    /// </summary>
    /// <returns>true if equal, false if not.</returns>
    public bool isEqual(PeCoordsys coordsys)
    {
        // The is-check already rejects null; the explicit null test changes nothing.
        return (coordsys != null && coordsys is PeGeogcs) && isEqual((PeGeogcs)coordsys);
    }

    /// <summary>
    /// Determines if this geographic coordinate system is equal
    /// to one geogcs object instance.
    /// </summary>
    /// <returns>true if equal, false if not.</returns>
    public bool isEqual(PeGeogcs geogcs)
    {
        // Names are compared as strings after synonym lookup. Authority and metadata take no part
        // in equality.
        if(geogcs != null && PeString.equals(getName(), geogcs.getName()) && mDatum.isEqual(geogcs.getDatum()) && mPrimem.isEqual(geogcs.getPrimem()) && mAngunit.isEqual(geogcs.getUnit())) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Determines if two geographic coordinate systems are equal.
    /// </summary>
    /// <returns>true if equal, false if not.</returns>
    public override bool isEqual(PeObject peobject)
    {
        return (peobject != null && peobject is PeGeogcs) && isEqual((PeGeogcs)peobject);
    }

    /// <summary>
    /// Constructs a well known string from a geogcs.
    /// </summary>
    /// <returns>A reference to the string if succesful, null otherwise.</returns>
    public override string toString()
    {
        return toString(0);
    }

    /// <summary>
    /// Constructs a well known string from a geogcs.
    /// </summary>
    /// <param name="mode">whether to include authority or not.</param>
    /// <returns>A reference to the string if succesful, null otherwise.</returns>
    public override string toString(int mode)
    {
        // Mode bits: 2 keeps authority and passes the bits on. 1 alone adds authority but clears
        // bits 1 and 2 for the nested parts, so they omit theirs. 16384 suppresses metadata.
        int mode2 = (int)mode;

        PeAuthority auth = null;
        if((mode2 & 2) != 0) auth = getAuth();
        else if ((mode2 & 1) != 0) {auth = getAuth(); mode2 &= ~3;}

        // Parts are written in the fixed order datum, primem, unit, then optional metadata and
        // authority. parse() accepts any order.
        string buff = PeDefinition.PE_TAG_GEOGCS.ToUpper() + "[\"" + getName() + "\"," +
            mDatum.toString(mode2) + "," + mPrimem.toString(mode2) + "," + mAngunit.toString(mode2);
        if((mMetadata != null) && ((mode2 & 16384)==0)) {
            buff = buff + "," + mMetadata.toString(mode2);
        }
        if(auth != null) {
            buff = buff + "," + auth.toString(mode2);
        }
        buff = buff + "]";

        return buff;
    }

    /// <summary>
    /// Gets the authority of this geographic coordinate system,
    /// or null if no authority.
    /// </summary>
    /// <returns>A reference to the authority of the geogcs.</returns>
    public override PeAuthority getAuth()
    {
        if(mAuthority != null) return mAuthority;
        
        // With no stored authority, one is built lazily from a positive header code and cached. A
        // later call returns the cached value, or retries if construction failed.
        if (mHdr.getCode() > 0)
        {
            try {
                mAuthority = new PeAuthority(mHdr);
            } catch(PeProjectionException) {
                mAuthority = null;
            }

            return mAuthority;
        }

        return null;
    }

    /// <summary>
    /// Sets the authority of this geographic coordinate system.
    /// </summary>
    /// <param name="authority">Authority of the geogcs.</param>
    public override void setAuth(PeAuthority authority)
    {
        // Replacing the authority deletes the old one. A caller must not pass back the object it
        // got from getAuth(), or it would be deleted and then stored.
        if(mAuthority != null) {
            mAuthority.Delete();
        }
        mAuthority = authority;
    }

    /// <summary>
    /// Gets the datum of this geographic coordinate system.
    /// </summary>
    /// <returns>A reference to the datum inside this geogcs.</returns>
    public PeDatum getDatum()
    {
        return mDatum;
    }

    /// <summary>
    /// Gets the prime meridian of this geographic coordinate system.
    /// </summary>
    /// <returns>A reference to the prime meridian inside this geogcs.</returns>
    public PePrimem getPrimem()
    {
        return mPrimem;
    }

    /// <summary>
    /// Gets the angular unit of this geographic coordinate system.
    /// </summary>
    /// <returns>A reference to the angular unit inside this geogcs.</returns>
    public PeAngunit getUnit()
    {
        return mAngunit;
    }

    /// <summary>
    /// Gets the metadata of this geographic coordinate system.
    /// </summary>
    /// <returns>The metadata of the geographic coordinate system,
    /// or null if geographic coordinate system doesn't have metadata.</returns>
    public override PeMetadata getMetadata()
    {
        return mMetadata;
    }

    /// <summary>
    /// Sets the metadata of this geographic coordinate system.
    /// </summary>
    /// <param name="metadata">Metadata of the geographic coordinate system.</param>
    public override void setMetadata(PeMetadata metadata)
    {
        // Same ownership rule as setAuth: the old metadata is deleted, so the same instance must
        // not be set again.
        if(mMetadata != null) {
            mMetadata.Delete();
        }
        mMetadata = metadata;
    }

    PeMetadata   mMetadata;   // Metadata of the geographic coordinate system (optional).
    PeAuthority  mAuthority;  // Authority of the geographic coordinate system (optional).

    PePrimem     mPrimem;     // Prime meridian of the geographic coordinate system.
    PeAngunit    mAngunit;    // Angular unit of the geographic coordinate system.
    PeDatum      mDatum;      // Datum of the geographic coordinate system.

    /// <summary>
    /// This is an internal method used by the PeGeodesicString method.
    /// </summary>
    /// <param name="tl">the list of tokens to parse.</param>
    /// <param name="start">the index of the token to start parsing at.</param>
    /// <returns>the index of the last position if succesful, 0 otherwise.  The tokenlist will
    /// be useless if this call if failed.</returns>
    internal int parse(PeTokenList tl, int start)
    {
        // start is the index of the element to start with,
        // and it should return the index after the ending ']'

        PeAuthority    authority = null;
        PeMetadata     metadata  = null;
        PeDatum        datum     = null;
        PePrimem       primem    = null;
        PeAngunit      angunit   = null;

        string name = null;

        int  i, j, k, l=0, level;

        // An out-of-range start fails at once, before any token is read.
        if(start >= tl.getSize()) {
            throw new PeProjectionException("PeGeogcs.parse()",
                                            462,
                                            PeConvert.itoa(start));
        }

        // First make sure there are at least two tokens,
        /// i.e. "geogcs" and "(".

        level = tl.getLevel(start);

        // Scans forward to the first token at or above the starting level; that index ends this
        // element.
        for(j=start+1; j < tl.getSize(); j++) {
            if(tl.getLevel(j) <= level) break; // escape
        }

        i = j;

        k = i - start;

        // At least the keyword and name tokens are required; with fewer, the element is empty.
        if(k<2) {
            throw new PeProjectionException("PeGeogcs.parse()",
                                            459);
        }
        if(!PeString.equals(tl.getString(start), PeDefinition.PE_TAG_GEOGCS))      {
            throw new PeProjectionException("PeGeogcs.parse()",
                                            466,
                                            PeDefinition.PE_TAG_GEOGCS);
        }
        start++;

        // The name must sit directly under GEOGCS, one level deeper than it.
        if(tl.getLevel(start) > level+1) {
            throw new PeProjectionException("PeGeogcs.parse()",
                                            465);
        }
        name = tl.getString(start);
        start++;

        // For each following keyword, i.e. authority,
        /// datum, primem, angunit, etc.

        for (j=start; j < i; j = l) {
           /// Make sure that level is >= level + 1.

           if(tl.getLevel(j) < level+1) {
                throw new PeProjectionException("PeGeogcs.parse()",
                                                460);
           }

           /// Initialize a pointer to the token for the keyword,
           /// then parse the next keyword.

           if(PeString.equals(tl.getString(j), PeDefinition.PE_TAG_AUTHORITY) )   {           // AUTHORITY [...]
               // A keyword that appears twice is an error, not an override.
               if(authority != null) {
                   throw new PeProjectionException("PeGeogcs.parse()",
                                                   403);
               }
               authority = new PeAuthority();
               l = authority.parse(tl, j);
           } else if(PeString.equals(tl.getString(j), PeDefinition.PE_TAG_METADATA) ) {           // METADATA [...]
               if(metadata != null) {
                   throw new PeProjectionException("PeGeogcs.parse()",
                                                   472);
               }
               metadata = new PeMetadata();
               l = metadata.parse(tl, j);
           } else if(PeString.equals(tl.getString(j), PeDefinition.PE_TAG_DATUM) ) {              // DATUM [...]
               if(datum != null) {
                   throw new PeProjectionException("PeGeogcs.parse()",
                                                   405);
               }
               datum = new PeDatum();
               l = datum.parse(tl, j);
           } else if(PeString.equals(tl.getString(j), PeDefinition.PE_TAG_PRIMEM) ) {             // PRIMEM [...]
               if(primem != null) {
                   throw new PeProjectionException("PeGeogcs.parse()",
                                                   412);
               }
               primem = new PePrimem();
               l = primem.parse(tl, j);
           } else if(PeString.equals(tl.getString(j), PeDefinition.PE_TAG_UNIT) ||
                     PeString.equals(tl.getString(j), PeDefinition.PE_TAG_ANGUNIT) ) {             // UNIT [...]
               if(angunit != null) {
                   throw new PeProjectionException("PeGeogcs.parse()",
                                                   401);
               }
               angunit = new PeAngunit();
               l = angunit.parse(tl, j);
           } else {
               // Unknown keywords are skipped whole, up to the next token at or above their own
               // level, and are ignored.
               for(l=j+1; l < i; l++) {
                   if(tl.getLevel(l) <= tl.getLevel(j)) {
                       break; // escape
                   }
               }
           }
        } // for j

        // Datum, primem and unit are required; authority and metadata are optional.
        if(datum == null) {
            throw new PeProjectionException("PeGeogcs.parse()",
                                            431);
        }
        if(primem == null) {
            throw new PeProjectionException("PeGeogcs.parse()",
                                            440);
        }
        if(angunit == null) {
            throw new PeProjectionException("PeGeogcs.parse()",
                                            427);
        }
        mHdr.setName(PeSynonym.lookup(name, PeGeogcsSyns.getList()));
        mHdr.setStatus(2);

        // Fields are assigned only after all checks pass, so a failed parse leaves the object as
        // init() made it.
        mAuthority = authority;
        mMetadata  = metadata;
        mDatum     = datum;
        mPrimem    = primem;
        mAngunit   = angunit;

        return i; // return index to next open token, if any
    }

    private void init(){
        // The header is rebuilt with status 1; callers then set name and status themselves.
        mHdr = new PeHeader(1);

        mAuthority = null;
        mMetadata = null;

        mDatum = null;
        mPrimem = null;
        mAngunit = null;
    }
}


/// <summary>
/// The PE constants class.
/// </summary>
internal partial class PeConstants
{
/// <summary>
/// The ivals field.
/// </summary>
	internal int[] ivals;
/// <summary>
/// The fvals field.
/// </summary>
	internal float[] fvals;
/// <summary>
/// The dvals field.
/// </summary>
	internal double[] dvals;
	/// <summary>
	/// The data field.
	/// </summary>
	internal object data;
    /// <summary>
    /// Simple constructor.
    /// It initializes the fields of the constants.
    /// </summary>
    internal PeConstants()
    {
        ivals = null;
        fvals = null;
        dvals = null;
		data = null;
    }

    /// <summary>
    /// Deletes the constants class and all of the memory
    /// associated with it.
    /// </summary>
    internal void Delete()
    {
        ivals = null;
        fvals = null;
        dvals = null;
		data = null;
    }

    /// <summary>
    /// Gets the ivals field from the constants class.
    /// </summary>
    /// <returns>the ivals.</returns>
    internal int[] getIvals()
    {
        return ivals;
    }

    /// <summary>
    /// Gets the fvals field from the constants class.
    /// </summary>
    /// <returns>the fvals.</returns>
    internal float[] getFvals()
    {
        return fvals;
    }

    /// <summary>
    /// Gets the dvals field from the constants class.
    /// </summary>
    /// <returns>the dvals.</returns>
    internal double[] getDvals()
    {
        return dvals;
    }

	/// <summary>
	/// Gets the data field from the constants class.
	/// </summary>
	/// <returns>the data.</returns>
	internal object getData()
	{
		return data;
	}

    /// <summary>
    /// Sets the ivals field in the constants class.
    /// </summary>
    /// <param name="ivals">The ivals to set.</param>
    internal void setIvals(int[] ivals)
    {
        this.ivals = ivals;
    }

    /// <summary>
    /// Sets the fvals field in the constants class.
    /// </summary>
    /// <param name="fvals">The fvals to set.</param>
    internal void setFvals(float[] fvals)
    {
        this.fvals = fvals;
    }

    /// <summary>
    /// Sets the dvals field in the constants class.
    /// </summary>
    /// <param name="dvals">The dvals to set.</param>
    internal void setDvals(double[] dvals)
    {
        this.dvals = dvals;
    }

	/// <summary>
	/// Sets the data field in the constants class.
	/// </summary>
	/// <param name="data">The data to set.</param>
	internal void setData(object data)
	{
		this.data = data;
	}
}
}
