/*
 * Represents a vertical transformation between two vertical coordinate systems, with a method, an
 * optional horizontal coordinate system and a fixed-size parameter array. Instances come either
 * from the validating public constructor or from parse, which fills every field from a token list
 * and commits them together. clone and Delete walk the same set of owned objects, and isEqual and
 * toString visit the parameter slots in index order. Constants are loaded on demand by the
 * method's loader, keyed by the parameter at PE_PARM_NADGRIDS_IDX, and the outcome is kept as a
 * status code.
 */
namespace ESRI.ArcGIS.PE 
{
using System;
using tk = ESRI.ArcGIS.PE;


/*============================================================================*/
public class PeVerttran : PeObject
{
    private PeAuthority      mAuthority;
    private PeMetadata    mMetadata;
    private PeCoordsys      mCoordsys;
    private PeVertcs        mVertcs1;
    private PeVertcs        mVertcs2;
    private PeVTMethod      mVTMethod;
    /// <summary>
    /// Indexed by each parameter's list index (PeParmListEntry.mIndex), so the slots are sparse and
    /// null means that parameter is absent.
    /// </summary>
    private PeParameter[]   mParameters;
    /// <summary>
    /// Constants produced by the method's loader. This object owns them and deletes them on unload,
    /// reload or Delete.
    /// </summary>
    private PeConstants     mVTconstants;
    /// <summary>
    /// Outcome of the last loadConstants call; starts as PE_PC_STATUS_NOT_LOADED.
    /// </summary>
    private int             mConstStatus;

    /************************************************************************/
    private void init()
    {
        mHdr                = new PeHeader(PeType.PE_TYPE_FCS_VERTTRAN);
        mAuthority       = null;
        mMetadata    = null;
        mCoordsys           = null;
        mVertcs1            = null;
        mVertcs2            = null;
        mVTMethod           = null;
        mParameters         = null;
        mVTconstants        = null;
        mConstStatus        = PeConstants.PE_PC_STATUS_NOT_LOADED;
    }
    
    /************************************************************************/
    internal PeVerttran() 
    {
        init();
    }
    
    /************************************************************************/
    public PeVerttran(string                      name,
                       PeCoordsys                  coordsys,
                       PeVertcs                  vertcs1,
                       PeVertcs                  vertcs2,
                       PeVTMethod                 vtmethod,
                       PeParameter[]             parameters) 
    {
        // Both vertical coordinate systems, the method and the parameter array are required; only
        // coordsys may be null. The passed objects are stored, not copied, and Delete later
        // deletes them.
        if(name != null && name.Length >= PeObject.PE_STD_NAME_LEN){
                throw new PeProjectionException( "PeVerttran()", 
                                                 tk.PeError.PE_ERR_NAME_TOO_LONG,
                                                 name);
        }
            if(vertcs1 == null){
                throw new PeProjectionException( "PeVerttran()", 
                                 tk.PeError.PE_ERR_NULL_VERTCS1);
            }
            if(vertcs2 == null){
                throw new PeProjectionException( "PeVerttran()", 
                                 tk.PeError.PE_ERR_NULL_VERTCS2);
            }
            if(vtmethod == null){
                throw new PeProjectionException( "PeVerttran()", 
                                 tk.PeError.PE_ERR_NULL_VTMETHOD);
            }
        if(parameters == null){
                throw new PeProjectionException( "PeVerttran()", 
                                 tk.PeError.PE_ERR_NULL_PARAMETERS);
        }

        init();                  
        // The name goes through the vertical transformation synonym list, and the status is
        // ONLINE, unlike the INCORE status set by parse.
        mHdr.setName( PeSynonym.lookup(name, tk.PeVerttranSyns.getList()));
        mHdr.setStatus(PeObject.PE_OBJECT_STATUS_ONLINE);
        mAuthority       = null;
        mCoordsys           = coordsys;
        mVertcs1            = vertcs1;
        mVertcs2            = vertcs2;
        mVTMethod           = vtmethod;
        mParameters         = parameters;
        mVTconstants        = null;
    }
    
