/*
 * Builds sorted arrays of the integer codes the factory can supply for a given object type, and
 * defines two factory record classes with deep-copy clone methods. Most type lists are built the
 * same way. The code walks every code in each range of the type's code range table and keeps only
 * those whose factory lookup returns an object with the permanent status bit. One overload also
 * checks each code's metadata extent against a caller-supplied extent. Method, projection and
 * parameter types instead copy codes straight from their in-memory lists. Each list function also
 * writes the element count into an optional PeInteger.
 */
namespace ESRI.ArcGIS.PE 
{

using System;
using tk = ESRI.ArcGIS.PE;

/*============================================================================*/
public class PeFactoryObjGeogtran : PeFactoryObj
{
    /// <summary>
    /// The two geographic coordinate system codes and the method code start at 0, and the dataset
    /// string starts as null, until a caller fills them in.
    /// </summary>
    public int              mMacroGeogcs1;
    public int              mMacroGeogcs2;
    public int      	    mMacroMethod;
    public string          mDataset;
    /// <summary>
    /// Fixed-size array of PeParameter.PE_MAX_NUM_PARMS slots. Unused slots hold null, and clone
    /// keeps that layout by copying only the non-null slots.
    /// </summary>
    public PeFactoryObjParameter[] mParams;

    /************************************************************************/
    public PeFactoryObjGeogtran() 
    {
        mHdr                 = new PeHeader(PeType.PE_TYPE_FCS_GEOGTRAN);
        mMacroGeogcs1        = 0;
        mMacroGeogcs2        = 0;
        mMacroMethod      	 = 0;
        mDataset             = null;
        mParams              = new PeFactoryObjParameter[PeParameter.PE_MAX_NUM_PARMS];
        for(int i=0;i<PeParameter.PE_MAX_NUM_PARMS;i++){
            mParams[i]       = null;
        }
    }
    
    /************************************************************************/
    public override PeFactoryObj clone() 
    {
        PeFactoryObjGeogtran p = new PeFactoryObjGeogtran();
        
        // The header and each non-null parameter are copied through their own clone methods. The
        // dataset string reference is shared, which is harmless because .NET strings are
        // immutable.
        p.mHdr                 = mHdr.clone();
        p.mMacroGeogcs1        = mMacroGeogcs1;
        p.mMacroGeogcs2        = mMacroGeogcs2;
        p.mMacroMethod      = mMacroMethod;
        p.mDataset             = mDataset;
        // The copy always gets a fresh array of PE_MAX_NUM_PARMS slots. The loop therefore
        // requires the source array to have at least that many entries, which the constructor
        // provides.
        p.mParams              = new PeFactoryObjParameter[PeParameter.PE_MAX_NUM_PARMS];
        for(int i=0;i<PeParameter.PE_MAX_NUM_PARMS;i++){
            p.mParams[i] 
                 = ( mParams[i] == null ) 
                ? null 
                : mParams[i].clone();
        }
        
        return p;
    }
    
}

/*============================================================================*/
public class PeFactoryObjAreaunit : PeFactoryObj
{
    /// <summary>
    /// Area unit record with three strings that stay null until set, plus a conversion factor and a
    /// refcode that the constructor sets to zero.
    /// </summary>
    public string   mDisplay;      /* display string for area unit       	 */
    public string   mPlural;       /* plural string for area unit         */
    public string   mAbbr;         /* abbreviation for area unit          */
    public double       mFactor;       /* conversion factor                   */
    public int      mRefcode;      /* refcode                             */

    /************************************************************************/
    public PeFactoryObjAreaunit() 
    {
            mHdr                 = new PeHeader(PeType.PE_TYPE_AREAUNIT);
            mFactor              = 0.0;
        mRefcode             = 0;
    }
    
