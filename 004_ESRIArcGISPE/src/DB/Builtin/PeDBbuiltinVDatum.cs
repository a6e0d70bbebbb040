/*
 * Holds a built-in vertical datum's code and name, and converts them into a factory vertical datum
 * whose header takes its authority name and version from the code range containing that code.
 */
namespace ESRI.ArcGIS.PE.DB.Builtin
{
	internal class PeDBbuiltinVDatum : PeDBbuiltinObject
	{
		internal PeDBbuiltinVDatum(int code, string name)
		{
			base.mCode = code;
			base.mName = name;
		}

		internal override PeFactoryObj toObj()
		{
			PeFactoryObjVDatum obj = new PeFactoryObjVDatum();
			PeFactoryCodeRangeEntry range = PeFactoryCodeRanges.getRange(PeConstants.PE_FACTORY_TYPE_VDATUM, base.mCode);
			obj.mHdr.setName(base.mName);
			obj.mHdr.setCode(base.mCode, range.getAuthName(), range.getAuthVersion());
			return (obj);
		}

	}
}
