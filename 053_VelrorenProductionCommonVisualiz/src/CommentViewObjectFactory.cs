using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    /// <summary>
    /// Factory class creating comment view objects
    /// </summary>
    internal class CommentViewObjectFactory : ICommentViewObjectFactory
    {
        /// <summary>
        /// Z-value provider to be applied to the objects created by the factory.
        /// </summary>
        private readonly IHeightRange _zValueProvider;

        /// <summary>
        /// Instantiates a new comment view object factory.
        /// </summary>
        /// <param name="heightRange">Z-value provider to be applied to the objects created by the factory.</param>
        public CommentViewObjectFactory(IHeightRange heightRange)
        {
            _zValueProvider = heightRange;
        }

        /// <summary>
        /// Creates comment view objects
        /// </summary>
        /// <param name="root">scene graph root</param>
        /// <param name="converter">Screen coordinates converter</param>
        /// <param name="updateEvt">Comment updated event giving new and updated comment render data</param>
        /// <param name="cacheEntry">Cached comment view object or null</param>
        /// <param name="selectionOffset">offset for highlighting</param>
        /// <returns>comment view object entry</returns>
        public ICommentViewObject Create(IViewObject root, IDrawingCoordinateConverter converter,
                                         Model.ICommentUpdated updateEvt,
                                         ICommentViewObject cacheEntry, float selectionOffset)
        {
            // A cached object hands over its z range, so rebuilding a comment keeps its depth
            // instead of taking a new range from the provider.
            var zRange = cacheEntry == null ? _zValueProvider.GetRange() : cacheEntry.ZValueRange;

            // A new object is always built; the caller removes the cached one.
            var vo = new CommentViewObject(updateEvt, zRange, selectionOffset);
            vo.Build(root, converter);
            return vo;
        }
    }
}
