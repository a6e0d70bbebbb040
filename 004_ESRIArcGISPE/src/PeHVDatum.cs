/*
 * Puts horizontal and vertical datums behind one abstract base and implements the vertical datum,
 * which carries only a name and an optional authority. Text is tokenised into a level-tagged token
 * list, and parse walks the tokens of one bracketed element. parse returns the index after that
 * element, so an enclosing parser can continue from there. The factory-style methods turn every
 * PeProjectionException into a null result, while the public constructor lets the exception
 * escape. The authority can be built lazily from the header's code the first time it is requested.
 */
namespace ESRI.ArcGIS.PE {

using System;
using tk = ESRI.ArcGIS.PE;


/**********************************************************************/
public abstract class PeHVDatum : PeObject {
    /// <summary>
    /// Picks the concrete parser by matching against the vertical datum type name first, then the
    /// horizontal one. A null string, or one matching neither name, raises an error that the catch
    /// below turns into a null return.
    /// </summary>
    public static PeHVDatum fromString(string str) 
    {
        PeHVDatum hvd = null;
        try{
            if(str != null){
                
                if(PeString.equalsLen2(str, PE_TYPE_NAME_VDATUM)){
                    hvd = PeVDatum.fromString(str);
                    }
                    else if(PeString.equalsLen2(str, PE_TYPE_NAME_DATUM)){
                    hvd = PeDatum.fromString(str);
                }else{
                    throw new PeProjectionException( 
                                     "PeHVDatum.fromString()", 
                                     tk.PeError.PE_ERR_HVD_STRING);
                }
            }else{
                    throw new PeProjectionException( 
                                     "PeHVDatum.fromString()", 
                                     tk.PeError.PE_ERR_INVALID_ARG);
            }
        }catch ( PeProjectionException ){
            hvd = null;
        }
        return hvd;
    }

    /// <summary>
    /// Dispatches on the runtime types of both objects. Two PeDatum or two PeVDatum instances are
    /// compared by their own isEqual; a mixed pair or a null argument gives false.
    /// </summary>
    public bool isEqual(PeHVDatum hvdatum) 
    {
        if(this is PeDatum && hvdatum is PeDatum){
            return ((PeDatum)this).isEqual((PeDatum)hvdatum);
            }else if(this is PeVDatum && hvdatum is PeVDatum){
                return ((PeVDatum)this).isEqual((PeVDatum)hvdatum);
            }
        return false;
    }
    
}

/************************************************************************/
public class PeVDatum : PeHVDatum {
    /// <summary>
    /// Set by parse or setAuth, or built lazily by getAuth; null means no authority is known yet.
    /// </summary>
    private PeAuthority mAuthority;
    
    private void init()
    {
        mHdr                = new PeHeader(PeType.PE_TYPE_VDATUM);
        mAuthority          = null;
    }

    /************************************************************************/
    internal PeVDatum() 
    {
        init();
    }

    /************************************************************************/
    public PeVDatum(string name)
    {
        // Names must be strictly shorter than PE_STD_NAME_LEN. A null name is not rejected here.
        if(name != null && name.Length >= PeObject.PE_STD_NAME_LEN){
                throw new PeProjectionException( "PeVDatum()", 
                                                 tk.PeError.PE_ERR_NAME_TOO_LONG,
                                                 name);
        }
        init();
        // The stored name is whatever the synonym lookup returns for the given name. Objects built
        // from arguments get ONLINE status, while parsed ones get INCORE.
        mHdr.setName( PeSynonym.lookup(name, tk.PeVDatumSyns.getList()));
        mHdr.setStatus(PeObject.PE_OBJECT_STATUS_ONLINE);
    }
    
    /************************************************************************/
    public static PeVDatum fromArgs(
                    string                      name ) 
    {
        // Wraps the constructor so that a name that is too long yields null instead of an
        // exception.
        PeVDatum vd = null;
        try{
            vd = new PeVDatum(name);
        }catch(PeProjectionException ){
            vd = null;
        }
        return vd;
    }
    
    /************************************************************************/
    public static PeVDatum fromString(string str) 
    {
        PeVDatum vd = null;
        try{

            if(str == null){
                throw new PeProjectionException( 
                        "PeVDatum.fromString()", 
                        tk.PeError.PE_ERR_INVALID_ARG);
            }

            PeTokenList tl = new PeTokenList();
            // A nonzero result from tokenising leaves vd null. Errors thrown during parse are
            // caught as well, so a half-built datum is never returned.
            if(tl.parse(str, PE_TYPE_NAME_VDATUM) == 0){
                vd = new PeVDatum();
                vd.parse(tl, 0);
                tl.Delete();
            }
        }catch( PeProjectionException ){
            vd = null;
        }
        return vd;
    }

    /************************************************************************/
    public override PeObject clone() 
    {
        // Deep copy: the header and any authority are cloned through their own clone methods.
        return new PeVDatum() {
            mHdr = mHdr.clone(),
            mAuthority = (mAuthority == null) 
                       ? null : (PeAuthority)mAuthority.clone()
        };
    }
    
    /************************************************************************/
    public override void Delete() 
    {
        mHdr.Delete(); mHdr = null;
        if(mAuthority != null) { mAuthority.Delete(); }
        mAuthority = null;
    }
    
