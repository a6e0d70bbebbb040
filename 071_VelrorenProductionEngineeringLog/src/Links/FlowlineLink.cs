namespace Velroren.Production.Engineering.LogicalNetwork.Links
{
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using Northwoods.Go;
	using Velroren.Production.Engineering.Common;
	using Velroren.Production.Engineering.Common.Services;

	/// <summary>
	/// Link drawn as a flowline.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class FlowlineLink : LinkBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FlowlineLink"/> class.
		/// </summary>
		/// <param name="view">View for paining.</param>
		/// <param name="presentation">Presentation.</param>
		/// <param name="layoutService"> Layout Service for hydraulic and thermal properties</param>
		public FlowlineLink(Canvas view, IPresentation presentation, INetworkLayoutService layoutService)
			: base(view, presentation, layoutService)
		{
		}

		/// <summary>
		/// Paints the link.
		/// </summary>
		/// <param name="surface">The surface.</param>
		/// <param name="view">The GoView that the object is being included in.</param>
		public override void Paint(Graphics surface, GoView view)
		{
			base.Paint(surface, view);
			
			if (Visible && surface != null)
			{
				using (GraphicsPath graphicsPath = RealLink.MakePath())
				{
					// Flowlines pass a base width of 3, thicker than the 2 used by connectors, and
					// the pen stays solid.
					float scaleToUse = GetDynamicResizeValue(3.0f);
					if (IsCut == true)
					{
						// Cut flowlines use gray at alpha 125 of 255, roughly half opacity.
						using (Pen penMain = new Pen(Color.FromArgb(125, Color.Gray), scaleToUse))
						{
							surface.DrawPath(penMain, graphicsPath);
						}
					}
					else
					{
						Color colourToUse = BaseColor;

						using (Pen penMain = new Pen(colourToUse, scaleToUse))
						{
							surface.DrawPath(penMain, graphicsPath);
						}
					}

					// Without a presentation, no direction markers are drawn.
					if (Presentation != null)
					{
						// A flipped link passes its end as the start, so the markers point from
						// LinkEnd toward LinkStart.
						if (IsFlipped == true)
						{
							ShowProfileDirection(surface, view, Bounds, LinkEnd, LinkStart);
						}
						else
						{
							ShowProfileDirection(surface, view, Bounds, LinkStart, LinkEnd);
						}
					}

					if (HasIssues == true)
					{
						DrawValidationRect(ref surface, ref view);
					}
				}
			}

			// Called even when the link is hidden or the surface is null.
			PaintStatus(surface, view);
        }
    }
}