    /************************************************************************/
    public override PeFactoryObj clone() 
    {
        // Copies every field into a new record through an object initializer. Only the header is
        // cloned; the strings are shared references, which is fine for immutable strings.
        return 
        new PeFactoryObjAreaunit() 
        {
        mHdr                 = mHdr.clone(),
            mDisplay             = mDisplay,
        mPlural              = mPlural,
        mAbbr                = mAbbr,
        mFactor              = mFactor,
        mRefcode             = mRefcode
        };
    }
    
}

/*============================================================================*/
public class PeFactoryCodelist
{
    /// <summary>
    /// Bit flags for the options argument of the extent-checking getList. Only the
    /// PE_EXTENT_OPTS_PARTIAL bit is ever tested, so NONE (0) keeps just the codes whose overlap
    /// result is 4.
    /// </summary>
    public const int PE_EXTENT_OPTS_NONE                         = 0;
    public const int PE_EXTENT_OPTS_PARTIAL                      = 2;
    /*
    *  Get codelist for a particular type of object, with or without
    *  extent screening.
    */
    /************************************************************************/
    public static int[] getList(
    int             type,
    PeGCSExtent     ext,
    int             options,
    PeInteger       num)
    {
        int[] list = null;
        PeFactoryCodeRangeTable rt;
        System.Collections.Generic.List<int> clist = new System.Collections.Generic.List<int>();
        // One key object carries the requested type and is reused for every lookup; only its code
        // is rewritten for each candidate.
        PeDatabaseKeyTypeCode key = new PeDatabaseKeyTypeCode(type, 0);
        int i, code;
        PeFactoryObj obj;
        PeFactoryObjMetadata obj2;
        PeGCSExtent e2;
        int overlap;
        
        // Extent checking is supported only for these coordinate system and transformation types.
        // Any other type returns null with the count set to 0, before the database is touched.
        switch(type){
        case PeType.PE_TYPE_FCS_GEOGCS:
        case PeType.PE_TYPE_FCS_PROJCS:
        case PeType.PE_TYPE_FCS_GEOXYZCS:
        case PeType.PE_TYPE_FCS_VERTCS:
        case PeType.PE_TYPE_FCS_HVCOORDSYS:
        case PeType.PE_TYPE_FCS_GEOGTRAN:
        case PeType.PE_TYPE_FCS_VERTTRAN:
            break;
        default:
                if(num != null){
                    num.val = 0;
                }
                return null;
        }

        // The database is initialised before the range table is read and the lookups start. Each
        // candidate code is then searched as a metadata object using the three find flags
        // combined.
        PeDatabase.init(null, tk.PeDatabase.PE_DATABASE_FLAGS_NONE);            
        // A type without a range table leaves list null. The caller then gets null and a count of
        // 0 rather than an empty array.
        rt = PeFactoryCodeRanges.getTable(type);
        if(rt != null){
            for(i=0;i<rt.getSize();i++){
                    
                PeFactoryCodeRangeEntry entry = rt.getEntry(i);
                    
                // Range bounds are inclusive: a range 100..102 produces three lookups, for codes
                // 100, 101 and 102.
                for(code=entry.getMinCode();code<=entry.getMaxCode();code++){
                
                    key.code = code;
                    
                    obj = PeFactoryFind.find( 
                            PeRefcode.PE_REFCODE_ANYTHING, 
                            PeType.PE_TYPE_FACTORY_OBJ_METADATA, 
                            key, 
                            tk.PeFactoryFind.PE_FIND_FACTORY_METADATA | 
                            tk.PeFactoryFind.PE_FIND_EXTENSION      | 
                            tk.PeFactoryFind.PE_FIND_COMMON);
                    
                    
                    // Only found objects with the permanent status bit count; a missing code or
                    // any other status is skipped silently. The object is then cast to metadata,
                    // which is the type that was requested.
                    if(obj != null    &&
                         (obj.mHdr.getStatus() & 
                            tk.PeObject.PE_OBJECT_STATUS_PERMANENT) != 0)
                    {
                        obj2  = (PeFactoryObjMetadata)obj;
                        // The metadata's latitude and longitude bounds, prime meridian and factor
                        // are packed into an extent so it can be intersected with the caller's
                        // extent.
                        e2 = new PeGCSExtent(obj2.mSlat,
                                            obj2.mLlon, 
                                            obj2.mNlat, 
                                            obj2.mRlon,
                                            obj2.mPrimem, 
                                            obj2.mFactor);
                            overlap = 
                            PeGCSExtent.gcs_extent_intersect(ext, e2, null);
                            
                        // Overlap results 0, 1 and any unlisted value reject the code. Results 2
                        // and 3 accept it only when options has the PARTIAL bit set, and 4 always
                        // accepts it. Example: results 2, 4, 3 keep one code with options = 0 but
                        // all three with options = PE_EXTENT_OPTS_PARTIAL.
                        switch(overlap){
                        case 0:
                        case 1:
                            break;
                        case 2:
                        case 3:
                            if((options & PE_EXTENT_OPTS_PARTIAL) != 0)
                                    clist.Add(obj.mHdr.getCode());
                            break;
                        case 4:
                            // The code stored is the one in the found object's header, not the
                            // loop variable.
                            clist.Add(obj.mHdr.getCode());
                            break;
                        default:
                            break;
                        }
                    }
    
                }
                    
            }
                
            // Codes are collected in range-table order and then sorted ascending before being
            // returned.
            list = clist.ToArray();
                Array.Sort(list);
        }
        
        // num is optional. When given, it receives the array length, or 0 when the list is null.
        if(num != null){
            num.val = (list == null) ? 0  : list.Length;
        }
        return list;
    }
    
