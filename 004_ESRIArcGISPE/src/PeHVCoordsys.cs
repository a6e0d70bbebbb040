/*
 * Models a compound coordinate system that pairs a horizontal system (geographic or projected)
 * with a vertical one, plus an optional authority and metadata. Objects come from the public
 * constructors, from the fromArgs wrappers that turn construction errors into null, or from
 * fromString. fromString either parses a full hvcoordsys token block through the private parse
 * method or, for any other text, searches for projcs, geogcs and vertcs tags and builds each part
 * on its own. The constructors and parse reject an object that has neither component. The object
 * owns its parts: Delete, setAuth and setMetadata call Delete on whatever they drop or replace.
 */
namespace ESRI.ArcGIS.PE {
    using System;

    /**
    horizontal/vertical coordinate system
    */
    public class PeHVCoordsys : PeObject {

        /// <summary>
        /// Owned components; null means absent. mAuthority may also be filled later by getAuth from
        /// the header code.
        /// </summary>
        PeAuthority mAuthority;
        PeMetadata mMetadata;
        PeCoordsys mCoordsys;
        PeVertcs mVertcs;

        /// <summary>
        /// Gives the header the hvcoordsys type and clears every component; each constructor calls
        /// this before setting any fields.
        /// </summary>
        internal void init() {
            mHdr = new PeHeader(PeDefs.PE_TYPE_HVCOORDSYS);
            mAuthority = null;
            mMetadata = null;
            mCoordsys = null;
            mVertcs = null;
        }

        /// <summary>
        /// No access modifier, so it is private; fromString and clone use it and fill the fields
        /// afterwards.
        /// </summary>
        PeHVCoordsys() {
            init();
        }

        /** Individual construction with coordsys and vertcs. @param coordsys input geographic or projected coordsys @param vertcs input vertcs*/
        public PeHVCoordsys(PeCoordsys coordsys, PeVertcs vertcs) {
            // Only an empty pair is rejected; a coordsys alone or a vertcs alone is accepted.
            if(coordsys==null && vertcs==null) throw new PeProjectionException("PeHVCoordsys()",339);

            init();
            mHdr.setStatus(PeDefs.PE_STATUS_NEW);
            mCoordsys = coordsys;
            mVertcs = vertcs;
        }

        /** Individual construction with name, coordsys and vertcs
        @param name coordinate system name
        @param coordsys input geographic or projected coordsys
        @param vertcs input vertcs
        */
        public PeHVCoordsys(string name, PeCoordsys coordsys, PeVertcs vertcs) {
            // Names must be shorter than PE_NAME_MAX (80): a 79-character name passes, an
            // 80-character one throws.
            if(name!=null && name.Length>=PeDefs.PE_NAME_MAX) throw new PeProjectionException("PeHVCoordsys()",354,name);
            if(coordsys==null && vertcs==null) throw new PeProjectionException("PeHVCoordsys()",339);

            init();
            // The name passes through PeSynonym.lookup against the hvcoordsys synonym list before
            // it is stored in the header.
            mHdr.setName(PeSynonym.lookup(name,PeHVCoordsysSyns.getList()));
            mHdr.setStatus(PeDefs.PE_STATUS_NEW);
            mCoordsys = coordsys;
            mVertcs = vertcs;
        }

        /** Construct by arguments only. @param coordsys input geographic or projected coordsys @param vertcs input vertcs*/
        public static PeHVCoordsys fromArgs(PeCoordsys coordsys, PeVertcs vertcs) {
            PeHVCoordsys hvcoordsys=null;

            // Construction errors are caught, so callers test the result for null instead of
            // catching PeProjectionException.
            try {
                hvcoordsys = new PeHVCoordsys(coordsys,vertcs);
            }
            catch(PeProjectionException) {
                hvcoordsys = null;
            }

            return hvcoordsys;
        }

        /** Construct by arguments only and specify name. @param name coordinate system name @param coordsys input geographic or projected coordsys @param vertcs input vertcs*/
        public static PeHVCoordsys fromArgs(string name, PeCoordsys coordsys, PeVertcs vertcs) {
            PeHVCoordsys hvcoordsys=null;

            // Same pattern as the unnamed overload; a name that is too long also yields null here.
            try {
                hvcoordsys = new PeHVCoordsys(name,coordsys,vertcs);
            }
            catch(PeProjectionException) {
                hvcoordsys = null;
            }

            return hvcoordsys;
        }

