namespace Velroren.Production.Engineering.LogicalNetwork.Links
{
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using Northwoods.Go;
	using Velroren.Production.Engineering.Common;
	using Velroren.Production.Engineering.Common.Services;

	/// <summary>
	/// Link drawn as a dashed connector line.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class ConnectorLink : LinkBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ConnectorLink"/> class.
		/// </summary>
		/// <param name="view">View for paining.</param>
		/// <param name="presentation">Presentation.</param>
		/// <param name="layoutService"> Layout Service for hydraulic and thermal properties</param>
		public ConnectorLink(Canvas view, IPresentation presentation, INetworkLayoutService layoutService)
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
					// Connectors pass a base width of 2, while flowlines and risers pass 3, so
					// connectors draw as the thinner line.
					float scaleToUse = GetDynamicResizeValue(2.0f);
					if (IsCut)
					{
						// Cut connectors use gray at alpha 125 of 255, roughly half opacity, so
						// they look faded.
						using (Pen penMain = new Pen(Color.FromArgb(125, Color.Gray), scaleToUse))
						{
							penMain.DashStyle = DashStyle.Dash;
							surface.DrawPath(penMain, graphicsPath);
						}
					}
					else
					{
						Color colourToUse = BaseColor;

						using (Pen penMain = new Pen(colourToUse, scaleToUse))
						{
							penMain.DashStyle = DashStyle.Dash;
							surface.DrawPath(penMain, graphicsPath);
						}
					}

					if (HasIssues == true)
					{
						// Drawn after the line so the validation marker sits on top of it.
						DrawValidationRect(ref surface, ref view);
					}
				}
			}

			// This runs outside the visibility and surface check, so status overlays are painted
			// even when the line is not.
			PaintStatus(surface, view);
        }
	}
}