        /************************************************************************/
    public static PeVerttran fromArgs(
            string              name,
            PeCoordsys                  coordsys,
            PeVertcs                  vertcs1,
            PeVertcs                  vertcs2,
            PeVTMethod                 vtmethod,
            PeParameter[]             parameters) 
    {
        // Wraps the constructor so that any validation failure gives null instead of an exception.
        PeVerttran  vt = null;
        try{
            vt = new PeVerttran(name, 
                                  coordsys, 
                                  vertcs1, 
                                  vertcs2, 
                                  vtmethod, 
                                  parameters);
        }catch(PeProjectionException ){
            vt = null;
        }
        
        return vt;
    }

    /************************************************************************/
    public static PeVerttran fromString(string str) 
    {
        PeVerttran  vt = null;
        try{

            if(str == null){
                throw new PeProjectionException( 
                    "PeVerttran.fromString()", 
                    tk.PeError.PE_ERR_INVALID_ARG);
            }

            PeTokenList tl = new PeTokenList();
            // The top-level element must be a verttran keyword. A tokenising failure leaves the
            // result null, and errors thrown by parse are also turned into null.
            if(tl.parse(str, "verttran") == 0){
                vt = new PeVerttran();
                vt.parse(tl, 0);
                tl.Delete();
            }
        }catch ( PeProjectionException ){
            vt = null;
        }
        return vt;
    }

        /************************************************************************/
    public override PeObject clone() 
    {
        // The clone starts from init, so it has no constants and its status is
        // PE_PC_STATUS_NOT_LOADED, whatever this object had loaded.
        PeVerttran p = new PeVerttran();
        int i;
        
            p.mHdr               = mHdr.clone();

        p.mAuthority = 
        (mAuthority == null) ? null : (PeAuthority)mAuthority.clone();

        p.mMetadata = 
        (mMetadata == null) ? null : (PeMetadata)mMetadata.clone();

        p.mCoordsys =  (mCoordsys != null) ? (PeCoordsys)mCoordsys.clone() : null;
        // The two vertical systems and the method are cloned without null checks, because both the
        // constructor and parse refuse to build an instance without them.
        p.mVertcs1 = (PeVertcs)mVertcs1.clone();
        p.mVertcs2 = (PeVertcs)mVertcs2.clone();
        p.mVTMethod = (PeVTMethod)mVTMethod.clone();
        p.mParameters = null;
        p.mVTconstants = null;

            if(mParameters != null){
            // The copy always gets PE_MAX_NUM_PARMS slots, and null slots stay null, which keeps
            // the index layout.
            p.mParameters = new PeParameter[PeConstants.PE_MAX_NUM_PARMS];
                for(i=0;i<PeConstants.PE_MAX_NUM_PARMS;i++){
                        if(mParameters[i] == null){
                        p.mParameters[i] = null;
                    }else{
                        p.mParameters[i] = (PeParameter)mParameters[i].clone();
                    }
                }
            }
            
        return p;
    }
    
    /************************************************************************/
    public override void Delete() 
    {
        int i;
        
        // Deletes every owned sub-object, including loaded constants and each parameter, and nulls
        // the fields.
        mHdr.Delete(); mHdr = null;
        if(mAuthority != null){ mAuthority.Delete(); }
        mAuthority = null;
        if(mMetadata != null){ mMetadata.Delete(); }
        mMetadata = null;
        if(mCoordsys != null){ mCoordsys.Delete(); }
        mCoordsys = null;
        if(mVertcs1 != null){ mVertcs1.Delete(); }
        mVertcs1 = null;
        if(mVertcs2 != null){ mVertcs2.Delete(); }
        mVertcs2 = null;
        if(mVTMethod != null){ mVTMethod.Delete(); }
        mVTMethod = null;
        if(mVTconstants != null){ mVTconstants.Delete(); } 
        mVTconstants = null;
        if(mParameters != null){
            for(i=0;i<PeConstants.PE_MAX_NUM_PARMS;i++){
                    if(mParameters[i] != null){ mParameters[i].Delete();}
                    mParameters[i] = null;
                }
            }
        mParameters = null;
    }
    
