/*
 * Paints a wellbore's vertical view along its trajectory. The view goes through a VisualBrush onto
 * tessellated triangles, each drawn under its own transform, and annotation and brush-group items
 * that cross the viewport's side edges are painted again. Tooltips are driven by hand: mouse moves
 * hit-test the wellbore, a show timer opens the hit item's tooltip after a delay, and a hide timer
 * closes it. The mouse handler, both tick handlers and HideToolTip share hitItem and the timers.
 */
namespace Velroren.Ocean.UI.WellboreSchematic
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using System.Windows.Input;
	using System.Windows.Threading;

	internal class WellboreTrajectoryView : FrameworkElement
	{
		private readonly Wellbore wellbore;
		private readonly DispatcherTimer timerShow;
		private readonly DispatcherTimer timerHide;
		private Point position;
		private FrameworkElement hitItem;
		private readonly VisualBrush visualBrush = new VisualBrush();
		private readonly ToolTip ownToolTip = new ToolTip();

		internal WellboreTrajectoryView(Wellbore wb)
		{
			this.wellbore = wb;

			this.ToolTip = this.ownToolTip;

			this.visualBrush = new VisualBrush
			{
				Visual = this.wellbore.VerticalView,
				ViewboxUnits = BrushMappingMode.Absolute,
				ViewportUnits = BrushMappingMode.Absolute
			};
			// Cached brush content is reused while the render scale stays between half and double;
			// outside that range it is rendered again.
			RenderOptions.SetCacheInvalidationThresholdMinimum(this.visualBrush, 0.5);
			RenderOptions.SetCacheInvalidationThresholdMaximum(this.visualBrush, 2.0);
			RenderOptions.SetCachingHint(this.visualBrush, CachingHint.Cache);
			RenderOptions.SetEdgeMode(this, EdgeMode.Aliased);

			this.timerShow = new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Normal, dispatcherTimerShow_Tick, this.Dispatcher);
			this.timerHide = new DispatcherTimer(new TimeSpan(0, 0, 5), DispatcherPriority.Normal, dispatcherTimerHide_Tick, this.Dispatcher);
			// The DispatcherTimer constructor that takes a callback starts the timer, so the show
			// timer is turned off here until a mouse move arms it.
			this.timerShow.IsEnabled = false;
		}

		protected override void OnRender(DrawingContext drawingContext)
		{
			if (!this.wellbore.IsTrajectoryView)
			{
				return;
			}

			// Draw main trajectory
			var r = this.wellbore.Transform.Viewport;
			// Inflate grows every side, so a viewport of 0,0,500,800 with a top margin of 20
			// becomes -1000,-20,2500,840. Viewbox and Viewport are equal, so the view maps one to
			// one in absolute units.
			r.Inflate(1000, this.wellbore.Margin.Top);
			this.visualBrush.Viewbox = r;
			this.visualBrush.Viewport = r;

			if (this.wellbore.IsSideTrack)
			{
				this.wellbore.Transform.TesselateSidetrack(this.wellbore.Anchor, 10);
			}
			else
			{
				this.wellbore.Transform.Tesselate(this.wellbore.Trajectory, 10);
			}

			this.wellbore.Transform.OptimizeTesselation(true);
			foreach (var t in this.wellbore.Transform.TransformTriangles2D)
			{
				// Each triangle has its own transform, and the matching Pop keeps the transform
				// stack balanced.
				drawingContext.PushTransform(t.Transform);
				drawingContext.DrawGeometry(
					this.visualBrush,
					this.wellbore.IsGridVisible ? new Pen(Brushes.Red, 1) : null,
					t.Geometry);
				drawingContext.Pop();
			}

			// Draw annotations
			foreach (var item in this.wellbore.AnnotationItems)
			{
				// Only items that run past the right edge or start left of the left edge are
				// redrawn. With Right 500, an item at X 450 that is 80 wide reaches 530 and
				// qualifies.
				if (item.Location.X + item.Bounds.Width > this.wellbore.Transform.Viewport.Right ||
				    item.Location.X < this.wellbore.Transform.Viewport.Left)
				{
					double maxWidth;
					drawingContext.PushTransform(this.wellbore.Transform.GetTrajectoryViewTransform(item.Location.Y, out maxWidth));

					var r3 = VisualTreeHelper.GetDescendantBounds(item);
					if (!r3.IsEmpty)
					{
						// Descendant bounds are relative to the item, so its Location shifts them
						// into view coordinates.
						r3.X += item.Location.X;
						r3.Y += item.Location.Y;
						drawingContext.DrawRectangle(this.visualBrush, null, r3);
					}

					drawingContext.Pop();
				}
			}

			// Repeats the annotation pass for brush-group items.
			foreach (var item in this.wellbore.BrushGroupItems)
			{
				if (item.Location.X + item.Bounds.Width > this.wellbore.Transform.Viewport.Right ||
				    item.Location.X < this.wellbore.Transform.Viewport.Left)
				{
					double maxWidth;
					drawingContext.PushTransform(this.wellbore.Transform.GetTrajectoryViewTransform(item.Location.Y, out maxWidth));

					var r3 = VisualTreeHelper.GetDescendantBounds(item);
					if (!r3.IsEmpty)
					{
						r3.X += item.Location.X;
						r3.Y += item.Location.Y;
						drawingContext.DrawRectangle(this.visualBrush, null, r3);
					}

					drawingContext.Pop();
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			this.position = e.GetPosition(this.wellbore);

			object hitItem = this.wellbore.HitTest(this.position);
			// A new target closes any open tooltip first. HideToolTip clears hitItem, which is
			// then set to the new hit.
			if (hitItem != this.hitItem)
			{
				this.HideToolTip();
				this.hitItem = hitItem as FrameworkElement;
			}

			if (this.timerShow.IsEnabled)
			{
				this.timerShow.Stop();
			}

			if (this.hitItem != null && this.hitItem.ToolTip != null)
			{
				// The initial show delay in milliseconds is cut to whole seconds, with a floor of
				// one: 500 gives 1 second and 2500 gives 2.
				this.timerShow.Interval = new TimeSpan(0, 0, Math.Max(ToolTipService.GetInitialShowDelay(this.hitItem) / 1000, 1));
				this.timerShow.Start();
			}

			((UIElement)this.ToolTip).Visibility = this.hitItem == null || this.hitItem.ToolTip == null ?
				Visibility.Hidden :
				Visibility.Visible;

			base.OnMouseMove(e);
		}

		private void dispatcherTimerShow_Tick(object sender, EventArgs e)
		{
			// Stopping here makes the show timer fire once for each time it is armed.
			if (this.timerShow.IsEnabled)
			{
				this.timerShow.Stop();
			}

			if (this.hitItem == null || this.hitItem.ToolTip == null)
			{
				return;
			}

			if (this.hitItem.ToolTip is ToolTip)
			{
				// A ToolTip instance supplied by the item replaces this element's own; any other
				// value becomes the content of this element's own tooltip.
				this.ToolTip = this.hitItem.ToolTip;
			}
			else
			{
				this.ToolTip = this.ownToolTip;
				((ToolTip)this.ToolTip).Content = this.hitItem.ToolTip;
				((UIElement)this.ToolTip).InvalidateMeasure();
			}

			((ToolTip)this.ToolTip).IsOpen = false;
			// The tooltip is closed before the placement is set and reopened afterwards, so it
			// opens at the mouse.
			ToolTipService.SetPlacement(this, System.Windows.Controls.Primitives.PlacementMode.Mouse);
			((ToolTip)this.ToolTip).IsOpen = true;

			// The show duration is also cut to whole seconds, so 5000 milliseconds gives 5.
			this.timerHide.Interval = new TimeSpan(0, 0, ToolTipService.GetShowDuration(this.hitItem) / 1000);
			this.timerHide.Start();
		}

		private void dispatcherTimerHide_Tick(object sender, EventArgs e)
		{
			this.HideToolTip();
		}

		private void HideToolTip()
		{
			if (this.timerHide.IsEnabled)
			{
				this.timerHide.Stop();
			}

			// Only a ToolTip instance can be closed through IsOpen.
			if (this.ToolTip != null && this.ToolTip is ToolTip)
			{
				((ToolTip)this.ToolTip).IsOpen = false;
			}

			this.hitItem = null;
		}
	}
}
