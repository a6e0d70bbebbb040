/*
 * Pairs an integer code with a double value, and both default to zero. Its clone returns a new
 * instance that is independent of the original, because both fields are value types.
 */
namespace ESRI.ArcGIS.PE
{
public class PeFactoryObjParameter
{
	public int mCode;
	public double mValue;

	// Constructor
	public PeFactoryObjParameter()
	{
		mCode = 0;
		mValue = 0d;
	}

	public PeFactoryObjParameter(int code, double value)
	{
		mCode = code;
		mValue = value;
	}

	// Public Methods

	public PeFactoryObjParameter clone()
	{
		PeFactoryObjParameter factory_obj_parm = new PeFactoryObjParameter();
		factory_obj_parm.mCode = mCode;
		factory_obj_parm.mValue = mValue;
		return factory_obj_parm;
	}
}
}