        /************************************************************************/
    public override bool isEqual(PeObject peobject) 
    {
        // Accepts any PeObject and gives false unless it is a non-null PeVerttran.
        return (peobject != null      && 
                (peobject is PeVerttran)  && 
            isEqual((PeVerttran)peobject));
    }
    
        
    /************************************************************************/
    public bool isEqual(PeVerttran verttran) 
    {
        int i;
        
        if(verttran != null) {
            // Coordinate systems must be both absent, or both present and equal. The same rule
            // then applies to the parameter arrays and to each slot within them.
            if( (mCoordsys == null     && verttran.mCoordsys != null) ||
                (mCoordsys != null     && verttran.mCoordsys == null)){
                return false;
            }
            if(mCoordsys != null && !mCoordsys.isEqual(verttran.mCoordsys)){
                return false;
            }
            if((mParameters != null    && verttran.mParameters == null) ||
                (mParameters == null    && verttran.mParameters != null)){
                return false;
            }
            
            if(mParameters != null){
                for(i=0;i<PeConstants.PE_MAX_NUM_PARMS;i++){
                    if((mParameters[i] == null     && verttran.mParameters[i] != null) ||
                        (mParameters[i] != null     && verttran.mParameters[i] == null))
                        return false;
                    if(mParameters[i] != null && !mParameters[i].isEqual(verttran.mParameters[i])){
                        return false;
                    }
                }
            }
            
            // Name, both vertical systems in order, and method must match; authority and metadata
            // are not compared. Swapping vertcs1 and vertcs2 makes two otherwise identical
            // transformations unequal.
            return PeString.equals(getName(), verttran.getName()) &&
                   mVertcs1.isEqual(verttran.mVertcs1) &&
                   mVertcs2.isEqual(verttran.mVertcs2) &&
                   mVTMethod.isEqual(verttran.mVTMethod);
        }
        return false;
    }
    
    /************************************************************************/
    public override string toString() 
    {
        return toString(PeString.PE_STR_NONE);
    }
    
        /************************************************************************/
    public override string toString(int mode) 
    {
        PeAuthority auth = null;
        int i;
            // PE_STR_AUTH_TAB keeps mode unchanged. PE_STR_AUTH alone is cleared, so child objects
            // receive mode without that bit.
            if((mode & PeString.PE_STR_AUTH_TAB) != 0){
                auth  = getAuth();
        }else  if((mode & PeString.PE_STR_AUTH) != 0){
                auth = getAuth();
                mode &= ~PeString.PE_STR_AUTH;            
            }
        // Output order is: name, optional coordsys, vertcs1, vertcs2, method, non-null parameters
        // by slot index, metadata unless PE_STR_NO_METADATA is set, then authority. Parameters in
        // slots 2 and 5 are therefore written in that order.
        string str = PE_TYPE_NAME_VERTTRAN.ToUpper() + "[\"" + getName() + "\",";
        if(mCoordsys != null){
            str += mCoordsys.toString(mode) + ",";
            }
            str += mVertcs1.toString(mode) + ","
            + mVertcs2.toString(mode) + ","
            + mVTMethod.toString(mode);
        if(mParameters != null){
            for(i=0;i<PeConstants.PE_MAX_NUM_PARMS;i++){
                if(mParameters[i] != null){
                    str += "," + mParameters[i].toString(mode);
                }
                }
            }
        
        if( mMetadata != null        && 
            (mode & PeString.PE_STR_NO_METADATA) == 0) {
            str += "," + mMetadata.toString(mode);
            }
            if(auth != null){
                str += "," + auth.toString(mode);
            }
        str += "]";
        return str;
    }

