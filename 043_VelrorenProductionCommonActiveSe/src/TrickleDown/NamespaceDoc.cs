namespace Velroren.Production.Common.ActiveServices.TrickleDown
{
    /// <summary>Contains the trickle-down lookups and registries that pass values down to child objects.</summary>
    internal class NamespaceDoc
    {
    }
}
