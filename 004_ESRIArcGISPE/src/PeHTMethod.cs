/*
 * Represents a named method object carrying an optional authority and a pair of forward/inverse
 * PeHTMethodFunction delegates. Instances come from a name looked up in PeHTMethList, from
 * bracketed text via PeTokenList and parse, or internally from explicit delegates. Names are
 * normalized through PeSynonym with PeHTMethodSyns before being stored, and
 * PeHTMethList.fillHTMethod completes list-backed objects after naming. fromArgs and fromString
 * turn a PeProjectionException into a null result.
 */
using System;
using ESRI.ArcGIS.Res;
using ESRI.ArcGIS.RES;

namespace ESRI.ArcGIS.PE
{
	public class PeHTMethod : PeObject
	{
		private PeAuthority mAuthority;
		private PeHTMethodFunction mForward;
		private PeHTMethodFunction mInverse;

		#region HTMethodMembers

		/// <summary>
		/// Shared setup for every constructor: a fresh header tagged as htmethod, with no authority
		/// and no delegates. It must run before a name or status is written.
		/// </summary>
		private void init()
		{
			this.mHdr = new PeHeader((int)object_type.htmethod);
			this.mAuthority = null;
			this.mForward = null;
			this.mInverse = null;
		}
		#endregion

		#region HTMethod declarations
		/* primary, user called methods */
		internal PeHTMethod()
		{
			init();
		}

		/// <summary>
		/// Throws PE_ERR_UNKNOWN_METHOD when the name is not in PeHTMethList. The delegates stay
		/// null here, so getForward/getInverse fall back to the list.
		/// </summary>
		public PeHTMethod(string name)
		{
			PeHTMethListEntry pl = PeHTMethList.getEntry(name);

			if (pl == null) throw new PeProjectionException("PeHTMethod()",PeErrorCode.PE_ERR_UNKNOWN_METHOD);
			init();


			/* store new values */
			mHdr.setName(PeSynonym.lookup(name, PeHTMethodSyns.getList()));
			mHdr.setStatus((int)PeStatus.INITIALIZED);

			PeHTMethList.fillHTMethod(this);
		}

		internal PeHTMethod(string name, PeHTMethodFunction forward, PeHTMethodFunction inverse)
		{

			// Names must be shorter than PE_DATUM_MAX characters; a null name passes this check.
			if (name != null && name.Length >= PeConstant.PE_DATUM_MAX)
			{
				throw new PeProjectionException("PeHTMethod()", PeErrorCode.PE_ERR_NAME_LENGTH, name);
			}

			if (forward == null || inverse == null)
			{
				throw new PeProjectionException("PeHTMethod()", PeErrorCode.PE_ERR_NULL_ARGUMENT);
			}


			init();
			/* store new values */
			mHdr.setName(PeSynonym.lookup(name, PeHTMethodSyns.getList()));
			mHdr.setStatus((int)PeStatus.INITIALIZED);
			mForward = forward;
			mInverse = inverse;

		}

		static public PeHTMethod fromArgs(string name)
		{
			PeHTMethod ret_val = null;
            try
            {
			    ret_val = new ESRI.ArcGIS.PE.PeHTMethod(name);
            }
            catch(PeProjectionException)
            {
                ret_val = null;
            }
            
			return(ret_val);

		}
		static public PeHTMethod fromString(String str)
		{
			PeHTMethod ret_val = null;
			try
			{
                if (str == null)
                {
                    throw new PeProjectionException("PeHTMethod.fromString()", PeErrorCode.PE_ERR_NULL_ARGUMENT);
                }
                PeTokenList tl = new PeTokenList();
                // A return of 0 means the text tokenized as an htmethod; any other value leaves
                // ret_val null.
                int returned = tl.parse(str, "htmethod");

                if (returned == 0)
                {
                    ret_val = new PeHTMethod();
                    ret_val.parse(tl, 0);
                    tl.Delete();
                }
			}
			catch (PeProjectionException)
			{
				ret_val = null;
			}
			return(ret_val);
		}


		/// <summary>
		/// The copy shares the delegate references, while the header and authority are cloned
		/// rather than shared.
		/// </summary>
		public override PeObject clone()
		{
			PeHTMethod q = new PeHTMethod();

			q.mForward = this.mForward;
			q.mInverse = this.mInverse;
			q.mHdr     = this.mHdr.clone();
			q.mAuthority = this.mAuthority == null ? null : (PeAuthority)this.mAuthority.clone();

			return q;
		}

		public override void Delete()
		{
			this.mHdr.Delete();
			this.mHdr = null;
			if (mAuthority != null)
				mAuthority.Delete();
			mAuthority = null;
			
			this.mForward = null;
			this.mInverse = null;
		}

		public override bool isEqual(PeObject peobj)
		{
			return peobj != null && peobj is PeHTMethod && isEqual((PeHTMethod)peobj);
		}

		/// <summary>
		/// Equality compares names only; authority and delegates are ignored.
		/// </summary>
		public bool isEqual(PeHTMethod htmethod)
		{
			return (htmethod!=null && PeString.equals(this.getName(),htmethod.getName()));
		}

		public override string toString()
		{
			return(toString((int)tostring_option.PE_TSTR_DEFAULT));
		}

