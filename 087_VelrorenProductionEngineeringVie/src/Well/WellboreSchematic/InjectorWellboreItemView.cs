/*
 * Draws an injector, or a pump shape, on the wellbore schematic, and turns the item's placement
 * into an injector on a well string. The constructor picks the stencil shape from the view and the
 * active flag. Docking, validation and creation all work from TopDepth: CanCreateItem tests
 * whether a string accepts the item at that depth, and CreateWellStringItem builds it inside a
 * committed transaction.
 */
using System.Windows;
using Velroren.Ocean.UI.WellboreSchematic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
	public sealed class InjectorWellboreItemView : ExtendedGenericDownholeItem
	{
		public InjectorWellboreItemView(WellboreItemView view = WellboreItemView.Injection, bool active = true)
		{
			VerticalAlignment = VerticalAlignment.Top;
			DockVolumeType = DockVolumeType.Annulus;
			DockTubularType = TubularType.TubingString;

			View = view;

			if (view == WellboreItemView.Injection)
			{
				StencilName = "Wellbore Schematic Stencils";
				ShapeName = active ? "Injector Active" : "Injector Inactive";
				Shape = this.GetShapeFromStencilNameAndShapeName();
				// Injection shapes are centred, replacing the Top alignment set above, while the
				// pump branch keeps Top.
				VerticalAlignment = VerticalAlignment.Center;
			}
			else
			{
				ShapeName = "CT Pump";
				StencilName = "Submersible Pumps";
				Shape = this.GetShapeFromStencilNameAndShapeName();
				// The pump has one shape for both states, so an inactive pump is marked by a red
				// background instead.
				if (!active)
					Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 0));
			}
		}

		protected override void TryDocking()
		{
			// Dropped between the outer and inner concentric tubing, the item shrinks to a small
			// icon and is detached from any tubular string instead of docking normally.
			if (IsConcentricTubing && new ConcentricTubingTubularInfo(this).IsPointBetweenOuterAndInner(Wellbore, DragReferencePoint))
			{
				this.SetItemAsSmallIcon();
				this.SetTubularString(null);
			}
			else
			{
				base.TryDocking();
			}
		}

		public override ModelItem CreateWellStringItem(WellString wellString)
		{
			ModelItem newItem;
			using (INuTransaction transaction = NuDataManager.NewTransaction())
			{
				newItem = wellString.CreateInjector(TopDepth);
				transaction.Commit();
			}
			return newItem;
		}

		public override bool CanCreateItem(WellString wellString)
		{
			// Where both concentric strings cover TopDepth, only the inner string may take the
			// injector. Otherwise the string must be a tubing string whose tubing or tail pipe
			// reaches that depth.
			if (wellString.IsConcentricTubing && new WellStringLengthHelper(wellString.Borehole).IsDepthWithinBothTubing(TopDepth))
			{
				return wellString.IsInnerString;
			}
			return wellString.IsTubingString && new WellStringLengthHelper(wellString.Borehole).IsDepthWithinTubingOrTailPipe(TopDepth);
		}
	}
}
