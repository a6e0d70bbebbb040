/*
 * Declares signatures for transformation methods that take coordinate pairs and optional heights.
 * It also defines a registration entry that binds a numeric code and authority, version and name
 * strings to forward, inverse and array routines. Outside the assembly, only the code and the
 * strings can be read.
 */
namespace ESRI.ArcGIS.PE {
  internal delegate int PeMethodFunction(PeGeogtran geogtran, double[] sph1, double[] sph2, double[] parm, int n, double[,] coord, double[] h);
  internal delegate int PeHTMethodFunction(int num_values, double[] values, int n, double[,] coord);
  internal delegate PeArray PeHTMethodArrayFunction();

  /// <summary>
  /// All fields are internal and the public members are only getters, so code outside the assembly
  /// can read an entry but not change it.
  /// </summary>
  public class PeHTMethListEntry {
    //
    // Exported registration data.
    //
    internal int mCode;
    internal string mAuthName;	//userMethod auth_name field
    internal string mAuthVersion;	//userMethod auth_version field
    internal string mName;			//userMethod name field
    /// <summary>
    /// The forward and inverse routines share one shape: a count and array of values, then n
    /// coordinate pairs.
    /// </summary>
    internal PeHTMethodFunction mFwd;
    internal PeHTMethodFunction mInv;
    internal PeHTMethodArrayFunction mArray;

    //
    // Constructor.
    //
    internal PeHTMethListEntry(int code,
                               string authName,
                               string authVersion,
                               string name,
                               PeHTMethodFunction fwd,
                               PeHTMethodFunction inv,
                               PeHTMethodArrayFunction array) {
      // Stores each argument as given with no null checks, so any routine field can be null.
      mCode = code;
      mAuthName = authName;
      mAuthVersion = authVersion;
      mName = name;
      mFwd = fwd;
      mInv = inv;
      mArray = array;
    }

    public int getCode()											{ return mCode; }
    public string getName()										{ return mName; }
    public string getAuthName()								{ return mAuthName; }
    public string getAuthVersion()						{ return mAuthVersion; }
  }
}
