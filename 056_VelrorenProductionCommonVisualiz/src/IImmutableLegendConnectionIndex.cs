/*
 * Immutable model-data index that can be viewed as a read-only visuals map.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal interface IImmutableLegendConnectionIndex
        : IImmutableModelDataIndex<IImmutableLegendConnectionIndex>
    {
        IReadOnlyVisualsMap AsReadOnly();
    }
}
