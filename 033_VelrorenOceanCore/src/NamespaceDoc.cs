namespace Velroren.Ocean.Core
{
    /// <summary>
    /// The class representing the namespace documentation.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
