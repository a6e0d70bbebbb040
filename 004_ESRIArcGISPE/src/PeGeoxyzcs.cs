using System;
using System.Runtime.CompilerServices;

namespace ESRI.ArcGIS.PE
{
	#region Imports
	#endregion

	/// <summary>
	/// A Geoxyzcs stores a definition of a three-dimensional geographic coordinate system.
	/// </summary>
	/// <remarks>
	/// <para>A Geoxyzcs associates a Geogcs with a Linunit.</para>
	/// </remarks>
	/// <seealso cref="PeGeogcs"/>
	/// <seealso cref="PeLinunit"/>
	public class PeGeoxyzcs: PeObject
	{
		#region Public Members

		#region Constructors
		/// <summary>
		/// Used only by parsing and cloning, which fill in the members afterwards.
		/// </summary>
		PeGeoxyzcs()
		{
			init();
		}

		/// <summary>
		/// Create a <c>Geoxyzcs</c>. 
		/// </summary>
		/// <param name="name">Name of <c>Geoxyzcs</c>.</param>
		/// <param name="geogcs">Associated <c>Geogcs</c>.</param>
		/// <param name="linunit">Associated unit.</param>
		/// <exception cref="PeProjectionException">if name is too long, 
		/// <c>geogcs</c> is null, or <c>linunit</c> is null.</exception>
		public PeGeoxyzcs(string name, PeGeogcs geogcs, PeLinunit linunit)
		{
			// Names of 80 characters or more are rejected. A null name passes this check.
			if (name != null && name.Length >= 80) 
			{
				throw new PeProjectionException("PeGeoxyzcs()", 354, name);
			}
			if(geogcs == null)
			{
				throw new PeProjectionException("PeGeoxyzcs()", 331);
			}
			if(linunit == null)
			{
				throw new PeProjectionException("PeGeoxyzcs()", 323);
			}
			init();
			// Names are standardized through the synonym list. Status 1 marks an object built from
			// arguments; parsing sets 2.
			this.mHdr.setName(PeSynonym.lookup(name, PeGeoxyzcsSyns.getList()));
			this.mHdr.setStatus(1);
			mAuthority = null;
			mGeogcs = geogcs;
			mLinunit = linunit;
		}

		/// <summary>
		/// Create <c>Geoxyzcs</c>. 
		/// </summary>
		/// <param name="name">Name of <c>Geoxyzcs</c>.</param>
		/// <param name="geogcs">Associated <c>Geogcs</c>.</param>
		/// <param name="linunit">Associated unit.</param>
		/// <returns>
		/// New <c>Geoxyzcs</c> object, or null if an error occurs.</returns>
		public static PeGeoxyzcs fromArgs(string name, PeGeogcs geogcs, PeLinunit linunit)
		{
			PeGeoxyzcs geoxyzcs = null;
			try
			{
				geoxyzcs = new PeGeoxyzcs(name, geogcs, linunit);
			}
			catch(PeProjectionException)
			{
				geoxyzcs = null;
			}
			return geoxyzcs;
		}

		/// <summary>
		/// Create <c>Geoxyzcs</c> from its string representation. 
		/// </summary>
		/// <param name="str"><c>Geoxyzcs</c>'s string representation.</param>
		/// <returns>Returns Geoxyzcs object.</returns>
		public static PeGeoxyzcs fromString(string str)
		{
			PeGeoxyzcs geoxyzcs = null;
			try
			{
				if (str == null)
				{ throw new PeProjectionException("PeGeoxyzcs.fromString()", 456); }
				PeTokenList tl = new PeTokenList();
				if(tl.parse(str, "geoxyzcs") == 0)
				{
					geoxyzcs = new PeGeoxyzcs();
					geoxyzcs.parse(tl, 0); 
					// The token list is freed only on success; if parse throws, this line is
					// skipped.
					tl.Delete();
				}
			}
			catch(PeProjectionException)
			{
				geoxyzcs = null;
			}
			return geoxyzcs;
		}
		#endregion

		#region Operations

		/// <summary>
		/// Makes a clone of the current object.
		/// </summary>
		/// <returns>Cloned copy of the current object.</returns>
		public override PeObject clone()
		{	
			PeGeoxyzcs newGeoxyzcs = new PeGeoxyzcs();

			newGeoxyzcs.mHdr = this.mHdr.clone();
			newGeoxyzcs.mAuthority = (mAuthority == null) ? null : (PeAuthority)this.mAuthority.clone();
			newGeoxyzcs.mMetadata  = (mMetadata  == null) ? null : (PeMetadata)this.mMetadata.clone();
			// Deep copy: geogcs and linunit are assumed non-null, which holds for objects made by
			// the constructor or parse.
			newGeoxyzcs.mGeogcs = (PeGeogcs)this.mGeogcs.clone();
			newGeoxyzcs.mLinunit = (PeLinunit)this.mLinunit.clone();
			return newGeoxyzcs;
		}

