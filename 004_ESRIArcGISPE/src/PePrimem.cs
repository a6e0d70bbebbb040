using System;

namespace ESRI.ArcGIS.PE
{
/// <summary>
/// The PePrimem class defines the origin of longitude coordinates, which is usually the meridian through the Prime Observatory in Greenwich, 
/// England. The longitude of a prime meridian must be between -180 and 180.
/// The PrimeM parameters in the WKT definition of the geographic 
/// coordinate system are displayed below. 
/// <code>
/// PRIMEM["Greenwich",0.0]
/// </code>
/// </summary>
	public class PePrimem : PeObject
	{
		private PeAuthority	mAuthority;
		private double		mLongitude;

		/// <summary>
		/// Shared reset used by every constructor and by clone; the header is always created here,
		/// so Delete can rely on mHdr being set.
		/// </summary>
		private void init()
		{
			mHdr = new PeHeader(1024);
			mAuthority = null;
			mLongitude = 0.0;
		}

		/// <summary>
		/// The constructor.
		/// </summary>
		internal PePrimem()	{ init(); }

		/// <summary>
		/// The constructor.
		/// </summary>
		/// <param name="name">primem name</param>
		/// <param name="longitude">longitude value</param>
		public PePrimem(string name, double longitude)
		{
			// Names must be under 80 characters; longer ones are rejected before any state is
			// touched.
			if (name != null && name.Length >= 80)
				throw new PeProjectionException("PePrimem()", PeStatus.ARGUMENT_TEXT, name);
			// Longitude is accepted only within -180..180 inclusive, so 180.0 passes and
			// 180.000001 throws.
			if (Math.Abs(longitude) > 180.0)
				throw new PeProjectionException("PePrimem()", PeStatus.BAD_LON, PeConvert.dtoa(longitude));	//Longitude must be between -180 and 180

			init();

			// The stored name is the synonym-resolved form, so two meridians given under different
			// aliases can compare equal in isEqual.
			mHdr.setName(PeSynonym.lookup(name, PePrimemSyns.getList()));
			// Status 1 marks an object built from arguments; parse sets 2 for one read from WKT.
			mHdr.setStatus(1);
			mAuthority = null;
			mLongitude = longitude;
		}
		/// <summary>
		/// The constructor, with the same parameters as PePrimem(....)
		/// </summary>
		public static PePrimem fromArgs(string name, double longitude)
		{
			PePrimem result = null;
			try { result = new PePrimem(name, longitude);	}
			catch (PeProjectionException) { result = null;	}
			return result;
		}

		/// <summary>
		/// Constructor from WKT-string
		/// </summary>
		/// <param name="str">parameters in a WKT string</param>
		public static PePrimem fromString(string str)
		{
			PePrimem result = null;
			try
			{
				if (str == null)
					throw new PeProjectionException("PePrimem.fromString()", PeStatus.BAD_STRING);

				PeTokenList tl = new PeTokenList();
				// A nonzero parse result leaves result null without an exception; any exception
				// thrown inside also ends in null.
				if (tl.parse(str, "primem") == 0)
				{
					result = new PePrimem();
					result.parse(tl, 0);
					tl.Delete();
				}
			}
			catch (PeProjectionException) { result = null;	}
			return result;
		}
		/// <summary>
		/// make a copy of current object
		/// </summary>
		/// <returns>new object of this class</returns>
		public override PeObject clone()
		{
			PePrimem copy = new PePrimem();
			copy.mLongitude = mLongitude;
			copy.mHdr = (PeHeader) mHdr.clone();
			// The authority is cloned rather than shared, so deleting either copy leaves the other
			// intact.
			copy.mAuthority = (mAuthority == null) ? null : (PeAuthority)mAuthority.clone();
			return copy;
		}

		public override void Delete()
		{
			mHdr.Delete();
			mHdr = null;
			if (mAuthority != null)
				mAuthority.Delete();
			mAuthority = null;
		} 

		public override bool isEqual(PeObject peobj)
		{
			// Only another PePrimem can be equal; any other PeObject, or null, gives false.
			return (peobj != null && peobj is PePrimem && isEqual((PePrimem)peobj));
		}

		/// <summary>
		/// Check if two objects are same
		/// </summary>
		/// <param name="primem">PePrimem object to compare with.</param>
		/// <returns> Return true if the objects are same.</returns>
		public bool isEqual(PePrimem primem)
		{
			return (primem != null &&						//other is not null
					PeString.equals(getName(), primem.getName())  &&		//same name
					PeMacros.PE_EQ(mLongitude, primem.mLongitude)	);  //same longitude
		}