        /** Construct by string. @param str input definition string*/
        public static PeHVCoordsys fromString(string str) {
            PeHVCoordsys hvcoordsys=null;

            try {
                // A null string throws, which the catch below turns into a null result.
                if(str==null) throw new PeProjectionException("PeHVCoordsys.fromString()",456);

                /* vertical/horizontal coordsys */
                if(PeString.equalsLen2(str,PeDefs.PE_NAME_HVCOORDSYS)) {
                    PeTokenList tl = new PeTokenList();
                    // An object is built only when the token parse returns 0; any other result
                    // leaves hvcoordsys null.
                    if(tl.parse(str,PeDefs.PE_NAME_HVCOORDSYS)==0) {
                        hvcoordsys = new PeHVCoordsys();
                        // parse throws on a malformed block, and the catch at the end turns that
                        // into null.
                        hvcoordsys.parse(tl,0);
                        tl.Delete();
                    }
                }
                /* horizontal coordsys (coordsys is NULL if error) */
                else {
                    PeCoordsys coord = null;
                    PeVertcs vert = null;
                    int i;

                    // projcs is searched before geogcs because a projected definition carries a
                    // geogcs block inside it; finding geogcs first would pick up only that inner
                    // part.
                    if((i=PeString.IndexOf(str,PeDefs.PE_NAME_PROJCS))>=0) {
                        // Everything from the matched tag to the end of the input is passed to the
                        // component's fromString.
                        string s = str.Substring(i);
                        coord = PeProjcs.fromString(s);
                    }
                    else if((i=PeString.IndexOf(str,PeDefs.PE_NAME_GEOGCS))>=0) {
                        string s = str.Substring(i);
                        coord = PeGeogcs.fromString(s);
                    }

                    if((i=PeString.IndexOf(str,PeDefs.PE_NAME_VERTCS))>=0) {
                        string s = str.Substring(i);
                        vert = PeVertcs.fromString(s);
                    }

                    // When neither part is found or parsed, null is returned without raising an
                    // error.
                    if(coord==null && vert==null) return null;
                    else {
                        hvcoordsys = new PeHVCoordsys(coord,vert);
                        // Sets PE_STATUS_STRING on the header, which the constructor has just
                        // given PE_STATUS_NEW.
                        hvcoordsys.mHdr.setStatus(PeDefs.PE_STATUS_STRING);
                    }
                }
            }
            catch(PeProjectionException) {
                hvcoordsys = null;
            }

            return hvcoordsys;
        }

        /** Clone object. */
        public override PeObject clone() {
            // Deep copy: the header and every non-null component are cloned, so the copy shares no
            // component objects with the source.
            return new PeHVCoordsys() {                            /* private constructor */
                mHdr        = mHdr.clone(),
                mAuthority  = (mAuthority==null)?null:(PeAuthority)mAuthority.clone(),
                mMetadata   = (mMetadata==null)?null:(PeMetadata)mMetadata.clone(),
                mCoordsys   = (mCoordsys==null)?null:(PeCoordsys)mCoordsys.clone(),
                mVertcs     = (mVertcs==null)?null:(PeVertcs)mVertcs.clone()
            };
        }

        /** delete source. */
        public override void Delete() {
            // Each owned part is deleted before its reference is cleared; mHdr is null afterwards,
            // so the object cannot be used again.
            mHdr.Delete(); mHdr = null;
            if(mAuthority!=null) mAuthority.Delete();
            mAuthority = null;
            if(mMetadata!=null) mMetadata.Delete();
            mMetadata = null;
            if(mCoordsys!=null) mCoordsys.Delete();
            mCoordsys=null;
            if(mVertcs!=null) mVertcs.Delete();
            mVertcs = null;
        }

        /** Compare object.  @param obj object to compare against. */
        public override bool isEqual(PeObject obj) {
            // null or a non-hvcoordsys object gives false.
            if(obj==null || !(obj is PeHVCoordsys)) return false;
            return isEqual((PeHVCoordsys)obj);
        }

