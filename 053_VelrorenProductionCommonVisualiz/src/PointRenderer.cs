/*
 * Keeps one point-set node per VisualId and rebuilds or removes it as feed events arrive. A
 * points-updated event converts every model point to OIV, builds a new node, removes any old node
 * for the same id, and stores the new one. Any other event removes that id's node if one exists
 * and otherwise does nothing.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{

	public class PointRenderer : Renderer<IPointsFeed, IPointsFeedEvent>
	{
		private readonly IPointViewObjectFactory _factory;
		private readonly Dictionary<Id, IViewObject> _pointCache;

		public PointRenderer(float renderingZ)
			: this(new PointViewObjectFactory(renderingZ))
		{
		}

		internal PointRenderer(IPointViewObjectFactory factory) : base(new ConcurrentQueue<IPointsFeedEvent>())
		{
			_factory = factory;
			_pointCache = new Dictionary<Id, IViewObject>();
		}

		protected override void Render(IViewObject pointsRoot, IDrawingCoordinateConverter converter, IPointsFeedEvent evt)
		{
			if (evt is IPointsUpdated pointsUpdatedEvent)
			{
				// Cast throws if any element is not a model-space Coordinates2D.
				var points = pointsUpdatedEvent.Points.Cast<Coordinates2D<ModelCT>>()
					.Select(mPoint => converter.ConvertFromModelToOiv(mPoint))
					.ToList();

				// The new node is built before the old one is removed, so for an id updated twice
				// the first node is removed and the second is kept.
				var newRootNode = _factory.Create(pointsRoot, points, pointsUpdatedEvent.Color);

				if(_pointCache.ContainsKey(pointsUpdatedEvent.VisualId))
				{
					_pointCache[pointsUpdatedEvent.VisualId].Remove();
				}
				_pointCache[pointsUpdatedEvent.VisualId] = newRootNode;
			}
			else
			{
				if (!_pointCache.ContainsKey(evt.VisualId))
				{
					return;
				}
				_pointCache[evt.VisualId].Remove();
				_pointCache.Remove(evt.VisualId);
			}
		}


		private bool _isDisposed = false;

		protected override void Dispose(bool isDisposing)
		{
			base.Dispose(isDisposing);

			// Cached nodes are removed only on the first disposing call; the flag is set even when
			// isDisposing is false.
			if (!_isDisposed && isDisposing)
			{
				foreach (var entry in _pointCache)
				{
					entry.Value.Remove();
				}
				_pointCache.Clear();
			}
			_isDisposed = true;

			RendererRemoved();
		}
	}
}
