namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    /// <summary>
    /// Internal document holder for the documentation of this namespace.
    /// </summary>
    internal class NamespaceDoc
    {
        // Used for NDoc documentation.
    }
}
