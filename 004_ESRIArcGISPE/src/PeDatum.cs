using System;
namespace ESRI.ArcGIS.PE
{
  /// <overview>
  ///  <para>
  ///  PeDatum is the class that manages the datum. It is composed of a <see cref="PeSpheroid" />, which is either created by the user or loaded from
  ///  the database.
  /// 
  /// The datum can also be given a name and an authority. The other members of this class are described in the base class, 
  /// <active ESRI.ArcGIS.PE.PeHVDatum>.
  /// </para></overview>
  public class PeDatum : PeHVDatum
  {

    /// <summary>
    /// Null until set by setAuth or parse, or until getAuth builds one from a header code greater
    /// than zero.
    /// </summary>
    private PeAuthority mAuthority;
    private PeSpheroid mSpheroid;


    /// <summary>
    /// Resets every field, so each constructor starts from an empty header with no authority and no
    /// spheroid.
    /// </summary>
    private void init()
    {
      mHdr = new PeHeader(32); // from PeObject
      mAuthority = null;
      mSpheroid = null;
    }

    /// <summary>
    /// Leaves the spheroid null. fromString calls parse right after this, and parse either sets a
    /// spheroid or throws, so no half-built datum reaches a caller.
    /// </summary>
    internal PeDatum()
    {
      init();
    }

    //------------------------------------------------------------------------
    /// <summary>
    /// Initialize a <see cref="PeDatum"/> with a name and a <see cref="PeSpheroid"/>.
    /// </summary>
    /// <param name="name">datum name</param>
    /// <param name="spheroid">spheroid associated to datum</param>
    /// <exception cref="PeProjectionException">Throws exception if "name" not valid or "spheroid" is null.</exception>
    //------------------------------------------------------------------------
    public PeDatum(string name, PeSpheroid spheroid)
    {
      // A null name passes this check. Names of 80 characters or more are rejected, so 79 is the
      // longest accepted.
      if ((name != null) && (name.Length >= 80))
      {
        throw new PeProjectionException("PeDatum()", 354, name);
      }
      // Spheroid is required because clone, isEqual and toString all dereference it without a null
      // check.
      if (spheroid == null)
      {
        throw new PeProjectionException("PeDatum()", 327);
      }

      init();

      // from PeObject
      mHdr.setName(PeSynonym.lookup(name, PeDatumSyns.getList()));
      // Objects built from arguments get status 1. Objects read by parse get status 2.
      mHdr.setStatus(1); // from PeObject

      // The datum takes the spheroid reference itself, and Delete will delete it, so the caller
      // must not delete it separately.
      mAuthority = null;
      mSpheroid = spheroid;
    }





    //------------------------------------------------------------------------
    /// <summary>
    /// Static method that returns a <see cref="PeDatum"/> from a name and a <see cref="PeSpheroid"/>.
    /// </summary>
    /// <param name="name">datum name</param>
    /// <param name="spheroid">spheroid associated to datum</param>
    /// <returns>datum, null if error (ex: error in name or spheroid is null)</returns>
    //------------------------------------------------------------------------
    public static PeDatum fromArgs(string name, PeSpheroid spheroid)
    {
      // Turns any PeProjectionException from the constructor into a null return value.
      PeDatum p = null;
      try { p = new PeDatum(name, spheroid); }
      catch (PeProjectionException) { p = null; }
      return p;
    }


    //------------------------------------------------------------------------
    /// <summary>
    /// Initialize a <see cref="PeDatum"/> from a string formatted for OGC WKT (for more details on the string input, please
    /// refer to the OGC Coordinate Transformation Specification 1.0 - <c>http://www.opengeospatial.org</c>).
    /// <p>example:</p>
    /// <code class="tabbed">
    /// var datum:PeDatum;
    ///                           
    /// try
    /// {
    ///   datum = PeDatum.fromString('DATUM["North_American_Datum_1983",SPHEROID["GRS_1980",6378137,298.257002226861]]');
    /// }
    /// catch (e:PeProjectionException)
    /// {
    ///   app.echo("Error: " + e.getMsg());
    /// }
    ///</code>
    /// </summary>
    /// <param name="str">formatted string</param>
    /// <returns>datum, null if error</returns>
    //------------------------------------------------------------------------
    public static PeDatum fromString(string str)
    {
      PeDatum datum = null;
      try
      {
        // A null input is thrown here so that it ends as a null return, like any other failure.
        if (str == null) { throw new PeProjectionException("PeDatum.fromString()", 456); }

        PeTokenList tl = new PeTokenList();
        // A nonzero result from tl.parse leaves datum null, so the method returns null without
        // throwing.
        if (tl.parse(str, "datum") == 0)
        {
          datum = new PeDatum();
          // Token 0 must be the DATUM keyword, because parse checks for it.
          datum.parse(tl, 0);
          tl.Delete(); tl = null;
        }
      }
      catch (PeProjectionException) { datum = null; }

      return datum;
    }




