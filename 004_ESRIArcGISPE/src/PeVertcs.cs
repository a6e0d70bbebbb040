/*
 * Vertical coordinate system made of a name, a datum (horizontal or vertical), 16 parameter slots,
 * a linear unit, and optional authority and metadata. It is built through the validating
 * constructor, through fromArgs which returns null on error, or through fromString which tokenizes
 * text and fills an empty instance with parse. The object owns the parts it is given: clone copies
 * them deeply, Delete releases them, and the setters delete the part they replace. toString writes
 * the same keyword layout that parse reads.
 */
namespace ESRI.ArcGIS.PE
{
using System;


public class PeVertcs : PeObject
{
	/// <summary>
	/// Resets every field and creates the header; both constructors call it, and parse relies on it
	/// before filling the fields.
	/// </summary>
	private void init()
	{
		mHdr = new PeHeader(8);
		mAuthority = null;
		mMetadata = null;
		mHVDatum = null;
		mParameters = null;
		mLinunit = null;
	}

	private PeAuthority mAuthority;
	private PeMetadata mMetadata;
	private PeHVDatum mHVDatum;
	private PeParameter[] mParameters;
	private PeLinunit mLinunit;

	/// <summary>
	/// Creates an empty instance for parse to fill. Until parse runs, mParameters is null.
	/// </summary>
	internal PeVertcs()
	{
		init();
	}

	public PeVertcs(string name,
			   PeHVDatum hvdatum,
			   PeParameter[] parameters, 
			   PeLinunit linunit)
	{
		
		// Names of 80 characters or more are rejected. The parameter array is stored as given, and
		// the other methods index 16 slots in it.
		if (name != null && name.Length >= 80) {
			throw new PeProjectionException("PeVertcs()", 
				354, name);
		}
		if (hvdatum == null) {
			throw new PeProjectionException("PeVertcs()", 
				337);
		}
		if (linunit == null) {
			throw new PeProjectionException("PeVertcs()", 
				323);
		}
		if (parameters == null) {
			throw new PeProjectionException("PeVertcs()", 
				330); 
		}		

		// The name is stored after synonym lookup, and the arguments are kept by reference without
		// copying.
		init();
		mHdr.setName(PeSynonym.lookup(name, PeVertcsSyns.getList()));
		mHdr.setStatus(1);
		mAuthority = null;
		mHVDatum = hvdatum;
		mParameters = parameters;
		mLinunit = linunit;
	}

	// Factory methods
	public static PeVertcs fromArgs(string name,
			          PeHVDatum hvdatum,
			          PeParameter[] parameters,
					  PeLinunit linunit)
	{
		// Any validation error from the constructor becomes a null result.
		PeVertcs vertcs = null;
		try {
			vertcs = new PeVertcs(name, hvdatum, parameters, linunit);
		} catch (PeProjectionException ) {
			vertcs = null;
		}
		return (vertcs);
	}

	public static PeVertcs fromString(string str)
	{
		PeVertcs vertcs = null;
		try {
			if (str == null) {
				throw new PeProjectionException("PeVertcs.fromString()", 
					456);
			}
			PeTokenList tlist = new PeTokenList();
			// A nonzero result from the tokenizer leaves vertcs null. A parse error is caught
			// below and also yields null.
			if ((tlist.parse(str, "vertcs")) == 0) {
				vertcs = new PeVertcs();
				vertcs.parse(tlist, 0);
				tlist.Delete();
			}

		} catch (PeProjectionException ) {
			vertcs = null;
		}
		return (vertcs);
	}

	public override PeObject clone()
	{
		PeVertcs vertcs;
		int i;

		vertcs = new PeVertcs();
		vertcs.mHdr = mHdr.clone();
		vertcs.mAuthority = (mAuthority == null) ? null : (PeAuthority)mAuthority.clone();
		vertcs.mMetadata = (mMetadata == null) ? null : (PeMetadata)mMetadata.clone();
		vertcs.mHVDatum = (PeHVDatum)mHVDatum.clone();
		vertcs.mLinunit = (PeLinunit)mLinunit.clone();
		// Always creates 16 slots and copies each non-null parameter, so the clone shares no
		// parameter objects with the original.
		vertcs.mParameters = new PeParameter[16];
		for (i = 0; i < 16; i++) {
			if (mParameters[i] == null) {
				vertcs.mParameters[i] = null;
			} else {
				vertcs.mParameters[i] = (PeParameter)mParameters[i].clone();
			}
		}
		return vertcs;
	}

