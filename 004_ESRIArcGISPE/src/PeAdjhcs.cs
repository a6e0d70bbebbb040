/*
 * Bundles a geographic or projected coordinate system, a PeHTMethod, a PeArray and a unit under
 * one name. Instances come from the public constructor, from fromArgs (which turns its exceptions
 * into null), or from fromString, which tokenizes text and hands the tokens to the private parse.
 * Every path requires all four components, so clone, isEqual and toString dereference them freely
 * until Delete nulls the fields. The type has no authority code.
 */
namespace ESRI.ArcGIS.PE
{
using System;

public class PeAdjhcs : PeObject
{
    private PeCoordsys mCoordsys;
    private PeHTMethod mHTMethod;
    private PeArray mArray;
    /// <summary>
    /// Holds whichever of PeAngunit, PeLinunit or plain PeUnit the text named; parse allows only
    /// one of the three.
    /// </summary>
    private PeUnit mUnit;

    /// <summary>
    /// Creates the header and clears the components. It must run before any setName or setStatus
    /// call, because mHdr does not exist until here.
    /// </summary>
    private void init()
    {
        this.mHdr = new PeHeader(0x20000);
        this.mHTMethod = null;
        this.mCoordsys = null;
        this.mArray = null;
        this.mUnit = null;
    }

    private PeAdjhcs()
    {
        this.init();
    }

    /// <summary>
    /// Validates everything before touching state, checking name, coordsys, array, htmethod and
    /// unit in that order; the first failure decides the error code. A null name passes, but a name
    /// of 80 or more characters is rejected, so 79 is the longest accepted.
    /// </summary>
    public PeAdjhcs(string name, PeCoordsys coordsys, PeHTMethod htmethod, PeArray array, PeUnit unit)
    {
        if ((name != null) && (name.Length >= 80))
        {
            throw new PeProjectionException("PeAdjhcs()", 0x162, name);
        }
        if (coordsys == null)
        {
            throw new PeProjectionException("PeAdjhcs()", 0x152);
        }
        if (array == null)
        {
            throw new PeProjectionException("PeAdjhcs()", 0x145);
        }
        if (htmethod == null)
        {
            throw new PeProjectionException("PeAdjhcs()", 0x150);
        }
        if (unit == null)
        {
            throw new PeProjectionException("PeAdjhcs()", 0x144);
        }
        this.init();
        this.mHdr.setName(name);
        this.mHdr.setStatus(1);
        this.mHTMethod = htmethod;
        this.mCoordsys = coordsys;
        this.mArray = array;
        this.mUnit = unit;
    }

    /// <summary>
    /// Runs the same validation as the constructor, but any PeProjectionException becomes a null
    /// result. Callers must test for null instead of catching.
    /// </summary>
    public static PeAdjhcs fromArgs(string name, PeCoordsys coordsys, PeHTMethod htmethod, PeArray array, PeUnit unit)
    {
        PeAdjhcs pePtr = null;
        try
        {
            pePtr = new PeAdjhcs(name, coordsys, htmethod, array, unit);
        }
        catch (PeProjectionException)
        {
            pePtr = null;
        }
        return pePtr;
    }

    /// <summary>
    /// Returns null for null or empty text and for text the token list reports as unparsable (a
    /// nonzero result). It also returns null for any PeProjectionException from parse, such as a
    /// missing or duplicated component.
    /// </summary>
    public static PeAdjhcs fromString(string str)
    {
        PeAdjhcs pePtr = null;
        try
        {
            PeTokenList peTokenList;
            if ((str == null) || str.Equals(""))
            {
                throw new PeProjectionException("PeAdjhcs.fromString()", 0x1c8);
            }
            if ((peTokenList = new PeTokenList()).parse(str, "adjhcs") == 0)
            {
                pePtr = new PeAdjhcs();
                pePtr.parse(peTokenList, 0);
                peTokenList.Delete();
            }
        }
        catch (PeProjectionException)
        {
            pePtr = null;
        }
        return pePtr;
    }

