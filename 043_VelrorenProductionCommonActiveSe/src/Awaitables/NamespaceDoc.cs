/*
 * Declares an empty internal class that has no members or behaviour.
 */
using JetBrains.Annotations;

namespace Velroren.Production.Common.ActiveServices.Awaitables
{
    internal class NamespaceDoc
    {
    }
}