        /** Compare object.  @param hvcoordsys hvcoordsys to compare against. */
        public bool isEqual(PeHVCoordsys hvcoordsys) {
            if(hvcoordsys!=null) {
                // Both objects must have the same components present; the ones present are then
                // compared with their own isEqual. Name, authority and metadata play no part.
                if(mCoordsys!=null && hvcoordsys.mCoordsys==null || mCoordsys==null && hvcoordsys.mCoordsys!=null) return false;
                if(mVertcs!=null && hvcoordsys.mVertcs==null || mVertcs==null && hvcoordsys.mVertcs!=null) return false;
                if(mCoordsys!=null && !mCoordsys.isEqual(hvcoordsys.mCoordsys)) return false;
                if(mVertcs!=null && !mVertcs.isEqual(hvcoordsys.mVertcs)) return false;

                return true;
            }

            return false;
        }

        public override string toString() {
            return toString(PeDefs.PE_STR_OPTS_NONE);
        }

        public override string toString(int mode) {
            string str = "";

            // Without a header name, the output is only the component strings joined by a comma,
            // for example a geogcs string, a comma, then a vertcs string.
            if(base.getName()==null) {
                /* expand compound components */
                if(mCoordsys!=null) str += mCoordsys.toString(mode);
                if(mVertcs!=null) {
                    if(str.Length>0) str += ",";
                    str += mVertcs.toString(mode);
                }
            }
            else {
                PeAuthority auth=null;
                int newmode = mode;

                // With PE_STR_AUTH_ALL the mode reaches the components unchanged, so each prints
                // its own authority. With only PE_STR_AUTH_TOP the authority bits are cleared for
                // the children, so only this level prints one.
                if((mode & PeDefs.PE_STR_AUTH_ALL)!=0) auth = getAuth();
                else if((mode & PeDefs.PE_STR_AUTH_TOP)!=0) {
                    auth = getAuth();
                    newmode &= ~PeDefs.PE_STR_AUTH_MODES;
                }

                // Result shape: HVCOORDSYS["name",coordsys,vertcs,metadata,authority], each part
                // included only when present.
                str = PeDefs.PE_NAME_HVCOORDSYS.ToUpper()+"[\""+base.getName()+"\"";

                if(mCoordsys!=null)     str += ","+mCoordsys.toString(newmode);
                if(mVertcs!=null)       str += ","+mVertcs.toString(newmode);
                // Metadata is left out when PE_STR_NO_METADATA is set in the mode.
                if(mMetadata!=null && ((newmode & PeDefs.PE_STR_NO_METADATA)==0)) str += ","+mMetadata.toString(newmode);
                if(auth!=null)          str += ","+auth.toString(newmode);
                str += "]";
            }

            return str;
        }

        /** get authority */
        public override PeAuthority getAuth() {
            // Returns the cached authority if there is one. Otherwise, when the header code is
            // positive, it builds one from the header and caches it. A failed build leaves the
            // field null, so a later call tries again; a code of zero or below gives null.
            if (mAuthority != null) return mAuthority;
            else {
                if (mHdr.getCode() > 0) {
                    try {
                        mAuthority = new PeAuthority(mHdr);
                    }
                    catch (PeProjectionException) {
                        mAuthority = null;
                    }
                    return mAuthority;
                }
                else return null;
            }
        }

        /**  set authority */
        public override void setAuth(PeAuthority authority) {
            // The authority being replaced is deleted, since this object owns it.
            if(mAuthority!=null) mAuthority.Delete();
            mAuthority = authority;
        }

        /** Get horizontal coordinate system. */
        public PeCoordsys getCoordsys() { return mCoordsys; }

        /** Get vertical coordinate system. */
        public PeVertcs getVertcs() { return mVertcs; }

        /** Get metadata. */
        public PeMetadata getMetadata() { return mMetadata; }

        /** set or replace metadata. */
        public void setMetadata(PeMetadata metadata) {
            // The metadata being replaced is deleted, since this object owns it.
            if(mMetadata!=null) mMetadata.Delete();
            mMetadata = metadata;
        }

