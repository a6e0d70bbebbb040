/*
 * Holds an empty static array and hands that same array to every getList caller.
 */
namespace ESRI.ArcGIS.PE.DB.Builtin
{
    class PeDBbuiltinGeoxyzcsDat
    {
        static PeDBbuiltinGeoxyzcs[] list = new PeDBbuiltinGeoxyzcs[0];
        internal static PeDBbuiltinGeoxyzcs[] getList()
        {
            return (list);
        }

    }
}
