/*
 * Turns a numeric code into a library object: each method wraps the code in a key, asks
 * PeFactoryFind.find for a factory entry and passes any hit to PeFactoryCreateObj.create, else
 * returns null.
 */
namespace ESRI.ArcGIS.PE
{
    class PeFactoryCreate {

	internal static PeObject create(int type, int code) {
		PeDatabaseKeyCode keyp = new PeDatabaseKeyCode(code);

		PeFactoryObj obj = PeFactoryFind.find(0, type, keyp, 1);

		if(obj != null) {
			return PeFactoryCreateObj.create(obj);
		}

		return null;
	}
	internal static PeMetadata createMetadata(int type, int code) {
		PeDatabaseKeyTypeCode keyp = new PeDatabaseKeyTypeCode(type, code);

		PeFactoryObj obj = PeFactoryFind.find(0, 16777216, keyp, 3);

		if(obj != null) {
			return (PeMetadata)PeFactoryCreateObj.create(obj);
		}

		return null;
	}
    }
}
