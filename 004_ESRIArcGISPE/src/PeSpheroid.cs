/*
 * Represents a reference ellipsoid by its semimajor axis and flattening, with a header for name,
 * status and code, and an authority that is looked up lazily. Instances come from the validating
 * constructor (status 1) or from parse reading a tokenized SPHEROID definition (status 2).
 * fromArgs and fromString wrap these and turn a PeProjectionException into null. toString writes
 * the shape parse reads, with inverse flattening, and derived values such as eccentricity squared
 * come from the stored flattening.
 */
using System;
namespace ESRI.ArcGIS.PE
{
	public class PeSpheroid : PeObject
	{
		private PeAuthority mAuthority;

		private double mAxis;

		private double mFlattening;

		private void init()
		{
			this.mHdr = new PeHeader(2048);
			this.mAuthority = null;
			this.mAxis = 0.0;
			this.mFlattening = 0.0;
		}

		internal PeSpheroid()
		{
			this.init();
		}

		/// <summary>
		/// Rejects names of 80 characters or more, a negative axis, and flattening outside 0 to 1.
		/// The name is passed through PeSynonym.lookup against the spheroid synonym list.
		/// </summary>
		public PeSpheroid(string name, double axis, double flattening)
		{
			if (name != null && name.Length >= 80)
			{
				throw new PeProjectionException("PeSpheroid()", 354, name);
			}
			if (axis < 0.0)
			{
				throw new PeProjectionException("PeSpheroid()", 302, PeConvert.dtoa(axis));
			}
			if (flattening < 0.0 || flattening > 1.0)
			{
				throw new PeProjectionException("PeSpheroid()", 303, PeConvert.dtoa(flattening));
			}
			this.init();
			this.mHdr.setName(PeSynonym.lookup(name, PeSpheroidSyns.getList()));
			this.mHdr.setStatus(1);
			this.mAuthority = null;
			this.mAxis = axis;
			this.mFlattening = flattening;
		}

		public static PeSpheroid fromArgs(string name, double axis, double flattening)
		{
			PeSpheroid result;
			try
			{
				result = new PeSpheroid(name, axis, flattening);
			}
			catch (PeProjectionException)
			{
				result = null;
			}
			return result;
		}

		public static PeSpheroid fromString(string str)
		{
			PeSpheroid peSpheroid;
			try
			{
				if (str == null)
				{
					throw new PeProjectionException("PeSpheroid.fromString()", 456);
				}
				PeTokenList peTokenList = new PeTokenList();
				if (peTokenList.parse(str, "spheroid") != 0)
				{
					return null;
				}
				// The parameterless constructor leaves default fields until parse fills them; the
				// token list is released once parsing succeeds.
				peSpheroid = new PeSpheroid();
				peSpheroid.parse(peTokenList, 0);
				peTokenList.Delete();
			}
			catch (PeProjectionException)
			{
				peSpheroid = null;
			}
			return peSpheroid;
		}

		public override PeObject clone()
		{
			// Header and authority are copied through their own clone methods rather than shared
			// by reference.
			return new PeSpheroid
			{
				mAxis = this.mAxis,
				mFlattening = this.mFlattening,
				mHdr = this.mHdr.clone(),
				mAuthority = ((this.mAuthority == null) ? null : ((PeAuthority)this.mAuthority.clone()))
			};
		}

		public override void Delete()
		{
			this.mHdr.Delete();
			this.mHdr = null;
			if (this.mAuthority != null)
			{
				this.mAuthority.Delete();
			}
			this.mAuthority = null;
		}

		public override bool isEqual(PeObject peobj)
		{
			return peobj != null && peobj is PeSpheroid && this.isEqual((PeSpheroid)peobj);
		}

		public bool isEqual(PeSpheroid spheroid)
		{
			// Names are compared with PeString.equals and numbers with PE_EQ. The authority takes
			// no part in equality.
			return spheroid != null && (PeString.equals(this.getName(), spheroid.getName()) && PeMacros.PE_EQ(this.mAxis, spheroid.mAxis) && PeMacros.PE_EQ(this.mFlattening, spheroid.mFlattening));
		}

		public override string toString()
		{
			return this.toString(0);
		}

		public override string toString(int mode)
		{
			PeAuthority peAuthority = null;
			int authorityMode = mode;
			// Bit 2 of mode includes the authority and passes mode on unchanged. Bit 1 alone
			// includes it but clears the two low bits (mode & -4) before handing mode to the
			// authority.
			if ((authorityMode & 2) != 0)
			{
				peAuthority = this.getAuth();
			}
			else if ((authorityMode & 1) != 0)
			{
				peAuthority = this.getAuth();
				authorityMode &= -4;
			}
			// The output holds inverse flattening, written as 0 for a sphere to avoid dividing by
			// zero; for example, flattening 0.5 prints as 2.
			double inverseFlattening = this.mFlattening.Equals(0.0) ? 0.0 : (1.0 / this.mFlattening);
			string text = string.Concat(new string[]
			{
				"spheroid".ToUpperInvariant(),
				"[\"",
				this.getName(),
				"\",",
				PeConvert.dtoa(this.mAxis),
				",",
				PeConvert.dtoa(inverseFlattening)
			});
			if (peAuthority != null)
			{
				text = text + "," + peAuthority.toString(authorityMode);
			}
			return text + "]";
		}

