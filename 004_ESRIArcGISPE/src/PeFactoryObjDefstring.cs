/*
 * Factory object that holds an integer type and code under a header created with a fixed code. Its
 * clone copies the header through the header's own clone and copies both integers.
 */
namespace ESRI.ArcGIS.PE
{
public class PeFactoryObjDefstring : PeFactoryObj
{
	public int type;
	public int code;


	// Constructor
	public PeFactoryObjDefstring() 
	{
		mHdr = new PeHeader(33554432);
		type = 0;
		code = 0;
	}

	// Public Methods

	public override PeFactoryObj clone()
	{
		PeFactoryObjDefstring factory_obj_defstring = new PeFactoryObjDefstring();
		factory_obj_defstring.mHdr = mHdr.clone();
		factory_obj_defstring.type = type;
		factory_obj_defstring.code = code;
		return factory_obj_defstring;
	}
}
}