    // ---
    // PeObject members
    // ---


    //------------------------------------------------------------------------
    /// <summary>
    /// Return a deep copy of the current object. The user must take care to delete the cloned object.
    /// </summary>
    /// <returns>Returns a clone of the datum</returns>
    //------------------------------------------------------------------------
    public override PeObject clone()
    {
      // Deep copy. Header, authority and spheroid are each cloned, so deleting the clone leaves
      // this datum intact.
      return new PeDatum
      {
        mHdr = this.mHdr.clone(),
        mAuthority = this.mAuthority == null ? null : (PeAuthority)this.mAuthority.clone(),
        mSpheroid = (PeSpheroid)this.mSpheroid.clone()
      };
    }


    //------------------------------------------------------------------------
    /// <summary>
    /// Delete the current object.
    /// </summary>
    //------------------------------------------------------------------------
    public override void Delete()
    {
      // The header is deleted with no null check, so Delete must run at most once per object.
      mHdr.Delete(); mHdr = null;
      if (mAuthority != null) { mAuthority.Delete(); }
      mAuthority = null;
      if (mSpheroid != null) { mSpheroid.Delete(); }
      mSpheroid = null;
    }


    //------------------------------------------------------------------------
    /// <summary>
    /// Test whether a datum is equal to a datum or to a pe object.
    /// </summary>
    /// <remarks>Test is made only on Name and Spheroid.</remarks>
    /// <overloads>
    /// <summary>
    /// Test whether a datum is equal to a datum or to a pe object.
    /// </summary>
    /// <param name="peobj">datum to compare to</param>
    /// <returns>True if the 2 datums are equals</returns>
    /// </overloads>
    //------------------------------------------------------------------------
    public override bool isEqual(PeObject peobj)
    {
      // Objects that are not PeDatum compare unequal without reaching the typed overload.
      return ((peobj != null) && (peobj is PeDatum) && isEqual((PeDatum)peobj));
    }


    public bool isEqual(PeHVDatum hvdatum)
    {
      // A PeHVDatum that is not a PeDatum is never equal to this datum.
      return ((hvdatum != null) && (hvdatum is PeDatum) && isEqual((PeDatum)hvdatum));
    }

    //------------------------------------------------------------------------
    /// <summary>
    /// Test whether a datum is equal to a datum or to a pe object.
    /// </summary>
    /// <remarks>Test is made only on Name and Spheroid.</remarks>
    /// <overloads>
    /// <summary>
    /// Test whether a datum is equal to a datum or to a pe object.
    /// </summary>
    /// <param name="datum">datum to compare to</param>
    /// <returns>True if the 2 datums are equals</returns>
    /// </overloads>
    //------------------------------------------------------------------------
    public bool isEqual(PeDatum datum)
    {
      // The authority is not compared, so two datums that differ only in authority are equal.
      return ((datum != null) &&
              (PeString.equals(getName(), datum.getName())) &&
              (mSpheroid.isEqual(datum.mSpheroid)));
    }

    //------------------------------------------------------------------------
    /// <summary>
    /// Converts a datum to a formatted string.
    /// </summary>
    /// <overloads>
    /// <summary>
    /// Converts a datum to a formatted string.
    /// </summary>
    /// <returns>formatted string</returns>
    /// </overloads>
    //------------------------------------------------------------------------
    public override string toString()
    {
      return toString(0);
    }

    //------------------------------------------------------------------------
    /// <summary>
    /// Converts a datum to a formatted string, with the specified options
    /// </summary>
    /// <overloads>
    /// <summary>
    /// Converts a datum to a formatted string, with the specified options
    /// </summary>
    /// <param name="mode">Options used. Refer to <see cref="PeStringMacros" />.
    /// Example : PeStringMacros.PE_STR_OGC | PeStringMacros.PE_STR_MACRO | PeStringMacros.PE_STR_HEX </param>
    /// <returns>The formatted string.</returns>
    /// </overloads>
    //------------------------------------------------------------------------
    public override string toString(int mode)
    {
      PeAuthority authority = null;
      // Bit 2 keeps the mode unchanged and adds the authority. Bit 1 alone adds the authority but
      // clears bits 1 and 2 before the nested parts are written. For example, mode 1 becomes 0 and
      // mode 3 stays 3.
      int m = mode;
      if ((m & 2) != 0) { authority = getAuth(); }
      else if ((m & 1) != 0)
      {
        authority = getAuth();
        m &= ~(1 | 2);
      }

      // Produces DATUM["name",SPHEROID[...]] with ",AUTHORITY[...]" added before the closing
      // bracket when an authority exists.
      string cbuf = "datum".ToUpper() + "[\"" + getName() + "\"," +
      mSpheroid.toString(m);
      if (authority != null) { cbuf += "," + authority.toString(m); }

      cbuf += "]";
      return cbuf;
    }


