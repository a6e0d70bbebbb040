/*
 * Factory object that pairs an integer type with a category string under a header. Its clone
 * copies the header through the header's own clone and copies both fields.
 */
namespace ESRI.ArcGIS.PE
{
public class PeFactoryObjAreainfo : PeFactoryObj
{
	public int mType;
	public string mCategory;


	public PeFactoryObjAreainfo()
	{
		mHdr = new PeHeader(2097152);
		mType = 0;
		mCategory = null;
	}

	public override PeFactoryObj clone()
	{
		PeFactoryObjAreainfo factory_obj_areainfo = new PeFactoryObjAreainfo();
		factory_obj_areainfo.mHdr = mHdr.clone();
		factory_obj_areainfo.mType = mType;
		factory_obj_areainfo.mCategory = mCategory;
		return factory_obj_areainfo;
	}
};
}
