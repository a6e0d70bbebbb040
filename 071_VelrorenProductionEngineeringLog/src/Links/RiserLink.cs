namespace Velroren.Production.Engineering.LogicalNetwork.Links
{
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using Northwoods.Go;
	using Velroren.Production.Engineering.Common;
	using Velroren.Production.Engineering.Common.Services;

	/// <summary>
	/// Link drawn as a riser.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class RiserLink : LinkBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RiserLink"/> class.
		/// </summary>
		/// <param name="view">View for paining.</param>
		/// <param name="presentation">Presentation.</param>
		/// <param name="layoutService"> Layout Service for hydraulic and thermal properties</param>
		public RiserLink(Canvas view, IPresentation presentation, INetworkLayoutService layoutService)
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
				using (System.Drawing.Drawing2D.GraphicsPath graphicsPath = this.RealLink.MakePath())
				{
					float scaleToUse = GetDynamicResizeValue(3.0f);
					if (IsCut == true)
					{
						// A cut riser gets a brown line at alpha 125 only while Active. A cut
						// inactive riser gets no line at all.
						if (Active == true)
						{
							using (Pen penMain = new Pen(Color.FromArgb(125, Color.Brown), scaleToUse))
							{
								surface.DrawPath(penMain, graphicsPath);
							}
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

					// Only the line is skipped for a cut inactive riser, so its direction and
					// validation markers are still drawn.
					if (Presentation != null)
					{
						if (IsFlipped == true)
						{
							// Flipped risers swap start and end so the markers point the other
							// way.
							ShowProfileDirection(surface, view, this.Bounds, LinkEnd, LinkStart);
						}
						else
						{
							ShowProfileDirection(surface, view, this.Bounds, LinkStart, LinkEnd);
						}
					}

					if (HasIssues == true)
					{
						DrawValidationRect(ref surface, ref view);
					}
				}
			}

			// Runs even when the link is hidden or the surface is null.
			PaintStatus(surface, view);
        }
    }
}
