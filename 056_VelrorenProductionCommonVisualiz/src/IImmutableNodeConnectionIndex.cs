/*
 * Immutable model-data index that exposes its contents as a read-only visuals map.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal interface IImmutableNodeConnectionIndex
        : IImmutableModelDataIndex<IImmutableNodeConnectionIndex>
    {
        IReadOnlyVisualsMap AsReadOnly();
    }
}