		public override PeAuthority getAuth()
		{
			if (this.mAuthority != null)
			{
				return this.mAuthority;
			}
			// With nothing cached, an authority is built from the header only when its code is
			// positive. A failed build returns null and caches nothing, so the next call tries
			// again.
			if (this.mHdr.getCode() <= 0)
			{
				return null;
			}
			try
			{
				this.mAuthority = new PeAuthority(this.mHdr);
				return this.mAuthority;
			}
			catch (PeProjectionException)
			{
				this.mAuthority = null;
			}
			return null;
		}

		public override void setAuth(PeAuthority authority)
		{
			// The previous authority is deleted, and the passed one is stored as is, so this
			// spheroid then holds it.
			if (this.mAuthority != null)
			{
				this.mAuthority.Delete();
			}
			this.mAuthority = authority;
		}

		public double getAxis()
		{
			return this.mAxis;
		}

		public double getFlattening()
		{
			return this.mFlattening;
		}

		public double getESquared()
		{
			// e² = f(2 − f). For example, f = 0.5 gives 0.75, and f = 0 gives 0.
			return this.mFlattening * (2.0 - this.mFlattening);
		}

		public double getSemiminorAxis()
		{
			return this.mAxis * (1.0 - this.mFlattening);
		}

		/// <summary>
		/// Reads from the SPHEROID keyword token: name, axis, inverse flattening, then optional
		/// child nodes. Returns the index just past the spheroid's subtree.
		/// </summary>
		internal int parse(PeTokenList tl, int start)
		{
			PeAuthority peAuthority = null;
			string name = null;
			double axis = 0.0;
			double flattening = 0.0;
			if (start >= tl.getSize())
			{
				throw new PeProjectionException("PeSpheroid.parse()", 462, PeConvert.itoa(start));
			}
			int level = tl.getLevel(start);
			int next = start + 1;
			// The spheroid's subtree is every following token deeper than the keyword. end is the
			// index just past it.
			while (next < tl.getSize() && tl.getLevel(next) > level)
			{
				next++;
			}
			int end = next;
			int tokenCount = end - start;
			// Keyword, name, axis and inverse flattening need at least four tokens.
			if (tokenCount < 4)
			{
				throw new PeProjectionException("PeSpheroid.parse()", 459);
			}
			if (!PeString.equals(tl.getString(start), "spheroid"))
			{
				throw new PeProjectionException("PeSpheroid.parse()", 466, "spheroid");
			}
			start++;
			if (tl.getLevel(start) > level + 1)
			{
				throw new PeProjectionException("PeSpheroid.parse()", 465);
			}
			name = tl.getString(start);
			start++;
			axis = PeConvert.atod(tl.getString(start));
			if (axis < 0.0)
			{
				throw new PeProjectionException("PeSpheroid()", 420, PeConvert.dtoa(axis));
			}
			start++;
			flattening = PeConvert.atod(tl.getString(start));
			// The token is inverse flattening, so it must be 0 (a sphere) or at least 1. For
			// example, 298.257 becomes flattening 1/298.257 ≈ 0.0033528.
			if (!flattening.Equals(0.0) && flattening < 1.0)
			{
				throw new PeProjectionException("PeSpheroid()", 421, PeConvert.dtoa(flattening));
			}
			if (!PeMacros.PE_ZERO(flattening))
			{
				flattening = 1.0 / flattening;
			}
			PeDouble axisHolder = new PeDouble(axis);
			PeDouble flatteningHolder = new PeDouble(flattening);
			// Validation may replace axis and flattening through the holders, so the values are
			// read back from them.
			PeUnitValidate.validateSpheroid(name, axisHolder, flatteningHolder);
			axis = axisHolder.val;
			flattening = flatteningHolder.val;
			start++;
			int child = start;
			while (child < end)
			{
				if (tl.getLevel(child) < level + 1)
				{
					throw new PeProjectionException("PeSpheroid()", 460);
				}
				// Only one AUTHORITY child is allowed, and its parse returns the index after it.
				// Any other child is skipped together with all deeper tokens beneath it.
				if (PeString.equals(tl.getString(child), "authority"))
				{
					if (peAuthority != null)
					{
						throw new PeProjectionException("PeSpheroid()", 403);
					}
					peAuthority = new PeAuthority();
					next = peAuthority.parse(tl, child);
				}
				else
				{
					next = child + 1;
					while (next < end && tl.getLevel(next) > tl.getLevel(child))
					{
						next++;
					}
				}
				child = next;
			}
			// Fields are assigned only after every check has passed, so a throw leaves them
			// untouched by this call.
			this.mHdr.setName(PeSynonym.lookup(name, PeSpheroidSyns.getList()));
			this.mHdr.setStatus(2);
			this.mAuthority = peAuthority;
			this.mAxis = axis;
			this.mFlattening = flattening;
			return end;
		}
	}
}
