namespace Velroren.Production.Common.ActiveServices.ActiveObjects
{
    /// <summary>
    /// Base classes for implementing active objects.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