    /// <summary>
    /// Variant without extent checking. Method, vertical method, height method, projection and
    /// parameter types are answered from their in-memory lists; every other type walks its code
    /// range table through the factory.
    /// </summary>
    public static int[] getList(int type, PeInteger num)
    {
        int[] list = null;
        PeFactoryCodeRangeTable rt = null;
        System.Collections.Generic.List<int> clist = new System.Collections.Generic.List<int>();
        // Code-only key. Unlike the extent-checking overload, the type is passed to find as its
        // own argument, and only the factory source is searched.
        PeDatabaseKeyCode key = new PeDatabaseKeyCode(0);

        switch(type){
            case PeType.PE_TYPE_FCS_METHOD:
                return method(num);
       case PeType.PE_TYPE_FCS_VTMETH:
                return vtmethod(num);
            case PeType.PE_TYPE_FCS_HTMETH:
                return htmethod(num);
            case PeType.PE_TYPE_FCS_PROJ

            :
                return projection(num);
            case PeType.PE_TYPE_FCS_PARM:
                return parameter(num);
            default:
                break;
        }
        
        PeDatabase.init(null, tk.PeDatabase.PE_DATABASE_FLAGS_NONE);            
        rt = PeFactoryCodeRanges.getTable(type);
        if(rt != null){
            /* look for builtin */
            for(int i=0;i<rt.getSize();i++){
                
                PeFactoryCodeRangeEntry entry = rt.getEntry(i);
                
                for(int code=entry.getMinCode();code<=entry.getMaxCode();code++){
                
                    key.code = code;
                    
                    PeFactoryObj obj
                             = PeFactoryFind.find( 
                                    PeRefcode.PE_REFCODE_ANYTHING, 
                                    type, 
                                    key, 
                                    tk.PeFactoryFind.PE_FIND_FACTORY);
                            
        
                    // As in the extent-checking overload, only objects carrying the permanent
                    // status bit are listed.
                    if(obj != null    &&
                         (obj.mHdr.getStatus() & 
                            tk.PeObject.PE_OBJECT_STATUS_PERMANENT) != 0)
                    {
                        clist.Add(obj.mHdr.getCode());
                    }
                      
                }
                    
            }
                
            list = clist.ToArray();
            Array.Sort(list);
        }
        if(num != null){
            num.val = (list == null) ? 0  : list.Length;
        }
        return list;
    }
    
    /*
    *  Get codelist of geographic coordinate systems 
    *  (PE_TYPE_FCS_GCS).
    */
    /************************************************************************/
    public static int[] geogcs(PeInteger num)
    {
        // This and the other named wrappers below all delegate to the two-argument getList, so
        // none of them checks extents.
        return getList(PeType.PE_TYPE_FCS_GCS, num);
    }
    
    /*
    *  Get codelist of projected coordinate systems 
    *  (PE_TYPE_FCS_PCS).
    */
    /************************************************************************/
    public static int[] projcs(PeInteger num)
    {
        return getList(PeType.PE_TYPE_FCS_PCS, num);
    }
    
    /*
     *  Get codelist of vertical coordinate systems 
    *  (PE_TYPE_FCS_VCS).
    */
    /************************************************************************/
    public static int[] vertcs(PeInteger num)
    {
        return getList(PeType.PE_TYPE_FCS_VCS, num);
    }
    
    
    /*
     *  Get codelist of geographic XYZ coordinate systems 
    *  (PE_TYPE_FCS_GEOXYZCS).
    */
    /************************************************************************/
    public static int[] geoxyzcs(PeInteger num)
    {
        return getList(PeType.PE_TYPE_FCS_GEOXYZCS, num);
    }
    /*
    *  Get codelist of horizontal and vertical coordinate systems 
    *  (PE_TYPE_FCS_HVCOORDSYS).
    */
    /************************************************************************/
    public static int[] hvcoordsys(PeInteger num)
    {
        return getList(PeType.PE_TYPE_FCS_HVCOORDSYS, num);
    }
    
    /*
     *  Get codelist of horizontal datums 
    *  (PE_TYPE_FCS_DATUM).
    */
    /************************************************************************/
    public static int[] datum(PeInteger num)
    {
        return getList(PeType.PE_TYPE_FCS_DATUM, num);
    }
    
    /*
     *  Get codelist of vertical datums 
    *  (PE_TYPE_FCS_VDATUM).
    */
    /************************************************************************/
    public static int[] vdatum(PeInteger num)
    {
        return getList(PeType.PE_TYPE_FCS_VDATUM, num);
    }
    
