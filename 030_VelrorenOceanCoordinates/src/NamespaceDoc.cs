namespace Velroren.Ocean.Coordinates
{
    /// <summary>
    /// Contains the classes for accessing coordinate system information.
    /// </summary>
    class NamespaceDoc
    {
    }
}