		/// <summary>
		/// Deletes contents of current <c>Geoxyzcs</c> object.
		/// </summary>
		public override void Delete()
		{
			mHdr.Delete();
			mHdr = null;
			if(mAuthority != null)
			{
				mAuthority.Delete();
			}
			mAuthority = null;
			if(mMetadata != null)
			{
				mMetadata.Delete();
			}
			mMetadata = null;
			if (mGeogcs != null)
			{
				mGeogcs.Delete();
			}
			mGeogcs = null;
			if (mLinunit != null)
			{
				mLinunit.Delete();
			}
			mLinunit = null;
		}
		
		/// <summary>
		/// Compares the current object with another object.
		/// </summary>
		/// <param name="peobject">Reference to <c>PeObject</c> that is to be compared.</param>
		/// <returns>True if they are equal, otherwise false.</returns>
		public override bool isEqual(PeObject peobject)
		{
			// Any other object type counts as not equal.
			if(peobject != null && (peobject is PeGeoxyzcs) && isEqual((PeGeoxyzcs)peobject))
				return true;
			else
				return false;
		}


		/// <summary>
		/// Compares the current <c>Geoxyzcs</c> object with another input <c>Geoxyzcs</c> object.
		/// </summary>
		/// <param name="geoxyzcs">Reference to the <c>Geoxyzcs</c> object to be compared to.</param>
		/// <returns>True if the two <c>Geoxyzcs</c> objects are equal, otherwise false.
		/// </returns>
		public bool isEqual(PeGeoxyzcs geoxyzcs)
		{
			// Authority and metadata play no part in equality.
			if(geoxyzcs == null ||
				!PeString.equals(this.getName(), geoxyzcs.getName())
				||!this.mGeogcs.isEqual(geoxyzcs.mGeogcs)
				||!this.mLinunit.isEqual(geoxyzcs.mLinunit))
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Converts current object to its string representation.
		/// </summary>
		/// <returns>String representation of <c>Geoxyzcs</c>.</returns>
		public override string toString()
		{
			return toString(0);
		}

		/// <summary>
		/// Converts current object to its string representation.
		/// </summary>
		/// <param name="mode"><a href="PeString.htm#PeStrConst">String mode</a> constant
		/// to dictate how the string will be formatted.</param>
		/// <returns>String representation of <c>Geoxyzcs</c>.</returns>
		public override string toString(int mode)
		{
			PeAuthority authority = null;
			int m = mode;

			// Mode bit 2 includes the authority. Bit 1 also includes it but clears bits 1 and 2
			// for the nested strings.
			if((m & 2) != 0)
			{
				authority = getAuth();
			}
			else if((m & 1) != 0)
			{
				authority = getAuth();
				m &= ~3;
			}

			string tmp = "geoxyzcs".ToUpper() + "[\"" + this.getName() + "\"," + mGeogcs.toString(m) +  "," + mLinunit.toString(m);	
			// Mode bit 16384 leaves out the metadata.
			if(mMetadata != null && (m & 16384) == 0)
				tmp = tmp + "," + mMetadata.toString(m);
			if(authority != null)
				tmp = tmp + "," + authority.toString(m);
			tmp += "]";
			return tmp;
		}

		/// <summary>
		/// Retrieves the authority of the <c>Geoxyzcs</c>.
		/// </summary>
		/// <returns>Authority.</returns>
		public override PeAuthority getAuth()
		{
			if(mAuthority != null)
			{
				return mAuthority;
			}
			// An authority is built from the header code on first request and kept in a cache; a
			// failed build leaves it null.
			if(mHdr.getCode() > 0)
			{
				try
				{
					mAuthority = new PeAuthority(mHdr.getAuthName(), mHdr.getCode(), mHdr.getAuthVersion());
				}
				catch (PeProjectionException)
				{
					mAuthority = null;
				}
				return mAuthority;
			}
			return null;
		}

		/// <summary>
		/// Sets the authority of the current <c>Geoxyzcs</c> object to the input value.
		/// </summary>
		/// <param name="authority">Authority.</param>
		public override void setAuth(PeAuthority authority)
		{
			// Takes ownership of the new authority and disposes of the old one.
			if(mAuthority != null)
			{
				mAuthority.Delete();
			}
			mAuthority = authority;
		}

		/// <summary>
		/// Returns the Geographic coordinate system associated with the <c>Geoxyzcs</c> object.
		/// </summary>
		/// <returns>Reference to a Geographic coordinate system (<c>PeGeogcs</c> object).
		/// </returns>
		public PeGeogcs getGeogcs()
		{
			return mGeogcs;
		}

		/// <summary>
		/// Returns the unit associated with the <c>Geoxyzcs</c> object.
		/// </summary>
		/// <returns>Reference to a unit (<c>PeLinunit</c> object).</returns>
		public PeLinunit getUnit()
		{
			return mLinunit;
		}

		/// <summary>
		/// Gets the metadata of a <c>Geoxyzcs</c> object.
		/// </summary>
		/// <returns>Metadata.</returns>
		public PeMetadata getMetadata()
		{
			return mMetadata;
		}

		/// <summary>
		/// Sets the metadata of a <c>Geoxyzcs</c> object.
		/// </summary>
		/// <param name="metadata">Metadata.</param>
		public void setMetadata(PeMetadata metadata)
		{
			// Takes ownership of the new metadata and disposes of the old one.
			if(mMetadata != null)
			{
				mMetadata.Delete();
			}
			mMetadata = metadata;
		}
		#endregion
		#endregion
		#region Internal Functions

		internal void init()
		{
			this.mHdr		= new PeHeader(4);
			this.mAuthority	= null;
			this.mMetadata	= null;
			this.mGeogcs	= null;
			this.mLinunit	= null;
		}

		/// <summary>
		/// Parses a geoxyzcs block starting at start and returns the index just past the block.
		/// Geogcs and a unit are required, and each keyword may appear once.
		/// </summary>
		int parse(PeTokenList tl, int start)
		{
			PeAuthority authority = null;
			PeMetadata metadata = null;
			PeGeogcs geogcs = null;
			PeLinunit linunit = null;
			string name=null;
			int i,finish, num_tokens, nextIndex;
			nextIndex = 0;

			// Find the end of the block
			if(start >= tl.getSize()) 
			{
				throw new PeProjectionException("PeGeoxyzcs.parse()", 462, PeConvert.itoa(start)); 
			}
			int level = tl.getLevel(start);
			// The block ends at the first token at the same nesting level or shallower.
			for(finish = start+1; finish < tl.getSize(); finish++)
				if(tl.getLevel(finish) <= level)
					break;
			num_tokens = finish - start;

			if(num_tokens < 2)
			{
				throw new PeProjectionException("PeGeoxyzcs.parse()", 459);
			}
			if (!PeString.equals(tl.getString(start), "geoxyzcs"))
			{
				throw new PeProjectionException("PeGeoxyzcs.parse()", 466, "geoxyzcs");
			}

			start++;
			if(tl.getLevel(start) > level + 1)
			{
				throw new PeProjectionException("PeGeoxyzcs.parse()", 465);
			}

			name = tl.getString(start);
			start++;

			// Loop through keywords
			for(i = start; i < finish; i = nextIndex)
			{
				if(tl.getLevel(i) < level + 1)
				{
					throw new PeProjectionException("PeGeoxyzcs.parse()", 460);
				}
				if(PeString.equals(tl.getString(i), "authority"))
				{
					if(authority != null)
					{
						throw new PeProjectionException("PeGeoxyzcs.parse()", 403);
					}
					authority = new PeAuthority();
					nextIndex = authority.parse(tl, i); 
				}
				else if(PeString.equals(tl.getString(i), "metadata"))
				{
					if(metadata != null)
					{
						throw new PeProjectionException("PeGeoxyzcs.parse()", 472);
					}
					metadata = new PeMetadata();
					nextIndex = metadata.parse(tl, i); 
				}
				else if(PeString.equals(tl.getString(i), "geogcs"))
				{
					if(geogcs != null)
					{ throw new PeProjectionException("PeGeoxyzcs.parse()", 406); }
					geogcs = new PeGeogcs();
					nextIndex = geogcs.parse(tl, i); 
				}
				else if (PeString.equals(tl.getString(i), "linunit") || PeString.equals(tl.getString(i), "unit"))
				{
					if(linunit != null)
					{ throw new PeProjectionException("PeGeoxyzcs.parse()", 409); }
					linunit = new PeLinunit();
					nextIndex = linunit.parse(tl, i); 
				}
				else
				{ 
					//keyword is unrecognized
					nextIndex = i + 1;
					// Unknown keywords are skipped along with their nested tokens.
					for(;nextIndex < finish; nextIndex++)
					{
						if(tl.getLevel(nextIndex) <= tl.getLevel(i)) break;
					}
				} // END else
			} // END Loop Keywords

			if(geogcs == null)
			{
				throw new PeProjectionException("PeGeoxyzcs.parse()", 433);
			}
			if(linunit == null)
			{
				throw new PeProjectionException("PeGeoxyzcs.parse()", 438);
			}

			this.mHdr.setName(PeSynonym.lookup(name, PeGeoxyzcsSyns.getList()));
			this.mHdr.setStatus(2);
			mAuthority = authority;
			mMetadata = metadata;
			mGeogcs = geogcs;
			mLinunit = linunit;
			return finish;
		}


		#endregion

		#region Data Members
		
		PeAuthority mAuthority;
		PeMetadata	mMetadata;
		PeGeogcs	mGeogcs;
		PeLinunit	mLinunit;
		#endregion
	}
}