	/// <summary>
	/// Deletes every owned part and clears the references. The authority is deleted too, including
	/// one that getAuth built lazily.
	/// </summary>
	public override void Delete()
	{
		int i;

		mHdr.Delete();
		mHdr = null;
		if (mAuthority != null) {
			mAuthority.Delete();
		}
		mAuthority = null;
		if (mMetadata != null) {
			mMetadata.Delete();
		}
		mMetadata = null;
		if (mHVDatum != null) {
			mHVDatum.Delete();
		}
		mHVDatum = null;
		if (mLinunit != null) {
			mLinunit.Delete();
		}
		mLinunit = null;
		for (i = 0; i < 16; i++) {
			if (mParameters[i] != null) {
				mParameters[i].Delete();
			}
			mParameters[i] = null;
		}
	}

	public override bool isEqual(PeObject peobj)
	{
		return ((peobj != null) && (peobj is PeVertcs) && 
			isEqual((PeVertcs)peobj));
	}

	/// <summary>
	/// Equality compares the 16 parameter slots one by one, then the name, datum and unit.
	/// Authority and metadata do not affect the result.
	/// </summary>
	public bool isEqual(PeVertcs vertcs)
	{
		if (vertcs != null) {
			for (int i = 0; i < 16; i++) {
				if ((mParameters[i] == null && vertcs.mParameters[i] != null) ||
					(mParameters[i] != null && vertcs.mParameters[i] == null)) {
					return (false);
				} 
				if (mParameters[i] != null && 
					!mParameters[i].isEqual(vertcs.mParameters[i])) {
					return false;
				}
			}

			if (!(PeString.equals(getName(),vertcs.getName())))
				return false;

			if (!(mHVDatum.isEqual(vertcs.mHVDatum)))
				return false;

			if (!(mLinunit.isEqual(vertcs.mLinunit)))
				return false;
		}
		else {
			return (false);
		}

		return true;
	}

	public override string toString()
	{
		return toString(0);
	}

	public override string toString(int mode)
	{
		string buf;
		PeAuthority auth = null;
		int m = mode;

		// Bit 2 adds the authority and passes the mode unchanged to the parts. Bit 1 alone also
		// adds it, but clears the two low bits before the parts are written.
		if ((m & 2) != 0) {
			auth = getAuth();
		} else if ((m & 1) != 0) {
			auth = getAuth();
			m &= (~3);
		}

		// The output has the form VERTCS["name",datum,parameters...,unit] followed by the optional
		// metadata and authority, in the order parse accepts.
		buf = "vertcs".ToUpper() +
			"[\"" + getName() + "\"," + mHVDatum.toString(m);

		for (int i = 0; i < 16; i++) {
			if (mParameters[i] != null) {
				buf +=  ("," + mParameters[i].toString(m));
			}
		}
		buf +=  ("," + mLinunit.toString(m));

		// Bit 16384 leaves out the metadata.
		if (mMetadata != null && (m & 16384) == 0 ) {
			buf += ("," + mMetadata.toString(m));
		}

		if (auth != null) {
			buf += ("," + auth.toString(m));
		}
		buf += ("]");
		return buf;
	}

	public override PeAuthority getAuth()
	{
		if (mAuthority != null) {
			return mAuthority;
		}
		// An authority is built from the header only when the header code is positive. If building
		// it fails, the result is null and the attempt is made again on the next call.
		if (mHdr.getCode() > 0) {
			try {
				mAuthority = new PeAuthority(mHdr);
			} catch (PeProjectionException ) {
				mAuthority = null;
			}
			return mAuthority;
		}
		return null;
	}

	/// <summary>
	/// Takes ownership of the new authority and deletes the one it replaces.
	/// </summary>
	public override void setAuth(PeAuthority authority)
	{
		if (mAuthority != null) {
			mAuthority.Delete();
		}
		mAuthority = authority;
	}


