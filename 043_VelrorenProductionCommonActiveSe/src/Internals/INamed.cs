/*
 * Exposes a Name, which IActiveObjectChild and IActorCell inherit.
 */
namespace Velroren.Production.Common.ActiveServices.Internals
{
    internal interface INamed
    {
        string Name { get; }
    }
}
