/*
 * Holds a named metadata record made of a geographic extent, an accuracy, an area code and an
 * optional authority. Objects come from the validating constructor, from fromArgs, which turns its
 * exceptions into null, or from fromString, which tokenizes text and walks the tokens with parse.
 * toString writes the same bracketed layout that parse reads back. getAuth builds the authority
 * lazily from the header code and caches it in mAuthority, which setAuth and Delete release.
 */
using System;

#nullable disable
namespace ESRI.ArcGIS.PE
{
  public class PeMetadata : PeObject
  {
    private PeAuthority mAuthority;

    private PeGCSExtent mExtent;

    private double mAccuracy;

    private int mAreacode;

    /// <summary>
    /// Gives every field a defined starting value and a fresh header; both constructors call it
    /// first.
    /// </summary>
    private void init()
    {
      this.mHdr = new PeHeader(16777216);
      this.mAuthority = (PeAuthority) null;
      this.mExtent = (PeGCSExtent) null;
      this.mAccuracy = 0.0;
      this.mAreacode = 0;
    }

    internal PeMetadata() => this.init();

    /// <summary>
    /// Rejects a name of 80 or more characters, a null extent or a negative accuracy before any
    /// state is set; a null name passes. The extent is kept by reference.
    /// </summary>
    public PeMetadata(string name, PeGCSExtent extent, double accuracy, int areacode)
    {
      if (name != null && name.Length >= 80)
        throw new PeProjectionException("PeMetadata()", 354, name);
      if (extent == null)
        throw new PeProjectionException("PeMetadata()", 353);
      if (accuracy < 0.0)
        throw new PeProjectionException("PeMetadata()", 352);
      this.init();
      this.mHdr.setName(name);
      this.mHdr.setStatus(1);
      this.mAuthority = (PeAuthority) null;
      this.mExtent = extent;
      this.mAccuracy = accuracy;
      this.mAreacode = areacode;
    }

    /// <summary>
    /// Applies the same checks as the constructor, but a rejected argument yields null instead of
    /// an exception.
    /// </summary>
    public static PeMetadata fromArgs(
      string name,
      PeGCSExtent extent,
      double accuracy,
      int areacode)
    {
      PeMetadata peMetadata = (PeMetadata) null;
      try
      {
        peMetadata = new PeMetadata(name, extent, accuracy, areacode);
      }
      catch (PeProjectionException ex)
      {
        peMetadata = (PeMetadata) null;
      }
      return peMetadata;
    }

    /// <summary>
    /// A null string, a nonzero result from tokenizing, or any parse error all yield null.
    /// </summary>
    public static PeMetadata fromString(string str)
    {
      PeMetadata result = (PeMetadata) null;
      try
      {
        if (str == null)
          throw new PeProjectionException("PeMetadata.fromString()", 456);
        PeTokenList peTokenList = new PeTokenList();
        if (peTokenList.parse(str, "metadata") == 0)
        {
          PeMetadata metadata = new PeMetadata();
          metadata.parse(peTokenList, 0);
          peTokenList.Delete();
          result = metadata;
        }
      }
      catch (PeProjectionException ex)
      {
        result = (PeMetadata) null;
      }
      return result;
    }

    public override PeObject clone()
    {
      return (PeObject) new PeMetadata()
      {
        mExtent = new PeGCSExtent(this.mExtent),
        mAccuracy = this.mAccuracy,
        mAreacode = this.mAreacode,
        mHdr = this.mHdr.clone(),
        mAuthority = this.mAuthority == null ? (PeAuthority) null : (PeAuthority) this.mAuthority.clone()
      };
    }

    public override void Delete()
    {
      this.mHdr.Delete();
      if (this.mAuthority != null)
        this.mAuthority.Delete();
      this.mAuthority = (PeAuthority) null;
      this.mExtent = (PeGCSExtent) null;
    }

    public override bool isEqual(PeObject peobj)
    {
      return peobj != null && peobj is PeMetadata && this.isEqual((PeMetadata) peobj);
    }

    /// <summary>
    /// The authority is not compared; accuracy is compared with PE_EQ and the area code must match
    /// exactly.
    /// </summary>
    public bool isEqual(PeMetadata metadata)
    {
      return metadata != null && PeString.equals(this.getName(), metadata.getName()) && this.mExtent.isEqual(metadata.mExtent) && PeMacros.PE_EQ(this.mAccuracy, metadata.mAccuracy) && this.mAreacode == metadata.mAreacode;
    }

    public override string toString() => this.toString(0);

    /// <summary>
    /// Bit 2 of mode appends the authority and passes mode on unchanged. Bit 1 alone also appends
    /// it, but clears the two low bits first, so mode 1 hands 0 to the authority while mode 3 hands
    /// 3. With neither bit set, no authority is written.
    /// </summary>
    public override string toString(int mode)
    {
      PeAuthority peAuthority = (PeAuthority) null;
      int flags = mode;
      if ((flags & 2) != 0)
      {
        peAuthority = this.getAuth();
      }
      else
      {
        if ((flags & 1) != 0)
        {
          peAuthority = this.getAuth();
          flags &= -4;
        }
      }
      // The field order matches what parse reads: name, four extent bounds, prime meridian, unit
      // factor, accuracy, area code.
      string str = "metadata".ToUpper() + "[\"" + this.getName() + "\"," + PeConvert.dtoa(this.mExtent.getLLon()) + "," + PeConvert.dtoa(this.mExtent.getSLat()) + "," + PeConvert.dtoa(this.mExtent.getRLon()) + "," + PeConvert.dtoa(this.mExtent.getNLat()) + "," + PeConvert.dtoa(this.mExtent.getPrimem()) + "," + PeConvert.dtoa(this.mExtent.getFactor()) + "," + PeConvert.dtoa(this.mAccuracy) + "," + (object) this.mAreacode;
      if (peAuthority != null)
        str = str + "," + peAuthority.toString(flags);
      return str + "]";
    }

