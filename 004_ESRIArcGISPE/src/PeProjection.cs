/*
 * Represents a named map projection as a PeObject: a header holding the name and status, an
 * optional authority, and delegates for the forward, inverse, horizon and constants functions.
 * Objects are built from a registered name, from explicit functions, or by parsing a PROJECTION
 * token list. Each delegate getter returns the delegate held on the object and otherwise asks
 * PeProjList for the one registered for this projection. Equality compares names only.
 */
using System;
using System.Runtime.CompilerServices;

namespace ESRI.ArcGIS.PE
{
	public class PeProjection : PeObject
	{
		private PeAuthority mAuthority;

		private PeProjectionFunction mForward;

		private PeProjectionFunction mInverse;

		private PeHorizonFunction mHorizonGCS;

		private PeHorizonFunction mHorizonPCS;

		private PeHorizonFunction mHorizonGCSRaster;

		private PeHorizonFunction mHorizonPCSRaster;

		private PePCSConstFunction mPCSconstfunc;

		/// <summary>
		/// Gives the object a fresh header and clears the authority and every delegate. Each
		/// constructor calls this before setting anything.
		/// </summary>
		private void init()
		{
			mHdr = new PeHeader(16384);
			mAuthority = null;
			mForward = null;
			mInverse = null;
			mHorizonGCS = null;
			mHorizonPCS = null;
			mHorizonGCSRaster = null;
			mHorizonPCSRaster = null;
			mPCSconstfunc = null;
		}

		internal PeProjection()
		{
			init();
		}

		/// <summary>
		/// Throws error 340 when the name has no registered entry. The stored name is the
		/// synonym-resolved form, and the status is 1 here, whereas parse sets 2.
		/// </summary>
		public PeProjection(string name)
		{
			PeProjListEntry peProjListEntry = PeProjList.getEntry(name);
			if (peProjListEntry == null)
			{
				throw new PeProjectionException("PeProjection()", 340);
			}
			init();
			mHdr.setName(PeSynonym.lookup(name, PeProjectionSyns.getList()));
			mHdr.setStatus(1);
			PeProjList.fillProjection(this);
		}

		internal PeProjection(string name, PeProjectionFunction forward, PeProjectionFunction inverse, PeHorizonFunction horizonGCS, PeHorizonFunction horizonPCS, PePCSConstFunction PCSconstfunc)
		{
			// Names of 80 or more characters are rejected with error 354; a null name passes this
			// check.
			if (name != null && name.Length >= 80)
			{
				throw new PeProjectionException("PeProjection()", 354);
			}
			// Forward and inverse are required, while the horizon and constants delegates may be
			// null. The raster horizon fields stay null from init.
			if (forward == null || inverse == null)
			{
				throw new PeProjectionException("PeProjection()", 340);
			}
			init();
			mHdr.setName(PeSynonym.lookup(name, PeProjectionSyns.getList()));
			mHdr.setStatus(1);
			mForward = forward;
			mInverse = inverse;
			mHorizonGCS = horizonGCS;
			mHorizonPCS = horizonPCS;
			mPCSconstfunc = PCSconstfunc;
		}