	// Public Methods

	public PeHVDatum getHVDatum()
	{
		return mHVDatum;
	}

	public PeParameter[] getParameters()
	{
		return mParameters;
	}

	public PeLinunit getUnit()
	{
		return mLinunit;
	}

	public PeMetadata getMetadata()
	{ 
		return mMetadata; 
	}

	/// <summary>
	/// A null argument is ignored, so metadata cannot be cleared through this method.
	/// </summary>
	public void setMetadata(PeMetadata metadata)
	{
		if (metadata != null) {
			if (mMetadata != null) {
				mMetadata.Delete();
			}
			mMetadata = metadata;
		}
	}

	/// <summary>
	/// Returns a copy expressed in another linear unit. A null or empty name gives null, a null
	/// unit gives a plain clone, and an equal unit factor also gives a clone.
	/// </summary>
	public  PeVertcs cloneAlterUnit(PeLinunit linunit) 
	{
		int i;
		bool proceed = false;
		double unit1, unit2, p;
		double factor = 0.0;
		string name;
		PeLinunit linunit1;
		PeHVDatum vdatum1;
		PeVertcs newverpcs = null;
		PeParameter[] parameters = new PeParameter[16];
		int n = 1;
		int[] vv = new int[1];
		int[] cc = vv;
		int[] condalts = cc;

		if ((getName() != null) &&
			(getName().Length > 0 )) {
			try {
				if (linunit == null) {
					newverpcs = (PeVertcs)clone();
					return newverpcs;
				}

				unit1 = mLinunit.getUnitFactor();
				unit2 = linunit.getUnitFactor();
				// The factor converts values from the old unit to the new one. For example, going
				// from a unit factor of 1 to one of 0.3048 gives 1/0.3048 ≈ 3.2808, so a value of
				// 100 becomes about 328.08.
				if (!PeMacros.PE_EQ(unit1, unit2)) {
					proceed = true;
					factor = unit1 / unit2;
				}

				if (proceed) {

					name = getName();
					vdatum1 = (PeHVDatum)mHVDatum.clone();
					for (int i2 = 0; i2 < 16; i2++) {
						if (mParameters[i2] != null) {
							parameters[i2] = (PeParameter)mParameters[i2].clone();
						}
					}
					if ( proceed) {
						for (int relnum = 0; relnum < n; relnum++) {
							// condalts has one element, which is zero, so only the parameter in
							// slot 0 is rescaled.
							i = condalts[relnum];
							if (mParameters[i] != null) {
								p = mParameters[i].getValue() * factor;
								parameters[i].setValue(p);
							}
						}
						linunit1 = (PeLinunit)linunit.clone();
						// The new object gets cloned datum, parameters and unit, and the
						// constructor validates them again. Any error yields null.
						newverpcs = new PeVertcs(name, vdatum1, parameters, linunit1);
					} else {
						linunit1 = (PeLinunit)mLinunit.clone();
						newverpcs = new PeVertcs(name, vdatum1, parameters, linunit1);
					}
				} else {
					newverpcs = (PeVertcs)clone();
				}

			} catch (PeProjectionException ) {
				newverpcs = null;
			}
		}
		return newverpcs;
    }

