/*
 * Picks the view object for a cluster update: a one-member cluster becomes an EquipmentViewObject,
 * and any other count becomes a ClusterViewObject.
 */
namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    using OIV.Inventor;
    using Model;

    internal class ClusterViewObjectFactory : IClusterViewObjectFactory
    {
        private readonly IHeightRange _zValueProvider;
        public ClusterViewObjectFactory(IHeightRange zValueProvider)
        {
            _zValueProvider = zValueProvider;
        }

        public INodeViewObject Create(IClusterUpdated updEvt, INodeViewObject cacheEntry)
        {
            // On a rebuild, the old entry hands over its z range; only a first build draws a new
            // range from the provider.
            var zRange = cacheEntry == null ? _zValueProvider.GetRange() : cacheEntry.ZValueRange;
            if (updEvt.MemberCount == 1)
            {
                return new EquipmentViewObject(updEvt, zRange);
            }
            return new ClusterViewObject(updEvt, zRange);
        }
    }
}
