/*
 * Self-referencing generic index contract, so PushChange and GarbageCollect return the concrete
 * index type T.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal interface IImmutableModelDataIndex<out T>
        where T : IImmutableModelDataIndex<T>
    {
        T PushChange(IReadOnlyPropertyBag newProperties, IReadOnlyPropertyBag oldProperties);
        T GarbageCollect();
    }
}