		public override string toString(int mode)
		{
			PeAuthority auth = null;
			// PE_TSTR_AUTH appends the authority using the same mode. PE_TSTR_ONLY_AUTH appends it
			// with mode reset to the default. The result is the upper-cased htmethod token
			// followed by ["name"] or ["name",authority].
			if (((mode & (int)tostring_option.PE_TSTR_AUTH) != 0))
			{
				auth = getAuth();
			}
			else if (((mode & (int)tostring_option.PE_TSTR_ONLY_AUTH) != 0))
			{
				auth = getAuth();
				mode = (int)tostring_option.PE_TSTR_DEFAULT;
			}

			string str = PeTokenCodes.htmethod.ToUpper() + "[\"" + getName() + "\"";

			if (auth != null)
			{
				str += "," + auth.toString(mode);
			}

			str += ("]");

			return str;
		}
		#endregion

		#region HTMethod accessor methods
		/// <summary>
		/// The authority is built lazily from the header when its code is positive and cached in
		/// mAuthority. If construction throws, null is returned and a later call tries again.
		/// </summary>
		public override PeAuthority getAuth()
		{
			if (mAuthority != null)
				return mAuthority;

			if (mHdr.getCode() > 0)
			{
				try
				{
					mAuthority = new PeAuthority(mHdr);
				}
				catch(PeProjectionException)
				{
					mAuthority = null;
				}

				return mAuthority;
			}
			return(null);
		}

		public override void setAuth(PeAuthority authority)
		{
			// Deletes any previous authority before taking the new one.
			if (mAuthority != null) 
				mAuthority.Delete();
			mAuthority = authority;
		}
		#endregion
		
		#region HTMethod transformation methods
		/// <summary>
		/// An explicit delegate takes precedence; otherwise PeHTMethList supplies one for this
		/// method.
		/// </summary>
		internal PeHTMethodFunction getForward()
		{
			if (this.mForward != null)
				return(this.mForward);

			return(PeHTMethList.getForward(this));
		}

		internal PeHTMethodFunction getInverse()
		{
			if (this.mInverse != null)
				return(this.mInverse);

			return(PeHTMethList.getInverse(this));
		}
		#endregion

		#region HTMethod internal parsing methods
		/// <summary>
		/// Parses the htmethod node at index start and returns the index just past its subtree. The
		/// subtree ends at the first later token whose level is not deeper than the start token;
		/// e.g. levels 0,1,1,2 followed by 0 end it at start+4. The keyword and name are required,
		/// and the name must sit one level down. Children other than authority are skipped with
		/// their nested tokens, and a second authority throws.
		/// </summary>
		internal int parse(PeTokenList tl, int start)
		{
			PeAuthority auth = null;
			string name = null;
			int level;
			int next_start,token_count;



			int next = 0;

			if (start >= tl.getSize())
			{
				throw new PeProjectionException("PeHTMethod.parse()", PeErrorCode.PE_ERR_BAD_INDEX, PeConvert.itoa(start));
			}

			level = tl.getLevel(start);
			for (next=start + 1;next<tl.getSize();next++)
			{
				if (tl.getLevel(next) <= level)
					break;
			}
			next_start = next;
			token_count = (next_start) - (start);
			if (token_count < 2)
			{
				throw new PeProjectionException("PeHTMethod.parse()", PeErrorCode.PE_ERR_INADEQUATE_TOKEN_COUNT);
			}

			if (!PeString.equals(tl.getString(start), PeTokenCodes.htmethod))
			{
				throw new PeProjectionException("PeHTMethod.parse()", PeErrorCode.PE_ERR_TOKEN, PeTokenCodes.htmethod);
			}
			start++;

			/* get name */
			if (tl.getLevel(start) > level + 1)
			{
				throw new PeProjectionException("PeHTMethod.parse()", PeErrorCode.PE_ERR_OPEN_BRACKET);
			}

			name = tl.getString(start);
			start++;
			/* get rest of parameters */
			for (next = start;next<next_start;next = start)
			{
				if (tl.getLevel(next) < level + 1)
				{
					throw new PeProjectionException("PeHTMethod.parse()", PeErrorCode.PE_ERR_INVALID_CHARCODE);
				}

				if (PeString.equals(tl.getString(next), PeTokenCodes.authority))
				{
					if (auth != null)
					{
						throw new PeProjectionException("PeHTMethod.parse()", PeErrorCode.PE_ERR_DUPLIC_DATUM_AUTH);
					}
					auth = new PeAuthority();
					// auth.parse returns the index after the authority subtree, which becomes the
					// next child to examine.
					start = auth.parse(tl, next);
				}
                else
				{
					// Steps past an unrecognized child and all deeper tokens beneath it.
					for(start = next + 1;start < next_start;start++)
						if (tl.getLevel(start) <= tl.getLevel(next))
							break;
					continue;
				}
			}

			mHdr.setName(PeSynonym.lookup(name, PeHTMethodSyns.getList()));
			// PARSED marks objects built from text, as opposed to the INITIALIZED status set by
			// the constructors.
			mHdr.setStatus((int)PeStatus.PARSED);
			mAuthority = auth;
			PeHTMethList.fillHTMethod(this);

			/* return number of array elements used */
			return(next_start);

		}
		#endregion
	}
}
