/*
 * Turns queued annotation feed events into cached annotation view objects. An update event builds
 * or reuses the view object for its id and then refreshes it, and any other event removes that id
 * from the cache. The same cache answers picking by mapping a view object's scene separator back
 * to its picked info, and it is disposed with the renderer.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Velroren.Production.Common.Visualization.Drawing.Impl.Events;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    public class AnnotationRenderer : Renderer<IAnnotationFeed, IAnnotationFeedEvent>
    {
        public static readonly string Annotation = nameof(AnnotationRenderer) + ".Annotation";

        private readonly IAnnotationViewObjectFactory annotationFactory;
        private readonly IRendererCache<IAnnotationViewObject> cache;
        private readonly float selectionOffset;
        private bool isDisposed;

        public AnnotationRenderer(IHeightRange heightRange, float selectionOffset) :
            this(new AnnotationViewObjectFactory(heightRange), new RendererCache<IAnnotationViewObject>(), new ConcurrentQueue<IAnnotationFeedEvent>(), selectionOffset)
        {
        }

        internal AnnotationRenderer(IAnnotationViewObjectFactory annotationFactory, IRendererCache<IAnnotationViewObject> cache, ConcurrentQueue<IAnnotationFeedEvent> requestQueue, float selectionOffset) :
            base(requestQueue)
        {
            this.annotationFactory = annotationFactory;
            this.cache = cache;
            this.selectionOffset = selectionOffset;
        }

        /// <summary>
        /// Passed to every Update call in Render, so a change reaches each annotation with that
        /// annotation's next event.
        /// </summary>
        public bool IsClusterChecked { get; set; }

        public override IEnumerable<IPickedItem> FindObjects(IViewObject viewObject)
        {
            IPickHandle pickHandle;
            // Runs lazily, only when the result is enumerated, and yields at most one item.
            if (cache.TryGetPickHandle(viewObject.GetSoSeparator(), out pickHandle))
                yield return pickHandle.GetPickedInfo();
        }

        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);
            // The flag keeps the cache from being disposed twice, while RendererRemoved still runs
            // on every call.
            if (!isDisposed && isDisposing)
                cache.Dispose();
            isDisposed = true;
            RendererRemoved();
        }

        protected override void Render(IViewObject root, IDrawingCoordinateConverter converter, IAnnotationFeedEvent evt)
        {
            var annotationUpdated = evt as IAnnotationUpdated;
            if (annotationUpdated == null)
            {
                cache.Remove(evt.Id);
                return;
            }

            IAnnotationViewObject viewObject;
            // A new object is built when the id is not cached or the cached object asks for a
            // rebuild for this update. Whatever TryGetViewObject left in viewObject is handed to
            // the factory, and the result replaces the cache entry.
            if (!cache.TryGetViewObject(annotationUpdated.Id, out viewObject) || viewObject.RequiresRebuild(annotationUpdated))
            {
                viewObject = annotationFactory.Create(root, converter, annotationUpdated, viewObject, selectionOffset);
                cache.Replace(annotationUpdated.Id, viewObject);
            }

            // Runs for new, rebuilt and reused objects alike.
            viewObject.Update(annotationUpdated, converter, IsClusterChecked);
        }
    }
}