    /*
     *  Get codelist of horizontal transformations 
    *  (PE_TYPE_FCS_GEOGTRAN).
    */
    /************************************************************************/
    public static int[] geogtran(PeInteger num)
    {
        return getList(PeType.PE_TYPE_FCS_GEOGTRAN, num);
    }
    
    /*
     *  Get codelist of vertical transformations
    *  (PE_TYPE_FCS_VERTTRAN).
    */
    /************************************************************************/
    public static int[] verttran(PeInteger num)
    {
        return getList(PeType.PE_TYPE_FCS_VERTTRAN, num);
    }
    
    /*
    *   Get codelist of angular units
    *   (PE_TYPE_FCS_ANGUNIT)
    */
    /************************************************************************/
    public static int[] angunit(PeInteger num) 
    {
        return getList(PeType.PE_TYPE_FCS_ANGUNIT, num);
    }
    
    /*
    *   Get codelist of linear units
    *   (PE_TYPE_FCS_LINUNIT)
    */
    /************************************************************************/
    public static int[] linunit(PeInteger num) 
    {
        return getList(PeType.PE_TYPE_FCS_LINUNIT, num);
    }


    public static int[] areaunit(PeInteger num)
    {
        // Area units pass PE_TYPE_AREAUNIT rather than an FCS type code, but they follow the same
        // range-table path.
        return getList(PeType.PE_TYPE_AREAUNIT, num);
    }

    /*
    *   Get codelist of primem
    *   (PE_TYPE_FCS_PRIMEM)
    */
    /************************************************************************/
    public static int[] primem(PeInteger num) 
    {
        return getList(PeType.PE_TYPE_FCS_PRIMEM, num);
    }
    
    /*
    *   Get codelist of spheroids
    *   (PE_TYPE_FCS_SPHEROID)
    */
    /************************************************************************/
    public static int[] spheroid(PeInteger num) 
    {
        return getList(PeType.PE_TYPE_FCS_SPHEROID, num);
    }
    
    /*
    *   Get codelist of horizontal methods
    *   (PE_TYPE_FCS_METHOD)
    */
    /************************************************************************/
    public static int[] method(PeInteger num) 
    {
        // Copies the code of each horizontal method list entry in index order, then sorts
        // ascending. An empty list yields a zero-length array, not null, and a count of 0.
        int[] list = null;
        int n = PeMethList.getSize();
        list = new int[n];
        for(int i=0;i<n;i++){
            list[i] = PeMethList.getCode(i);
        }
        Array.Sort(list);
        if(num != null){
            num.val = list.Length;
        }
        return list;
    }
    
    /*
    *   Get codelist of vertical methods
    *   (PE_TYPE_FCS_VTMETH)
    */
    /************************************************************************/
    public static int[] vtmethod(PeInteger num) 
    {
        // Same pattern over the vertical method list; the result is sorted independently of the
        // list's own order.
        int[] list = null;
        int n = PeVTMethList.getSize();
        list = new int[n];
        for(int i=0;i<n;i++){
            list[i] = PeVTMethList.getCode(i);
        }
        Array.Sort(list);
        if(num != null){
            num.val = list.Length;
        }
        return list;
    }
    
    /*
    *   Get codelist of height transformation methods
    *   (PE_TYPE_FCS_HTMETH)
    */
    /************************************************************************/
    public static int[] htmethod(PeInteger num) 
    {
        int[] list = null;
        int n = PeHTMethList.getSize();
        list = new int[n];
        for(int i=0;i<n;i++){
            list[i] = PeHTMethList.getCode(i);
        }
        Array.Sort(list);
        if(num != null){
            num.val = list.Length;
        }
        return list;
    }
    
    /*
    *   Get codelist of projections
    *   (PE_TYPE_FCS_PROJ)
    */
    /************************************************************************/
    public static int[] projection(PeInteger num) 
    {
        // These list-backed functions do not initialise the database, since their codes come
        // directly from the static lists.
        int[] list = null;
        int n = PeProjList.getSize();
        list = new int[n];
        for(int i=0;i<n;i++){
            list[i] = PeProjList.getCode(i);
        }
        Array.Sort(list);
        if(num != null){
            num.val = list.Length;
        }
        return list;
    }
    
    /*
    *   Get codelist of parameters
    *   (PE_TYPE_FCS_PARM)
    */
    /************************************************************************/
    public static int[] parameter(PeInteger num) 
    {
        int[] list = null;
        int n = PeParmList.getSize();
        list = new int[n];
        for(int i=0;i<n;i++){
            list[i] = PeParmList.getCode(i);
        }
        Array.Sort(list);
        if(num != null){
            num.val = list.Length;
        }
        return list;
    }
    
    /************************************************************************/
    public static void Delete(int[] list)
    {
        list = null;
    }
    
}
}