		/// <summary>
		/// The toString methods all return strings containing a WKT(Well Known Text) description of the object.
		/// </summary>
		/// <returns>WKT string</returns>
		public override string toString()
		{
			return toString(0);
		}

		public override string toString(int mode)
		{
			PeAuthority	authority = null;
			int			newmode = mode;
 			// Bit 2 writes the authority and passes the mode on unchanged; bit 1 alone writes it
 			// but clears bits 0 and 1 for the nested text.
 			if ((newmode & 2) != 0)
				authority = getAuth();
			else if ((newmode & 1) != 0)
			{
				authority = getAuth();
				newmode &= ~3;
			}

			// Example output: PRIMEM["Greenwich",0.0] followed, when present, by an AUTHORITY
			// item.
			string result = "primem".ToUpperInvariant() + "[\"" + getName() + "\"," + PeConvert.dtoa(mLongitude);
			if (authority != null)
				result += "," + authority.toString(newmode);
			result += "]";
			return result;
		}

		/// <summary>
		/// Return authority associated with this object.
		/// </summary>
		/// <returns>Authority assoicated with this object. Could be null.</returns>
		public override PeAuthority getAuth()
		{
			if (mAuthority != null)
				return mAuthority;
			else if (mHdr.getCode() > 0)
			{
				try { mAuthority = new PeAuthority(mHdr); }
				catch (PeProjectionException) { mAuthority = null; }
				return mAuthority;
			}
			return null;
		}

		public override void setAuth(PeAuthority authority)
		{
			// The replaced authority is deleted, so the caller must not keep using the old one.
			if (mAuthority != null)
				mAuthority.Delete();
			mAuthority = authority;
		}

		/// <summary>
		/// Return longitude of this prime meridian.
		/// </summary>
		public double getLongitude()	{ return mLongitude;	}

		//------------ Reading WKT ---------------
		// parse a token list
		internal int parse(PeTokenList tl, int start)		
		{
			PeAuthority authority = null;
			string name = null;
			double longitude = 0.0;
			int lcv = 0;

			//finding toplevel list
			if (start >= tl.getSize())
				throw new PeProjectionException("PePrimem.parse()", PeStatus.BAD_STRING_TOKEN, PeConvert.itoa(start));
			int level = tl.getLevel(start);

			//checking whether level increses
			int stop = start + 1;
			// Finds the end of this item: the first token at or above the starting level.
			while (stop < tl.getSize())
			{
				if (tl.getLevel(stop) <= level)
					break;
				stop++;
			}

			int size = stop - start;
			// At least three tokens are needed: the key, the name and the longitude.
			if (size < 3)	//does not contain name and longitude
				throw new PeProjectionException("PePrimem.parse()", PeStatus.WKT_MISSING_ITEM);

			//check if start token is 'primem'
			if (!PeString.equals(tl.getString(start), "primem"))
				throw new PeProjectionException("PePrimem.parse()", PeStatus.WKT_BAD_KEY, "primem");

			//read name
			start++;
			if (tl.getLevel(start) > level + 1)
				throw new PeProjectionException("PePrimem.parse()", PeStatus.BAD_WKT);
			name = tl.getString(start);

			//read longitude
			start++;
			longitude = PeConvert.atod(tl.getString(start));
			if (Math.Abs(longitude) > 180.0)
				throw new PeProjectionException("PePrimem()", PeStatus.BAD_LON_VAL, PeConvert.dtoa(longitude));

			//read optional item
			start++;
			int current;
			// Optional children are read until stop; lcv is set by each branch to the next item's
			// start.
			for (current = start; current < stop;  current = lcv)
			{
				if (tl.getLevel(current) < level + 1)
					throw new PeProjectionException("PePrimem.parse()", PeStatus.BAD_WKT_LEVEL);
				else if (PeString.equals(tl.getString(current), "authority"))	//are we reading 'authority' ? 
				{
 					// A second AUTHORITY in one PRIMEM is an error rather than overriding the
 					// first.
 					if (authority != null)	//not allow duplicates in WKT KEY 
 						throw new PeProjectionException("PePrimem.parse()", PeStatus.DUPLICATE_KEY);
					authority = new PeAuthority();	
					lcv = authority.parse(tl, current);
				}
				else //otherwise skip to the next
				{
					// Unknown keys are skipped along with all of their nested tokens.
					for (lcv = current + 1; lcv < stop; ++lcv)
					{
						if (tl.getLevel(lcv) <= tl.getLevel(current))
							break;
					}
				}
			}

			//no errors, set the item
			mHdr.setName(PeSynonym.lookup(name, PePrimemSyns.getList()));
			mHdr.setStatus(2);
			mAuthority = authority;
			mLongitude = longitude;

			return stop;
		}
	}//end of class PePrimem

}//end of namespace
