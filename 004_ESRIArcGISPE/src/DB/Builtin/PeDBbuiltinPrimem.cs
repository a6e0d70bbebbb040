/*
 * Holds one built-in prime meridian record and converts it into a factory prime meridian object.
 * The header's authority name and version come from the registered code range containing its code.
 */
namespace ESRI.ArcGIS.PE.DB.Builtin
{
	internal class PeDBbuiltinPrimem : PeDBbuiltinObject
	{
		internal double mLongitude;

		internal PeDBbuiltinPrimem(int code, string name, double longitude)
		{
			base.mCode = code;
			base.mName = name;
			this.mLongitude = longitude;
		}

		internal override PeFactoryObj toObj()
		{
			PeFactoryObjPrimem obj = new PeFactoryObjPrimem();
			PeFactoryCodeRangeEntry range = PeFactoryCodeRanges.getRange(PeConstants.PE_FACTORY_TYPE_PRIMEM, base.mCode);
			obj.mHdr.setName(base.mName);
			obj.mHdr.setCode(base.mCode, range.getAuthName(), range.getAuthVersion());
			// The longitude is the only value copied outside the header.
			obj.mLongitude = this.mLongitude;
			return (obj);
		}

	}
}
