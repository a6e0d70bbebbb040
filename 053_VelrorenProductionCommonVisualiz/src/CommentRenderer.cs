/*
 * Keeps comment view objects in step with a queue of comment feed events. An update event reuses
 * or rebuilds the cached object for its id and then updates it; any other event removes the id.
 * Updates use both the model converter and the host's screen converter. RenderCallback recomputes
 * every comment's bounds from screen coordinates, so area selection, which tests those bounds,
 * reflects the current view and not only the last event. Disposal releases the shared cache.
 */
namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using Model;
    public class CommentRenderer : Renderer<ICommentFeed, ICommentFeedEvent>
    {
        public static readonly string Comment = "CommentRenderer.Comment";
        private readonly ICommentViewObjectFactory _commentFactory;
        private readonly IRendererCache<ICommentViewObject> _cache;
        private readonly float _selectionOffset;
        private bool _isDisposed;
        /// <summary>
        /// Wires default collaborators: a factory using the given height range, an empty cache and
        /// a fresh request queue for the base renderer.
        /// </summary>
        public CommentRenderer(IHeightRange heightRange, float selectionOffset) : this(new CommentViewObjectFactory(heightRange),
                                                                                       new
                                                                                           RendererCache
                                                                                           <ICommentViewObject>(),
                                                                                       new
                                                                                           ConcurrentQueue
                                                                                           <ICommentFeedEvent>(),
                                                                                       selectionOffset)
        {
        }
        internal CommentRenderer(ICommentViewObjectFactory commentFactory, IRendererCache<ICommentViewObject> cache,
                                ConcurrentQueue<ICommentFeedEvent> requestQueue, float selectionOffset) : base(requestQueue)
        {
            _commentFactory = commentFactory;
            _cache = cache;
            _selectionOffset = selectionOffset;
        }
        /// <summary>
        /// Passed to a comment on each update, so a change reaches a comment only when its next
        /// update event is rendered.
        /// </summary>
        public bool IsClusterChecked { get; set; }
        /// <summary>
        /// Iterator that yields at most one pick, looked up by the view object's separator node.
        /// </summary>
        public override IEnumerable<IPickedItem> FindObjects(IViewObject viewObject)
        {
            IPickHandle pickHandle;
            if (_cache.TryGetPickHandle(viewObject.GetSoSeparator(), out pickHandle))
            {
                yield return pickHandle.GetPickedInfo();
            }
        }
        public override IEnumerable<IPickedItem> FindObjects(
            Velroren.Production.Common.Visualization.Primitives.IBounds
                <Velroren.Production.Common.Visualization.Primitives.Coordinates2D<Velroren.Production.Common.Visualization.Primitives.ModelCT>
                > bound)

        {
            // Comments are matched by their Bounds, which RenderCallback keeps current in screen
            // terms.
            return _cache.GetViewObjects()
                         .Where(
                             c =>
                                 Velroren.Production.Common.Visualization.Primitives.CoordinatesBounds.Contains2D(bound,
                                                                                                             c
                                                                                                                 .Bounds))
                         .Select(item => item.CreatePick());
        }
        public override void RenderCallback(IDrawingCoordinateConverter converter)
        {
            // Snapshot the cache; with no comments there is nothing to refresh.
            var comments = _cache.GetViewObjects()
                                 .ToList();
            if (!comments.Any())
            {
                return;
            }
            foreach (var comment in comments)
            {
                // Uses Host.ScreenConverter instead of the converter argument, since the bounds
                // depend on the screen mapping.
                comment.UpdateBounds(Host.ScreenConverter);
            }
        }
        protected override void Dispose(bool isDisposing)
        {
            // The cache is disposed once, and only on explicit disposal; RendererRemoved runs on
            // every call.
            base.Dispose(isDisposing);
            if (!_isDisposed && isDisposing)
            {
                _cache.Dispose();
            }
            _isDisposed = true;
            RendererRemoved();
        }
        protected override void Render(IViewObject root, IDrawingCoordinateConverter converter, ICommentFeedEvent evt)
        {
            // Only ICommentUpdated carries data; any other event removes its id.
            var updEvt = evt as ICommentUpdated;
            if (updEvt == null)
            {
                _cache.Remove(evt.Id);
            }
            else
            {
                ICommentViewObject vobj;
                if (!_cache.TryGetViewObject(updEvt.Id, out vobj) || vobj.RequiresRebuild(updEvt))
                {
                    // The factory receives the root and converter and places the object itself,
                    // with no separate Build step. It also receives the previous object, which is
                    // null on a cache miss.
                    vobj = _commentFactory.Create(root, converter, updEvt, vobj, _selectionOffset );
                    _cache.Replace(updEvt.Id, vobj);
                }
                // Runs for new and reused objects alike, passing the current IsClusterChecked
                // value.
                vobj.Update(updEvt,
                            converter,
                            Host.ScreenConverter,
                            IsClusterChecked );
            }
        }
    }
}