        /************************************************************************/
    public override PeAuthority getAuth() 
    {
        // A cached authority is returned first. Otherwise a positive header code builds one and
        // caches it; a failed build leaves null, so later calls retry.
        if(mAuthority != null){
            return mAuthority;
        }else if(mHdr.getCode() > 0) {
            try{
            mAuthority = new PeAuthority(mHdr);
            }catch(PeProjectionException){
                mAuthority = null;
            }
            return mAuthority;
        }

        return null;
    }

    /************************************************************************/
    public override void setAuth(PeAuthority authority) 
    {
        // Deletes the previous authority before replacing it; passing null clears it.
        if(mAuthority != null) { mAuthority.Delete(); }
        mAuthority = authority;
    }
    
    /************************************************************************/
    public PeCoordsys getCoordsys() 
    {
        // The getters return the held objects themselves, not copies, so changes made through them
        // affect this transformation.
        return mCoordsys;
    }
    
    /************************************************************************/
    public PeVertcs getVertcs1() 
    {
        return mVertcs1;
    }
    
    /************************************************************************/
    public PeVertcs getVertcs2() 
    {
        return mVertcs2;
    }
    
    /************************************************************************/
    public PeVTMethod getVTMethod() 
    {
        return mVTMethod;
    }
    
    /************************************************************************/
    public PeParameter[] getParameters() 
    {
        return mParameters;
    }
    
    /************************************************************************/
    public PeMetadata getMetadata() 
    {
        return mMetadata;
    }
    
    /************************************************************************/
    public void setMetadata(PeMetadata metadata) 
    {
        // Deletes the previous metadata before replacing it; passing null removes it.
        if(mMetadata != null) { mMetadata.Delete(); }
        mMetadata = metadata;
    }
    
    /************************************************************************/
   public bool loadConstants(bool loadData) 
    {
        bool    rc = false;
        
        // Any previously loaded constants are deleted first, so a failed reload leaves no stale
        // constants.
        unloadConstants();
        
        /* Find builtin or user-defined constant loader */
        PeVTConstFunction func = mVTMethod.getVTConstFunc();
        if(func != null){
                /* Call transformation's constant loader */
            string gridname 
                = mParameters[PeConstants.PE_PARM_NADGRIDS_IDX].getName();
            // The loader receives the name of the parameter in the PE_PARM_NADGRIDS_IDX slot.
            // Whenever the method has a loader, mParameters and that slot must therefore be
            // non-null.
            mVTconstants = func(gridname);
            
            // Outcomes: the loader returns constants, giving LOADED and true; the loader returns
            // null, giving CANNOT_LOAD and false; or there is no loader, giving NO_LOADER and
            // true.
            if( mVTconstants != null) { 
            /* we have constants */
            mConstStatus = PeConstants.PE_PC_STATUS_LOADED; 
            rc = true; 
            }else{ 
            mConstStatus = PeConstants.PE_PC_STATUS_CANNOT_LOAD; 
            rc = false; 
            }
        }else{ 
            /* no constant loader */
            mConstStatus = PeConstants.PE_PC_STATUS_NO_LOADER; 
            rc = true; 
        }
        return rc;
    }
    
    /************************************************************************/
    public void unloadConstants() 
    {
        // Only the constants are released; mConstStatus keeps the value from the last
        // loadConstants call.
        if(mVTconstants != null) {mVTconstants.Delete(); }
        mVTconstants = null;
    }
    
    /************************************************************************/
    public int getConstStatus() 
    {
        return mConstStatus;
    }
    
    /************************************************************************/
    internal PeConstants getVTConstants() 
    {
        // Returns the owned constants object itself, which the next unloadConstants or
        // loadConstants deletes.
        return mVTconstants;
    }
    