    //------------------------------------------------------------------------
    /// <summary>
    /// Returns the datum authority, null if not defined.
    /// </summary>
    /// <returns>forecited authority</returns>
    //------------------------------------------------------------------------
    public override PeAuthority getAuth()
    {
      // After the first successful call the result is cached. If PeAuthority construction fails,
      // the field stays null, so the next call tries again.
      if (mAuthority != null) { return mAuthority; }
      if (mHdr.getCode() > 0)
      {
        try { mAuthority = new PeAuthority(mHdr); }
        catch (PeProjectionException) { mAuthority = null; }
        return mAuthority;
      }
      return null;
    }



    //------------------------------------------------------------------------
    /// <summary>
    /// Sets the datum authority.
    /// <p>For instance : authority must be allocated with PeAuthority.fromArgs method. Old authority (if any) will be destroyed and you must not re-use authority</p>
    /// <code class="tabbed">
    /// var authority:PeAuthority = PeAuthority.fromArgs( "EPSG", 4681 );
    /// datum.setAuth( authority );
    /// authority = null;
    /// </code>
    /// </summary>
    /// <param name="authority">Authority</param>
    //------------------------------------------------------------------------
    public override void setAuth(PeAuthority authority)
    {
      // Takes ownership of the argument and deletes the old one. Passing the authority that is
      // already held would delete it and then keep it.
      if (mAuthority != null) { mAuthority.Delete(); }
      mAuthority = authority;
    }


    // ---
    // Own members
    // ---


    //------------------------------------------------------------------------
    /// <summary>
    /// Returns the spheroid associated to the datum.
    /// </summary>
    /// <returns>datum's spheroid</returns>
    //------------------------------------------------------------------------
    public PeSpheroid getSpheroid() { return mSpheroid; }


    // ---
    // Private members
    // ---

    //------------------------------------------------------------------------
    /// <summary>
    /// [RESERVED]
    /// </summary>
    /// <returns>error number</returns>
    //------------------------------------------------------------------------
    internal int parse(PeTokenList tl, int start)
    {
      PeAuthority authority = null;
      PeSpheroid spheroid = null;
      string name = null;

      int level;
      int i, i1, i2, ii1;

      // start must index an existing token.
      if (start >= tl.getSize()) { throw new PeProjectionException("PeDatum.parse()", 462, PeConvert.itoa(start)); }

      level = tl.getLevel(start);
      // The node spans from start up to the first later token at the same or a shallower level. i2
      // is one past its end.
      for (i = start + 1; i < tl.getSize(); i++) { if (tl.getLevel(i) <= level) { break; } }

      i2 = i;
      ii1 = i2 - start;

      // The node needs at least the keyword and the name.
      if (ii1 < 2) { throw new PeProjectionException("PeDatum.parse()", 459); }
      if (!PeString.equals(tl.getString(start), "datum"))
      { throw new PeProjectionException("PeDatum.parse()", 466, "datum"); }

      start++;

      // The name must be a direct child of DATUM and not sit inside a nested node.
      if (tl.getLevel(start) > level + 1)
      { throw new PeProjectionException("PeDatum.parse()", 465); }

      name = tl.getString(start);
      start++;

      // Each child parse returns the index just past its own subtree, and i1 moves the loop on to
      // the next sibling.
      for (i = start; i < i2; i = i1)
      {
        if (tl.getLevel(i) < level + 1)
        { throw new PeProjectionException("PeDatum.parse()", 460); }
        if (PeString.equals(tl.getString(i), "authority"))
        {
          // A second AUTHORITY is an error, and a second SPHEROID or ELLIPSOID is too.
          if (authority != null) { throw new PeProjectionException("PeDatum.parse()", 403); }
          authority = new PeAuthority();
          i1 = authority.parse(tl, i);
        }
        else if (PeString.equals(tl.getString(i), "spheroid") ||
                 PeString.equals(tl.getString(i), "ELLIPSOID"))
        {
          if (spheroid != null) { throw new PeProjectionException("PeDatum.parse()", 415); }
          spheroid = new PeSpheroid();
          i1 = spheroid.parse(tl, i);
        }
        else
        {
          // Unknown keywords are skipped together with their whole subtree.
          for (i1 = i + 1; i1 < i2; i1++) { if (tl.getLevel(i1) <= tl.getLevel(i)) { break; } }
        }
      }
      // A spheroid is mandatory and an authority is optional.
      if (spheroid == null)
      { throw new PeProjectionException("PeDatum.parse()", 442); }

      // from PeObject
      mHdr.setName(PeSynonym.lookup(name, PeDatumSyns.getList()));
      // The name is changed to its canonical form through the datum synonym list, the same as in
      // the public constructor.
      mHdr.setStatus(2);

      mAuthority = authority;
      mSpheroid = spheroid;

      // Returns the index after the datum node, so a caller parsing an enclosing node can continue
      // from there.
      return i2;
    }
  }
}
