/*
 * Holds one built-in datum record (code, name, spheroid code) and converts it to a factory datum
 * object whose header gets the name and the code, tagged with authority name and version from the
 * code range holding it.
 */
namespace ESRI.ArcGIS.PE.DB.Builtin
{
    /**
     * Stores a single datum database item
     */
    internal class PeDBbuiltinDatum : PeDBbuiltinObject
    {
        internal int mSpheroid;

        internal PeDBbuiltinDatum(int code, string name, int spheroid)
        {
            mCode = code;
            mName = name;
            mSpheroid = spheroid;
        }

        internal override PeFactoryObj toObj()
        {
            PeFactoryObjDatum obj = new PeFactoryObjDatum();
            PeFactoryCodeRangeEntry range = PeFactoryCodeRanges.getRange(32, mCode);

            obj.mHdr.setName(mName);
            obj.mHdr.setCode(mCode, range.getAuthName(), range.getAuthVersion());
            obj.mMacroSpheroid = mSpheroid;

            return obj;
        }
    }
}