    /************************************************************************/
    public override bool isEqual(PeObject peobj) 
    {
        return (peobj != null    && 
            (peobj is PeVDatum) && 
            isEqual((PeVDatum)peobj));
    }

    /************************************************************************/
    public bool isEqual(PeHVDatum hvdatum) 
    {
        return (hvdatum != null         && 
            (hvdatum is PeVDatum)   && 
            isEqual((PeVDatum)hvdatum));
    }

    /************************************************************************/
    public bool isEqual(PeVDatum vdatum) 
    {
        // Equality compares names only and ignores the authority. Two datums with the same name
        // but different authority codes are therefore equal.
        return (vdatum != null && 
            PeString.equals(getName(), vdatum.getName()));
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
        // With PE_STR_AUTH_TAB, the authority is written and mode is passed on unchanged. With
        // only PE_STR_AUTH, that bit is cleared before mode reaches the authority's toString. The
        // result is the upper-cased type name followed by ["name"] or ["name",authority].
        if((mode & PeString.PE_STR_AUTH_TAB) != 0){
                auth  = getAuth();
        }else  if((mode & PeString.PE_STR_AUTH) != 0){
                auth = getAuth();
                mode &= ~PeString.PE_STR_AUTH;            
            }
        string str = PE_TYPE_NAME_VDATUM.ToUpper()
                   + "[\"" + getName() + "\"";
            if(auth != null){
                str = str + "," + auth.toString(mode);
            }
        str += "]";
        return str;
    }

    /************************************************************************/
    public override PeAuthority getAuth() 
    {
        // A cached authority is returned first. Otherwise, a positive header code lets one be
        // built from the header and cached. If that build fails, the field stays null and the next
        // call tries again.
        if(mAuthority != null){
            return mAuthority;
        }else if(mHdr.getCode() > 0) {
            try{
            mAuthority = new PeAuthority(mHdr);
            }catch(PeProjectionException ){
                mAuthority = null;
            }
            return mAuthority;
        }

        return null;
    }
    
    /************************************************************************/
    public override void setAuth(PeAuthority authority) 
    {
        // The previous authority is deleted before it is replaced, so callers must not keep using
        // it. Passing null clears the authority.
        if(mAuthority != null) { mAuthority.Delete(); }
        mAuthority = authority;
    }

    /************************************************************************/
    internal int parse(PeTokenList    tl,
                       int                start) 
    {
        PeAuthority     auth = null;
        string       message = null;
            int level, finish, len;
            int i, status;

            status = 0;
            
            len = 0;

        // start must index an existing token, or parsing fails with the index in the message.
        if(start >= tl.getSize()){
            throw new PeProjectionException( "PeVDatum.parse()", 
                             tk.PeError.PE_ERR_STR_PARSE,
                             PeConvert.itoa(start));
        }
        
        // The element runs from start up to, but not including, the first later token whose level
        // is not deeper than start's. Example: tokens VDATUM(0), "name"(1), AUTHORITY(1), "x"(2),
        // "1"(2) give finish = 5 and len = 5.
        level      = tl.getLevel(start);
        for(i=start+1;i<tl.getSize() && tl.getLevel(i) > level; i++);
        finish = i;
        len    = finish-start;
            
        // At least the keyword and its name are required, so len must be 2 or more.
        if(len < 2){
            throw new PeProjectionException( "PeVDatum.parse()", 
                                 tk.PeError.PE_ERR_KEY_PARSE);
        }
        if(!PeString.equals(tl.getString(start), PE_TYPE_NAME_VDATUM)){
            throw new PeProjectionException( "PeVDatum.parse()", 
                                 tk.PeError.PE_ERR_EXPECTING_KEYWORD,
                                 PE_TYPE_NAME_VDATUM);
        }
        start++;
        // The token after the keyword must be no deeper than level+1 to count as the element's own
        // name.
        if(tl.getLevel(start) > level+1){
            throw new PeProjectionException( "PeVDatum.parse()", 
                                 tk.PeError.PE_ERR_NO_NAME);
        }
        message  = tl.getString(start);
        start++;
        // Each child parser returns the index after its element, and that index becomes the next
        // start. A child shallower than level+1 means the levels are inconsistent.
        for(;start<finish; start = status){
            if(tl.getLevel(start) < (level+1)){
                throw new PeProjectionException( "PeVDatum.parse()", 
                                 tk.PeError.PE_ERR_STR_LEVELS);
            }
            if(PeString.equals(tl.getString(start), PE_TYPE_NAME_AUTH)){
                if(auth != null){
                    throw new PeProjectionException( "PeVDatum.parse()", 
                                 tk.PeError.PE_ERR_DUPLICATE_AUTH);
                }
                auth = new PeAuthority();
                status  = auth.parse( tl, start);
            }else{ /* skip unknown things, keeps us open to future changes */
                // An unrecognised child is skipped by advancing to the next token at the same or a
                // shallower level, or to finish.
                for(status=start+1; status<finish;status++){
                    if(tl.getLevel(status) <= tl.getLevel(start)) break;
                }
            }
        }
        // Fields are set only after every child has been read, so a thrown error leaves them as
        // init set them.
        mHdr.setName(PeSynonym.lookup(message, tk.PeVDatumSyns.getList()));
        mHdr.setStatus( PeObject.PE_OBJECT_STATUS_INCORE);
        mAuthority   = auth;
        // Returns the index just past this element so an enclosing parser can continue from there.
        return finish;

    }
}

}
