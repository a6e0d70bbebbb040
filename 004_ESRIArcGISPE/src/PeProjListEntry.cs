/*
 * Registry entry for one projection. It holds a numeric code, the authority name and version, a
 * display name, and the forward, inverse and constants delegates. Projection classes create one as
 * a static field. The public getters expose only the identifying data, while the delegates stay
 * internal to the assembly.
 */
namespace ESRI.ArcGIS.PE
{
// -----------------------------------------------------------
public class PeProjListEntry
{
	internal int mCode;
	internal string mAuthName;
	internal string mAuthVersion;
	internal string mName;
	internal PeProjectionFunction mFwd;
	internal PeProjectionFunction mInv;
	internal PePCSConstFunction mPCSconstfunc;

	internal PeProjListEntry(int code, string authName, string authVersion, string name,
		PeProjectionFunction fwd, PeProjectionFunction inv, PePCSConstFunction PCSconstfunc)
	{
		mCode = code;
		mAuthName = authName;
		mAuthVersion = authVersion;
		mName = name;
		mFwd = fwd;
		mInv = inv;
		mPCSconstfunc = PCSconstfunc;
	}

	public int getCode() 
	{
		return mCode;
	}

	public string getName() 
	{
		return mName;
	}

	public string getAuthName() 
	{
		return mAuthName;
	}

	public string getAuthVersion()
	{
		return mAuthVersion;
	}
}
}