    /// <summary>
    /// Deep copy: each component is cloned through its own clone, so nothing is shared with the
    /// original. All fields must be non-null, which does not hold after Delete.
    /// </summary>
    public override PeObject clone()
    {
        PeAdjhcs pePtr = new PeAdjhcs();
        pePtr.mHdr = this.mHdr.clone();
        pePtr.mCoordsys = (PeCoordsys)this.mCoordsys.clone();
        pePtr.mHTMethod = (PeHTMethod)this.mHTMethod.clone();
        pePtr.mArray = (PeArray)this.mArray.clone();
        pePtr.mUnit = (PeUnit)this.mUnit.clone();
        return pePtr;
    }

    /// <summary>
    /// Deletes each component that is present, then nulls every field including the header. The
    /// object must not be compared, cloned or printed afterward.
    /// </summary>
    public override void Delete()
    {
        this.mHdr = null;
        if (this.mCoordsys != null)
        {
            this.mCoordsys.Delete();
        }
        this.mCoordsys = null;
        if (this.mHTMethod != null)
        {
            this.mHTMethod.Delete();
        }
        this.mHTMethod = null;
        if (this.mArray != null)
        {
            this.mArray.Delete();
        }
        this.mArray = null;
        if (this.mUnit != null)
        {
            this.mUnit.Delete();
        }
        this.mUnit = null;
    }

    public PeArray getArray()
    {
        return this.mArray;
    }

    public PeCoordsys getCoordsys()
    {
        return this.mCoordsys;
    }

    /// <summary>
    /// This type carries no authority code: getCode gives 0, getAuth gives null, and both setters
    /// ignore their arguments.
    /// </summary>
    public override int getCode()
    {
        return 0;
    }

    public override void setCode(int code, string authName, string authVersion)
    {
    }

    public override PeAuthority getAuth()
    {
        return null;
    }

    public override void setAuth(PeAuthority authority)
    {
    }

    public PeHTMethod getHTMethod()
    {
        return this.mHTMethod;
    }

    public PeUnit getUnit()
    {
        return this.mUnit;
    }

    /// <summary>
    /// Compares the name with PeString.equals, then coordsys, method, array and unit through their
    /// own isEqual, stopping at the first difference. A null argument gives false.
    /// </summary>
    public bool isEqual(PeAdjhcs adjhcs)
    {
        return adjhcs != null && (PeString.equals(this.getName(), adjhcs.getName()) && (this.mCoordsys.isEqual(adjhcs.mCoordsys) && (this.mHTMethod.isEqual(adjhcs.mHTMethod) && (this.mArray.isEqual(adjhcs.mArray) && this.mUnit.isEqual(adjhcs.mUnit)))));
    }

    public override bool isEqual(PeObject peobj)
    {
        return (peobj != null) && ((peobj is PeAdjhcs) && this.isEqual((PeAdjhcs)peobj));
    }

