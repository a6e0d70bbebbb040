/*
 * Declares an empty, memberless class marked CompilerGenerated.
 */
namespace Velroren.Ocean.Coordinates.Metadata
{
    [System.Runtime.CompilerServices.CompilerGenerated]
    class NamespaceDoc
    {
    }
}