        /* Parse vertical/horizontal coordinate system component and construct with result. */
        private int parse(PeTokenList tl, int start) {
            // Components are gathered in locals and copied to the fields only after the whole
            // block has been checked, so a throw leaves the object unchanged.
            PeAuthority auth = null;
            PeMetadata metadata = null;
            PeCoordsys coordsys = null;
            PeVertcs vertcs = null;
            string name = null;
            int level, begin, end, size;
            int pos;
            int newstart=0;

            // A start index past the end of the token list throws.
            if(start>=tl.getSize()) throw new PeProjectionException("PeHVCoordsys.parse()",462,PeConvert.itoa(start));
            level = tl.getLevel(start);

            /* get end of this block */
            for(end=start+1; end<tl.getSize(); end++) {
                if(tl.getLevel(end)<=level) break;
            }
            begin = start;

            size = end - begin;
            // The block needs at least the tag and a name.
            if(size<2) throw new PeProjectionException("PeHVCoordsys.parse()",459);

            /* get tag */
            if(!PeString.equals(tl.getString(start),PeDefs.PE_NAME_HVCOORDSYS) && !PeString.equals(tl.getString(start),"COMPD_CS")) {
                throw new PeProjectionException("PeHVCoordsys.parse()",466,PeDefs.PE_NAME_HVCOORDSYS);
            }
            start++;

            /* get name */
            if(tl.getLevel(start)>level+1) throw new PeProjectionException("PeHVCoordsys.parse()",465);
            name = tl.getString(start);
            start++;

            /* parse parameters */
            for(pos=start; pos<end; pos=newstart) {
                // Every child must lie at least one level below the tag.
                if(tl.getLevel(pos)<level+1) throw new PeProjectionException("PeHVCoordsys.parse()",460);

                if(PeString.equals(tl.getString(pos),PeDefs.PE_NAME_AUTHORITY)) {
                    // A repeated authority, metadata, horizontal or vertical block throws. projcs
                    // and geogcs share one slot, so having both also throws.
                    if(auth!=null) throw new PeProjectionException("PeHVCoordsys.parse()",403);
                    auth = new PeAuthority();
                    newstart = auth.parse(tl,pos);
                }
                else if(PeString.equals(tl.getString(pos),PeDefs.PE_NAME_METADATA)) {
                    if(metadata!=null) throw new PeProjectionException("PeHVCoordsys.parse()",472);
                    metadata = new PeMetadata();
                    newstart = metadata.parse(tl,pos);
                }
                else if(PeString.equals(tl.getString(pos),PeDefs.PE_NAME_PROJCS)) {
                    if(coordsys!=null) throw new PeProjectionException("PeHVCoordsys.parse()",404);
                    coordsys = new PeProjcs();
                    newstart = ((PeProjcs)coordsys).parse(tl,pos);
                }
                else if(PeString.equals(tl.getString(pos),PeDefs.PE_NAME_GEOGCS)) {
                    if(coordsys!=null) throw new PeProjectionException("PeHVCoordsys.parse()",404);
                    coordsys = new PeGeogcs();
                    newstart = ((PeGeogcs)coordsys).parse(tl,pos);
                }
                else if(PeString.equals(tl.getString(pos),PeDefs.PE_NAME_VERTCS)) {
                    if(vertcs!=null) throw new PeProjectionException("PeHVCoordsys.parse()",418);
                    vertcs = new PeVertcs();
                    newstart = vertcs.parse(tl,pos);
                }
                /* unsupported level, skip it */
                else {
                    // An unknown child is skipped along with everything nested under it, moving to
                    // the next token at the same or a shallower level.
                    for(newstart=pos+1; newstart<end; newstart++) {
                        if(tl.getLevel(newstart)<=tl.getLevel(pos)) break;
                    }
                }
            }

            // As with the constructors, at least one component is required.
            if(coordsys==null && vertcs==null) throw new PeProjectionException("PeHVCoordsys.parse()",430);
            mHdr.setName(PeSynonym.lookup(name,PeHVCoordsysSyns.getList()));
            mHdr.setStatus(PeDefs.PE_STATUS_STRING);
            mAuthority = auth;
            mMetadata = metadata;
            mCoordsys = coordsys;
            mVertcs = vertcs;

            // Returns the index just past this block, so a caller reading an enclosing list can
            // carry on from there.
            return end;
        }
    }
}
