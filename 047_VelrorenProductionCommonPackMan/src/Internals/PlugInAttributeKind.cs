/*
 * Enumerates the three plug-in attribute kinds: assembly, module and component.
 */
namespace Velroren.Production.Common.PackMan.Internals
{
    internal enum
    PlugInAttributeKind
    {
        Assembly,
        Module,
        Component
    }
}