    /************************************************************************/
    internal int parse( PeTokenList   tl,int             start) 
    {
        PeAuthority      auth = null;
        PeMetadata    meta = null;
        PeCoordsys      coordsys = null;
        PeVertcs        v1 = null;
        PeVertcs        v2 = null;
        PeVTMethod      vt = null;
        // Local variables collect every parsed child. The fields are set only after the loop and
        // the required-child checks pass, so an exception leaves the object as init set it.
        PeParameter[]   parms = new PeParameter[PeConstants.PE_MAX_NUM_PARMS];
        string   message = null;
        int             lev, finish, len;
        int             i, status;
        
            status = 0;
        
            len = 0;
            
        if(start >= tl.getSize()){
            throw new PeProjectionException( "PeVerttran.parse()", 
                             tk.PeError.PE_ERR_STR_PARSE,
                             PeConvert.itoa(start));
        }
        
        for(i=0;i<PeConstants.PE_MAX_NUM_PARMS;i++) {parms[i] = null;}

        lev      = tl.getLevel(start);
        // finish is the first later token whose level is not deeper than the keyword's, so len
        // counts the keyword, the name and all nested tokens.
        for(i=start+1;i<tl.getSize() && tl.getLevel(i) > lev; i++);
        finish = i;
        len    = finish-start;    
        // At least the keyword and its name are required.
        if(len < 2){
            throw new PeProjectionException( "PeVerttran.parse()", 
                                 tk.PeError.PE_ERR_KEY_PARSE);
        }
        if(!PeString.equals(tl.getString(start), PE_TYPE_NAME_VERTTRAN)){
            throw new PeProjectionException( "PeVerttran.parse()", 
                                 tk.PeError.PE_ERR_EXPECTING_KEYWORD,
                                 PE_TYPE_NAME_VERTTRAN);
        }
        start++;
        // The token after the keyword must be a direct child to count as the name.
        if(tl.getLevel(start) > lev+1){
            throw new PeProjectionException( "PeVerttran.parse()", 
                                 tk.PeError.PE_ERR_NO_NAME);
        }
        message  = tl.getString(start);
        start++;
        // Children are dispatched on their keyword. Each child parser returns the index after its
        // element, which becomes the next start.
        for(;start<finish; start = status){
            if(tl.getLevel(start) < (lev+1)){
                throw new PeProjectionException( "PeVerttran.parse()", 
                                 tk.PeError.PE_ERR_STR_LEVELS);
            }
            if(PeString.equals(tl.getString(start), PE_TYPE_NAME_AUTH)){
                if(auth != null){
                    throw new PeProjectionException( "PeVerttran.parse()", 
                                 tk.PeError.PE_ERR_DUPLICATE_AUTH);
                }
                auth = new PeAuthority();
                status  = auth.parse( tl, start);
            }else if(PeString.equals(tl.getString(start), PE_TYPE_NAME_METADATA)){
                if(meta != null){
                    throw new PeProjectionException( "PeVerttran.parse()", 
                                 tk.PeError.PE_ERR_DUPLICATE_METADATA);
                }
                meta = new PeMetadata();
                status  = meta.parse( tl, start);
            }else if(PeString.equals(tl.getString(start), PE_TYPE_NAME_PROJCS)){
                // PROJCS and GEOGCS share one coordsys slot, so a second coordinate system of
                // either kind is an error.
                if(coordsys != null){
                    throw new PeProjectionException( "PeVerttran.parse()", 
                                                     tk.PeError.PE_ERR_DUPLICATE_COORDSYS);
                }
                coordsys = new PeProjcs();
                status  = ((PeProjcs)coordsys).parse( tl, start);
            }else if(PeString.equals(tl.getString(start), PE_TYPE_NAME_GEOGCS)){
                if(coordsys != null){
                    throw new PeProjectionException( "PeVerttran.parse()", 
                                                     tk.PeError.PE_ERR_DUPLICATE_COORDSYS);
                }
                coordsys = new PeGeogcs();
                status  = ((PeGeogcs)coordsys).parse( tl, start);
            }else if(PeString.equals(tl.getString(start), PE_TYPE_NAME_VERTCS)){
                // The first VERTCS fills v1 and the second fills v2, so text order decides which
                // one becomes vertcs1. A third is rejected.
                if(v1 != null && v2 != null){
                    throw new PeProjectionException( "PeVerttran.parse()", 
                                 tk.PeError.PE_ERR_TOO_MANY_VERTCS);
                }
                if(v1 == null){
                    v1 = new PeVertcs();
                    status  = v1.parse( tl, start);
                }else{
                    v2 = new PeVertcs();
                    status = v2.parse(tl, start);
                }
            }else if(PeString.equals(tl.getString(start), PE_TYPE_NAME_VTMETHOD)){
                if(vt != null){
                    throw new PeProjectionException( "PeVerttran.parse()", 
                                 tk.PeError.PE_ERR_TOO_MANY_VTMETHODS);
            
                }
                vt = new PeVTMethod();
                status  = vt.parse( tl, start);
            }else if(PeString.equals(tl.getString(start), PE_TYPE_NAME_PARAMETER)){
                PeParameter parm;
                string parmname;
                PeParmListEntry ent;
                
                parm    = new PeParameter();
                status  = parm.parse( tl, start);
                parmname = parm.getName();
                
                // A parameter must be known to PeParmList by name and flagged for vertical
                // transformations. Its list index picks the slot, so two parameters with the same
                // name collide and raise PE_ERR_DUPLICATE_PARM.
                ent = PeParmList.getEntry(parmname);
                if(ent == null){
                    throw new PeProjectionException( "PeVerttran.parse()", 
                                 tk.PeError.PE_ERR_PARM_NAME);
                }
                if((ent.mType & PeType.PE_TYPE_FLAGS_VERTTRAN) == 0){
                    throw new PeProjectionException( "PeVerttran.parse()", 
                                 tk.PeError.PE_ERR_PARM_NOT_FOR_FACTORY);
                }
                int index = ent.mIndex;
                if(parms[index] != null){
                    throw new PeProjectionException( "PeVerttran.parse()", 
                                 tk.PeError.PE_ERR_DUPLICATE_PARM,
                                 parmname);
                }
                parms[index] = parm;
            }else{ /* skip unknown things, keeps us open to future changes */
                // An unrecognised child is skipped by advancing to the next token at the same or a
                // shallower level, or to finish.
                for(status=start+1; status<finish;status++){
                    if(tl.getLevel(status) <= tl.getLevel(start)) break;
                }
            }
        }
        // After the loop, both vertical systems and the method must have appeared. Coordsys,
        // metadata, authority and parameters are optional.
        if(v1 == null){
            throw new PeProjectionException( "PeVerttran.parse()", 
                                 tk.PeError.PE_ERR_NEED_VERTCS1);
        }
        if(v2 == null){
            throw new PeProjectionException( "PeVerttran.parse()", 
                                 tk.PeError.PE_ERR_NEED_VERTCS2);
        }
        if(vt == null){
            throw new PeProjectionException( "PeVerttran.parse()", 
                                 tk.PeError.PE_ERR_NEED_VTMETHOD);
        }
        
        mHdr.setName( PeSynonym.lookup(message, tk.PeVerttranSyns.getList()));        
        mHdr.setStatus( PeObject.PE_OBJECT_STATUS_INCORE);
        mAuthority   = auth;
        mMetadata = meta;    
        mCoordsys       = coordsys;
        mVertcs1        = v1;
        mVertcs2        = v2;
        mVTMethod       = vt;
        mParameters     = parms;
        // Returns the index just past this element so an enclosing parser can continue from there.
        return finish;
    }

    
}
}