	/// <summary>
	/// Reads a vertcs list that starts at token start and returns the index just past it. On any
	/// error it throws, and no field is changed, because fields are assigned only at the end.
	/// </summary>
	internal int parse(PeTokenList tl, int start)
	{
		PeAuthority auth = null;
		PeMetadata metadata = null;
		PeHVDatum hvdatum = null;
		PeLinunit linunit = null;
		PeParameter[] parameters = null;
		string name = null;

		int origlev, cur, end, num;

		if (start >= tl.getSize()) {
			throw new PeProjectionException( "PeVertcs.parse()", 
				462, 
				PeConvert.itoa(start));
		}
		parameters = new PeParameter[16];	
		for ( num = 0; num < 16; num++) {
			parameters[num] = null;
		}
		/* End point for current list */
		origlev = tl.getLevel(start);
		for (cur=start+1; cur<tl.getSize(); cur++) {
			if (tl.getLevel(cur) <= origlev) {
				break;
			}
		}
		end = cur;
		num = end - start;
		// The list needs at least the keyword and a name.
		if (num < 1+1) {
			throw new PeProjectionException("PeVertcs.parse()",
				459);
		}
		if (!(PeString.equals(tl.getString(start), "vertcs"))) {
			throw new PeProjectionException("PeVertcs.parse()",
				466, "vertcs");
		}
		start++;

		// The name must sit directly inside the list and not in a nested sublist.
		if (tl.getLevel(start) > origlev+1) {
			throw new PeProjectionException("PeVertcs.parse()",
				465);
		}
		name = tl.getString(start);
		start++;

		/* Look for keywords in sub lists, skip sub sub lists */
		for (cur=start; cur<end; ) {
			if (tl.getLevel(cur) < origlev+1) {
				throw new PeProjectionException("PeVertcs.parse()",
					460);
			}
			if (PeString.equals(tl.getString(cur), "authority"))
			{
				if (auth != null) {
					throw new PeProjectionException("PeVertcs.parse()",
						403);
				}
				auth = new PeAuthority();
				cur = auth.parse(tl, cur);
			}
			else if (PeString.equals(tl.getString(cur), "metadata"))
			{
				if (metadata != null) {
					throw new PeProjectionException("PeVertcs.parse()",
						472);
				}
				metadata = new PeMetadata();
				cur = metadata.parse(tl, cur);
			}
			else if (PeString.equals(tl.getString(cur), "datum")) {
				if (hvdatum != null) {
					throw new PeProjectionException("PeVertcs.parse()",
						408);
				}
				PeDatum datum = new PeDatum();
				hvdatum = datum;
				cur = datum.parse(tl, cur);
			}
			else if (PeString.equals(tl.getString(cur), "vdatum"))
			{
				if (hvdatum != null) {
					throw new PeProjectionException("PeVertcs.parse()",
						408);
				}
				PeVDatum vdatum = new PeVDatum();
				hvdatum = vdatum;
				cur = vdatum.parse(tl, cur);
			}
			else if (PeString.equals(tl.getString(cur), "unit") ||
					 PeString.equals(tl.getString(cur), "linunit"))
			{
				if (linunit != null) {
					throw new PeProjectionException("PeVertcs.parse()",
						409);
				}
				linunit = new PeLinunit();
				cur = linunit.parse(tl, cur);

			}
			else if (PeString.equals(tl.getString(cur), "parameter")) {
				PeParameter p1 = new PeParameter();
				cur = p1.parse(tl, cur);

				string pname = p1.getName();
				PeParmListEntry pple = PeParmList.getEntry(pname);
				if (pple == null) {
					throw new PeProjectionException("PeVertcs.parse()",
						423);
				}
				// The parameter must be known to the parameter list and have type bit 8 set. Its
				// list index selects the slot, and a second parameter in the same slot throws.
				if ((pple.mType & 8) == 0) {
					throw new PeProjectionException("PeVertcs.parse()",
						424);
				}
				int n = pple.mIndex;
				if (parameters[n] != null) {
					throw new PeProjectionException("PeVertcs.parse()",
						411, pname);
				}
				parameters[n] = p1;
			}
			else {
				// Unknown keywords are skipped together with every deeper token under them.
				for (num = cur+1; num < end; num++) {
					if (tl.getLevel(num) <= tl.getLevel(cur)) {
						break;
					}
				}
				cur = num;
			}
		}

		// A datum and a unit are required, while authority, metadata and parameters are optional.
		if (hvdatum == null) {
			throw new PeProjectionException("PeVertcs.parse()",
				437);
		}
		if (linunit == null) {
			throw new PeProjectionException("PeVertcs.parse()",
				438);
		}

		mHdr.setName(PeSynonym.lookup(name, PeVertcsSyns.getList()));
		mHdr.setStatus(2);
		mAuthority = auth;
		mMetadata = metadata;
		mHVDatum = hvdatum;
		mLinunit = linunit;
		mParameters = parameters;

		return end;
	}
}
}
