/*
 * Creates annotation view objects and builds each one right away, choosing the depth range based
 * on whether a cached object exists.
 */
namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    using Velroren.Production.Common.Visualization.Model;

    internal class AnnotationViewObjectFactory : IAnnotationViewObjectFactory
    {
        private readonly IHeightRange zValueProvider;

        public AnnotationViewObjectFactory(IHeightRange heightRange) => this.zValueProvider = heightRange;

        public IAnnotationViewObject Create(IViewObject root, IDrawingCoordinateConverter converter, IAnnotationUpdated updateEvt, IAnnotationViewObject cacheEntry, float selectionOffset)
        {
            // A rebuilt annotation reuses its cached range so its depth stays stable. New ones get
            // a fresh range.
            var zValue = cacheEntry == null ? this.zValueProvider.GetRange() : cacheEntry.ZValueRange;
            var viewObject = new AnnotationViewObject(updateEvt, zValue, selectionOffset);
            viewObject.Build(root, converter);

            return viewObject;
        }
    }
}