		/// <summary>
		/// Turns the constructor's exception into a null result, so an unknown name yields null.
		/// </summary>
		public static PeProjection fromArgs(string name)
		{
			PeProjection result;
			try
			{
				result = new PeProjection(name);
			}
			catch (PeProjectionException)
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// A null string, a token-list parse that returns nonzero, or any PeProjectionException
		/// thrown during parse all give null.
		/// </summary>
		public static PeProjection fromString(string str)
		{
			PeProjection result;
			try
			{
				if (str == null)
				{
					throw new PeProjectionException("PeProjection.fromString()", 456);
				}
				PeTokenList peTokenList = new PeTokenList();
				if (peTokenList.parse(str, "projection") == 0)
				{
					result = new PeProjection();
					result.parse(peTokenList, 0);
					peTokenList.Delete();
				}
				else
				{
					result = null;
				}
			}
			catch (PeProjectionException)
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// The copy shares the delegates but gets its own header clone and authority clone, so
		/// Delete on one leaves the other's header and authority untouched.
		/// </summary>
		public override PeObject clone()
		{
			return new PeProjection
			{
				mForward = mForward,
				mInverse = mInverse,
				mHorizonGCS = mHorizonGCS,
				mHorizonPCS = mHorizonPCS,
				mHorizonGCSRaster = mHorizonGCSRaster,
				mHorizonPCSRaster = mHorizonPCSRaster,
				mPCSconstfunc = mPCSconstfunc,
				mHdr = mHdr.clone(),
				mAuthority = ((mAuthority == null) ? null : ((PeAuthority)mAuthority.clone()))
			};
		}

		/// <summary>
		/// The header is null afterwards, so header-based calls such as getAuth must not be made on
		/// a deleted object.
		/// </summary>
		public override void Delete()
		{
			mHdr.Delete();
			mHdr = null;
			if (mAuthority != null)
			{
				mAuthority.Delete();
			}
			mAuthority = null;
			mForward = null;
			mInverse = null;
			mHorizonGCS = null;
			mHorizonPCS = null;
			mHorizonGCSRaster = null;
			mHorizonPCSRaster = null;
			mPCSconstfunc = null;
		}

		public override bool isEqual(PeObject peobj)
		{
			return peobj != null && peobj is PeProjection && isEqual((PeProjection)peobj);
		}

		/// <summary>
		/// Only names are compared, so objects with different delegates but equal names are equal.
		/// Gauss_Kruger and Transverse_Mercator also match in either order, and a null argument
		/// gives false.
		/// </summary>
		public bool isEqual(PeProjection projection)
		{
			if (projection != null)
			{
				if (PeString.equals(getName(), projection.getName()))
				{
					return true;
				}
				if (PeString.equals(getName(), "Gauss_Kruger") && PeString.equals(projection.getName(), "Transverse_Mercator"))
				{
					return true;
				}
				if (PeString.equals(getName(), "Transverse_Mercator") && PeString.equals(projection.getName(), "Gauss_Kruger"))
				{
					return true;
				}
			}
			return false;
		}

		public override string toString()
		{
			return toString(0);
		}

		/// <summary>
		/// With flag 2 set, the authority is included and mode passes on unchanged. With only flag
		/// 1, it is included but &amp;= -4 clears flags 1 and 2, so mode 1 passes 0 to the
		/// authority. The result reads PROJECTION["name"], optionally followed by a comma and the
		/// authority text.
		/// </summary>
		public override string toString(int mode)
		{
			PeAuthority peAuthority = null;
			int authMode = mode;
			if ((authMode & 2) != 0)
			{
				peAuthority = getAuth();
			}
			else if ((authMode & 1) != 0)
			{
				peAuthority = getAuth();
				authMode &= -4;
			}
			string result = "projection".ToUpperInvariant() + "[\"" + getName() + "\"";
			if (peAuthority != null)
			{
				result = result + "," + peAuthority.toString(authMode);
			}
			return result + "]";
		}

		/// <summary>
		/// Lazily builds the authority from the header when the header's code is positive, and
		/// caches it. If construction throws, null is returned and the next call tries again.
		/// </summary>
		public override PeAuthority getAuth()
		{
			if (mAuthority != null)
			{
				return mAuthority;
			}
			if (mHdr.getCode() > 0)
			{
				try
				{
					mAuthority = new PeAuthority(mHdr);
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
		/// The object owns its authority: the previous one is deleted before being replaced, so
		/// callers must not keep using it.
		/// </summary>
		public override void setAuth(PeAuthority authority)
		{
			if (mAuthority != null)
			{
				mAuthority.Delete();
			}
			mAuthority = authority;
		}

		/// <summary>
		/// Requires exactly 16 slots and returns -1 otherwise. Slots are nulled first, so a
		/// projection with no defaults function returns 0 with every slot null.
		/// </summary>
		public int getDefaults(PeParameter[] parms)
		{
			if (parms == null || parms.Length != 16)
			{
				return -1;
			}
			for (int i = 0; i < 16; i++)
			{
				parms[i] = null;
			}
			PePCSDefaultsFunction pCSDefaultsFunc = PeProjList.getDefaultsFunc(this);
			if (pCSDefaultsFunc == null)
			{
				return 0;
			}
			return pCSDefaultsFunc(parms);
		}

		/// <summary>
		/// A delegate held on this object takes precedence over the registry entry; the getters
		/// below follow the same rule.
		/// </summary>
		internal PeProjectionFunction getForward()
		{
			if (mForward != null)
			{
				return mForward;
			}
			return PeProjList.getForward(this);
		}

		internal PeProjectionFunction getInverse()
		{
			if (mInverse != null)
			{
				return mInverse;
			}
			return PeProjList.getInverse(this);
		}

		internal PeHorizonFunction getHorizonGcs()
		{
			if (mHorizonGCS != null)
			{
				return mHorizonGCS;
			}
			return PeProjList.getHorizonGCS(this);
		}

		internal PeHorizonFunction getHorizonPcs()
		{
			if (mHorizonPCS != null)
			{
				return mHorizonPCS;
			}
			return PeProjList.getHorizonPCS(this);
		}

		internal PeHorizonFunction getHorizonGcsRaster()
		{
			if (mHorizonGCSRaster != null)
			{
				return mHorizonGCSRaster;
			}
			return PeProjList.getHorizonGCSRaster(this);
		}

		internal PeHorizonFunction getHorizonPcsRaster()
		{
			if (mHorizonPCSRaster != null)
			{
				return mHorizonPCSRaster;
			}
			return PeProjList.getHorizonPCSRaster(this);
		}

		internal PePCSConstFunction getPCSConstFunc()
		{
			if (mPCSconstfunc != null)
			{
				return mPCSconstfunc;
			}
			return PeProjList.getPCSconstfunc(this);
		}

		/// <summary>
		/// Token levels encode nesting. The projection subtree runs from start up to the first
		/// later token whose level is not deeper, and that index is returned so the caller can
		/// continue after it.
		/// </summary>
		internal int parse(PeTokenList tl, int start)
		{
			PeAuthority peAuthority = null;
			if (start >= tl.getSize())
			{
				throw new PeProjectionException("PeProjection.parse()", 462, PeConvert.itoa(start));
			}
			int level = tl.getLevel(start);
			int i = start + 1;
			while (i < tl.getSize())
			{
				if (tl.getLevel(i) <= level)
				{
					break;
				}
				i++;
			}
			int end = i;
			int count = end - start;
			// At least the keyword and the name are needed.
			if (count < 2)
			{
				throw new PeProjectionException("PeProjection.parse()", 459);
			}
			if (!PeString.equals(tl.getString(start), "projection"))
			{
				throw new PeProjectionException("PeProjection.parse()", 466, "projection");
			}
			start++;
			// The name must be a direct child of the keyword, not nested deeper.
			if (tl.getLevel(start) > level + 1)
			{
				throw new PeProjectionException("PeProjection.parse()", 465);
			}
			string projName = tl.getString(start);
			start++;
			i = start;
			while (i < end)
			{
				int next;
				if (tl.getLevel(i) < level + 1)
				{
					throw new PeProjectionException("PeProjection.parse()", 460);
				}
				if (PeString.equals(tl.getString(i), "authority"))
				{
					// Only one AUTHORITY child is allowed, and a second one throws error 403. The
					// authority's parse returns the index that follows it.
					if (peAuthority != null)
					{
						throw new PeProjectionException("PeProjection.parse()", 403);
					}
					peAuthority = new PeAuthority();
					next = peAuthority.parse(tl, i);
				}
				else
				{
					// Any other child is skipped together with everything nested under it. For
					// example, a child at level 2 followed by tokens at level 3 is passed over up
					// to the next token at level 2 or less.
					next = i + 1;
					while (next < end)
					{
						if (tl.getLevel(next) > tl.getLevel(i))
						{
							next++;
							continue;
						}
						break;
					}
				}
				i = next;
			}
			// The name and authority are stored only after the whole subtree has been walked, so a
			// throw earlier leaves them unchanged.
			mHdr.setName(PeSynonym.lookup(projName, PeProjectionSyns.getList()));
			mHdr.setStatus(2);
			mAuthority = peAuthority;
			PeProjList.fillProjection(this);
			return end;
		}
	}
}
