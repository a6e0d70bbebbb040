/*
 * Lists type codes, matching ShapeFileType values where names overlap, plus MultiPatch at 31.
 */
namespace Velroren.Production.Engineering.GISNetwork.ShapeFiles
{
    public enum UnsupportedShapeFileType
    {
        Multipoint = 8,
        MultipointZ = 18,
        MultipointM = 28,
        MultiPatch = 31
    }
}