    /// <summary>
    /// Reads the token subtree starting at start and returns the index just past it. Children may
    /// come in any order; each recognized keyword is parsed by its own class, which returns where
    /// the next sibling begins. Fields are assigned only after all four parts are found, so a throw
    /// leaves this object unchanged.
    /// </summary>
    private int parse(PeTokenList tl, int start)
    {
        PeCoordsys coordsys = null;
        PeHTMethod method = null;
        PeArray array = null;
        PeUnit unit = null;
        string nm = null;
        int next = 0;
        if (start >= tl.getSize())
        {
            throw new PeProjectionException("PeAdjhcs.parse()", 0x1ce, PeConvert.itoa(start));
        }
        // The subtree ends at the first later token whose level is not deeper than the keyword's.
        // For example, levels 0,1,1,2,1,0 starting at index 0 give end = 5 and count = 5.
        int level = tl.getLevel(start);
        int j = start + 1;
        while (j < tl.getSize())
        {
            if (tl.getLevel(j) <= level)
            {
                break;
            }
            j++;
        }
        int end = j;
        int count = end - start;
        if (count < 2)
        {
            throw new PeProjectionException("PeAdjhcs.parse()", 0x1cb);
        }
        if (!PeString.equals(tl.getString(start), "adjhcs"))
        {
            throw new PeProjectionException("PeAdjhcs.parse()", 0x1d2, "adjhcs");
        }
        start++;
        // The name must be a direct child of the keyword; a deeper token here means malformed
        // nesting.
        if (tl.getLevel(start) > (level + 1))
        {
            throw new PeProjectionException("PeAdjhcs.parse()", 0x1d1);
        }
        nm = tl.getString(start);
        start++;
        for (j = start; j < end; j = next)
        {
            if (tl.getLevel(j) < (level + 1))
            {
                throw new PeProjectionException("PeAdjhcs.parse()", 0x1cc);
            }
            if (PeString.equals(tl.getString(j), "projcs"))
            {
                if (coordsys != null)
                {
                    throw new PeProjectionException("PeAdjhcs.parse()", 0x194);
                }
                PeProjcs pePtr = new PeProjcs();
                coordsys = pePtr;
                next = pePtr.parse(tl, j);
            }
            else if (PeString.equals(tl.getString(j), "geogcs"))
            {
                if (coordsys != null)
                {
                    throw new PeProjectionException("PeAdjhcs.parse()", 0x194);
                }
                PeGeogcs peGeogcs = new PeGeogcs();
                coordsys = peGeogcs;
                next = peGeogcs.parse(tl, j);
            }
            else if (PeString.equals(tl.getString(j), "htmethod"))
            {
                if (method != null)
                {
                    throw new PeProjectionException("PeAdjhcs.parse()", 0x197);
                }
                PeHTMethod peHTMethod = new PeHTMethod();
                method = peHTMethod;
                next = peHTMethod.parse(tl, j);
            }
            else if (PeString.equals(tl.getString(j), "array"))
            {
                if (array != null)
                {
                    throw new PeProjectionException("PeAdjhcs.parse()", 0x192);
                }
                PeArray peArray = new PeArray();
                array = peArray;
                next = peArray.parse(tl, j);
            }
            else if (PeString.equals(tl.getString(j), "angunit"))
            {
                // angunit, linunit and unit all fill the single unit slot, so naming two of them,
                // even of different kinds, throws.
                if (unit != null)
                {
                    throw new PeProjectionException("PeAdjhcs.parse()", 0x1a0);
                }
                PeAngunit peAngunit = new PeAngunit();
                unit = peAngunit;
                next = peAngunit.parse(tl, j);
            }
            else if (PeString.equals(tl.getString(j), "linunit"))
            {
                if (unit != null)
                {
                    throw new PeProjectionException("PeAdjhcs.parse()", 0x1a0);
                }
                PeLinunit peLinunit = new PeLinunit();
                unit = peLinunit;
                next = peLinunit.parse(tl, j);
            }
            else if (PeString.equals(tl.getString(j), "unit"))
            {
                if (unit != null)
                {
                    throw new PeProjectionException("PeAdjhcs.parse()", 0x1a0);
                }
                PeUnit peUnit = new PeUnit();
                unit = peUnit;
                next = peUnit.parse(tl, j);
            }
            else
            {
                // An unrecognized keyword is skipped together with all of its deeper tokens, so
                // extra elements in the text are tolerated.
                next = j + 1;
                while (next < end)
                {
                    if (tl.getLevel(next) <= tl.getLevel(j))
                    {
                        break;
                    }
                    next++;
                }
            }
        }
        if (coordsys == null)
        {
            throw new PeProjectionException("PeAdjhcs.parse()", 0x1ad);
        }
        if (method == null)
        {
            throw new PeProjectionException("PeAdjhcs.parse()", 0x1b4);
        }
        if (array == null)
        {
            throw new PeProjectionException("PeAdjhcs.parse()", 0x1ac);
        }
        if (unit == null)
        {
            throw new PeProjectionException("PeAdjhcs.parse()", 0x1ba);
        }
        this.mHdr.setName(nm);
        this.mHdr.setStatus(2);
        this.mCoordsys = coordsys;
        this.mHTMethod = method;
        this.mArray = array;
        this.mUnit = unit;
        return end;
    }

    public override string toString()
    {
        return this.toString(0);
    }

    /// <summary>
    /// Produces ADJHCS["name",coordsys,htmethod,array,unit], with each part formatted by its own
    /// toString using the same mode. The part order is fixed here, although parse accepts any
    /// order.
    /// </summary>
    public override string toString(int mode)
    {
        string nm = "adjhcs".ToUpper() + "[\"" + this.getName() + "\"," + this.mCoordsys.toString(mode) + "," + this.mHTMethod.toString(mode) + "," + this.mArray.toString(mode) + "," + this.mUnit.toString(mode) + "]";
        return nm;
    }
}
}
