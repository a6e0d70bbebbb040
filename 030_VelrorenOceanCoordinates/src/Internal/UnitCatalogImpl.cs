using Velroren.Ocean.Units;

namespace Velroren.Ocean.Coordinates.Internal
{
    /// <summary>
    /// The unit catalog of the coordinate system in use, shared by the whole process: set when a
    /// coordinate system is made and cleared when one is disposed.
    /// </summary>
    internal static class UnitCatalogImpl
    {
        internal static IUnitCatalog CurrentCatalog { get; private set; }

        internal static void Initialize(IUnitCatalog unitCatalog)
        {
            CurrentCatalog = unitCatalog;
        }

        internal static void Reset()
        {
            CurrentCatalog = null;
        }
    }
}
