/*
 * Supplies an empty builtin entry list; getList returns that shared zero-length array.
 */
namespace ESRI.ArcGIS.PE.DB.Builtin
{
internal class PeDBbuiltinGeoxyzcsMda
{
    static private PeDBbuiltinMDAentry[] list = new PeDBbuiltinMDAentry[0];

    internal static PeDBbuiltinMDAentry[] getList()
    {
        return list;
    }
}
}