    public override PeAuthority getAuth()
    {
      if (this.mAuthority != null)
        return this.mAuthority;
      // A header code of zero or less means no authority. A failed build leaves the cache null, so
      // later calls try again.
      if (this.mHdr.getCode() <= 0)
        return (PeAuthority) null;
      try
      {
        this.mAuthority = new PeAuthority(this.mHdr);
      }
      catch (PeProjectionException ex)
      {
        this.mAuthority = (PeAuthority) null;
      }
      return this.mAuthority;
    }

    /// <summary>
    /// Deletes the authority held now and stores the given one, which may be null.
    /// </summary>
    public override void setAuth(PeAuthority authority)
    {
      if (this.mAuthority != null)
        this.mAuthority.Delete();
      this.mAuthority = authority;
    }

    public PeGCSExtent getGCSExtent() => this.mExtent;

    public double getAccuracy() => this.mAccuracy;

    public int getAreacode() => this.mAreacode;

    /// <summary>
    /// Reads one METADATA node starting at token index start and returns the index just past it, so
    /// the caller can continue from there.
    /// </summary>
    internal int parse(PeTokenList tl, int start)
    {
      PeAuthority peAuthority = (PeAuthority) null;
      PeGCSExtent peGcsExtent = new PeGCSExtent();
      string str = (string) null;
      double accuracy = 999.0;
      int areacode = 0;
      if (start >= tl.getSize())
        throw new PeProjectionException("PeMetadata.parse()", 462, PeConvert.itoa(start));
      int level = tl.getLevel(start);
      int nodeEnd;
      // The node ends at the first later token whose nesting level is not deeper than the
      // keyword's.
      for (nodeEnd = start + 1; nodeEnd < tl.getSize() && tl.getLevel(nodeEnd) > level; ++nodeEnd)
      {
        if (tl.getLevel(nodeEnd) <= level)
          break;
      }
      // The keyword plus the name, six extent values, accuracy and area code make ten tokens; a
      // shorter node is rejected.
      if (nodeEnd - start < 10)
        throw new PeProjectionException("PeMetadata.parse()", 459);
      if (!PeString.equals(tl.getString(start), "metadata"))
        throw new PeProjectionException("PeMetadata.parse()", 466, "metadata");
      ++start;
      // The name must be a direct child, and no later value may sit above the node's child level.
      if (tl.getLevel(start) > level + 1)
        throw new PeProjectionException("PeMetadata.parse()", 465);
      str = tl.getString(start);
      ++start;
      if (tl.getLevel(start) < level + 1)
        throw new PeProjectionException("PeMetadata.parse()", 460);
      peGcsExtent.setLLon(PeConvert.atod(tl.getString(start)));
      ++start;
      if (tl.getLevel(start) < level + 1)
        throw new PeProjectionException("PeMetadata.parse()", 460);
      peGcsExtent.setSLat(PeConvert.atod(tl.getString(start)));
      ++start;
      if (tl.getLevel(start) < level + 1)
        throw new PeProjectionException("PeMetadata.parse()", 460);
      peGcsExtent.setRLon(PeConvert.atod(tl.getString(start)));
      ++start;
      if (tl.getLevel(start) < level + 1)
        throw new PeProjectionException("PeMetadata.parse()", 460);
      peGcsExtent.setNLat(PeConvert.atod(tl.getString(start)));
      ++start;
      if (tl.getLevel(start) < level + 1)
        throw new PeProjectionException("PeMetadata.parse()", 460);
      peGcsExtent.setPrimem(PeConvert.atod(tl.getString(start)));
      ++start;
      if (tl.getLevel(start) < level + 1)
        throw new PeProjectionException("PeMetadata.parse()", 460);
      // The unit factor passes through PeUnitValidate.validateAngunit before it is stored.
      peGcsExtent.setFactor(PeUnitValidate.validateAngunit(PeConvert.atod(tl.getString(start)), (string) null));
      // Accuracy and area code are read only while tokens remain inside the node; otherwise the
      // defaults 999 and 0 stand.
      if (start + 1 < nodeEnd && tl.getLevel(start) == level + 1)
      {
        ++start;
        accuracy = PeConvert.atod(tl.getString(start));
      }
      if (start + 1 < nodeEnd && tl.getLevel(start) == level + 1)
      {
        ++start;
        areacode = PeConvert.atoi(tl.getString(start));
      }
      ++start;
      int next;
      // The remaining children are scanned: one AUTHORITY child is parsed, a second one raises an
      // error, and any other child is skipped along with its nested tokens.
      for (int index = start; index < nodeEnd; index = next)
      {
        if (tl.getLevel(index) < level + 1)
          throw new PeProjectionException("PeMetadata.parse()", 460);
        if (PeString.equals(tl.getString(index), "authority"))
        {
          if (peAuthority != null)
            throw new PeProjectionException("PeMetadata.parse()", 403);
          peAuthority = new PeAuthority();
          next = peAuthority.parse(tl, index);
        }
        else
        {
          for (next = index + 1; next < nodeEnd && tl.getLevel(next) > tl.getLevel(index); ++next)
          {
            if (tl.getLevel(next) <= tl.getLevel(index))
              break;
          }
        }
      }
      // Fields are set only after every check has passed, so a thrown error leaves the object as
      // it was.
      this.mHdr.setName(str);
      this.mHdr.setStatus(2);
      this.mAuthority = peAuthority;
      this.mExtent = peGcsExtent;
      this.mAccuracy = accuracy;
      this.mAreacode = areacode;
      return nodeEnd;
    }
  }
}
