using Velroren.Production.Engineering.Common.Primitives;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>The item types that a connection made from outside the network editors names.</summary>
    internal enum ItemTypeKey
    {
        ConnectionLink = (int)ModelItemType.Link,
        Invalid = (int)ModelItemType.Invalid
    }
}
