/*
 * A draggable packer on the wellbore schematic that docks to tubing, sizes itself from the tubular
 * and the volumes at its depth, and creates a packer on a well string. TryDocking decides where
 * the packer sits and sets ID and OD. CalculateBounds reshapes its left and right rectangles when
 * the well head holds two tubing strings, and sets a mid rectangle for dual strings.
 * CalculateDrawing draws a scaled copy of the left shape there. CanCreateItem checks a string's
 * type and depth limits, and CreateWellStringItem writes the packer in a committed transaction.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Velroren.Ocean.UI.WellboreSchematic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using WellHead = Velroren.Production.Engineering.Model.StandardDomain.WellHead;
using Packer = Velroren.Ocean.UI.WellboreSchematic.Packer;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
	public class PackerWellboreItemView : Packer, ICreateWellStringItem
	{
		protected override void TryDocking()
		{
			// In a casing section without tubing, the packer docks through the helper and shows as
			// a small icon, skipping tubular docking.
			if (WellboreItemsHelper.IsPointInSectionWithoutTubingSection(this, DragReferencePoint))
			{
				WellboreItemsHelper.TryDocking(this, DragReferencePoint);
				this.SetItemAsSmallIcon();
				return;
			}

			TryDockingAtTubularItem(TubularType.Tubing);

			// When undocked, the packer has no inner bore, and its OD is 1/75 of the view height
			// converted to a radial distance. Once docked, both diameters are cleared and
			// recomputed from the tubing.
			if (!IsDocked)
			{
				ID = 0;
				OD = Wellbore.Transform.ToRadialDistance(Wellbore.Transform.ViewRect.Height / 75);
			}
			else
			{
				OD = ID = 0;
				InitDockingDiameters();
			}
		}

		protected override void InitDockingDiameters()
		{
			if (TubularString == null || TopDepth < 0)
				return;

			// Of the tubulars at TopDepth, the one with the smallest ID is used. Its inner volume
			// gives the packer's ID.
			var longestUnderlyingTubular = TubularString.TubularItems.GetItemsAtDepth(TopDepth).OrderBy(i => i.ID).FirstOrDefault();
			if (longestUnderlyingTubular == null)
				return;

			longestUnderlyingTubular.GetVolumeAtDepth(TopDepth, out VolumeInfo innerVolume, out _);

			if (innerVolume != null)
				ID = innerVolume.InnerRadius * 2;

			var volumeInfos = Wellbore.GetVolumes(
				TubularString,
				TopDepth,
				longestUnderlyingTubular.BottomDepth,
				false);

			if (!volumeInfos.Any())
				return;

			// OD comes from the outer volume at this tubular's bottom. When the packer's own
			// bottom lies above the inner volume's bottom, the packer's bottom is used instead.
			var volumeDepth = longestUnderlyingTubular.BottomDepth;
			if (innerVolume != null && BottomDepth.AlmostLessThan(innerVolume.BottomDepth))
				volumeDepth = BottomDepth;

			var currentOuterVolume = volumeInfos.FirstOrDefault(v => v.ContainsDepth(volumeDepth));

			if (currentOuterVolume != null)
				OD = currentOuterVolume.OuterRadius * 2;
		}

		protected override void CalculateBounds()
		{
			// Cleared on every recalculation, so a mid section from an earlier position is not
			// drawn once the dual-string case stops applying.
			MidBounds = Rect.Empty;

			base.CalculateBounds();

			if (!WellHead.IsTwoTubingConfiguration())
				return;

			// While the packer is dragged outside the casing, the base bounds are kept unchanged.
			if (IsDragged && !WellboreItemsHelper.IsPointWithinCasing(this, DragReferencePoint))
				return;

			if (WellHead.IsDualString())
			{
				CalculateBoundsForDualString();
			}
			else if (WellHead.IsConcentricTubing())
			{
				CalculateBoundsForConcentric();
			}
		}

		private void CalculateBoundsForDualString()
		{
			var tubularInfo = new DualStringTubularInfo(this);

			if (!tubularInfo.CrossesLongTubing)
				return;

			// When dragged over either tubing, the packer keeps only its left part.
			if (IsDragged)
			{
				if (tubularInfo.IsPointWithinLongTubing(Wellbore, DragReferencePoint)
				    || tubularInfo.IsPointWithinShortTubing(Wellbore, DragReferencePoint))
				{
					RightBounds = Rect.Empty;
					MidBounds = Rect.Empty;
					Bounds = Rect.Union(RightBounds, LeftBounds);
					return;
				}
			}

			// Left based on left long
			var width = Wellbore.Transform.ToDeltaXWellbore(System.Math.Abs(tubularInfo.LeftCasingToLeftLong));
			// The width is the absolute distance from the casing's left wall to the long tubing's
			// left wall, converted to wellbore x units.
			LeftBounds = new Rect(0, 0, width, LeftBounds.Height);

			// When the packer crosses both tubings, it fills three gaps: casing to long tubing,
			// long to short tubing (MidBounds), and short tubing to casing. Bounds unions only the
			// left and right parts.
			if (tubularInfo.CrossesShortTubing)
			{
				// Right based on right short
				width = Wellbore.Transform.ToDeltaXWellbore(System.Math.Abs(tubularInfo.RightShortToRightCasing));
				var x = Wellbore.Transform.ToDeltaXWellbore(tubularInfo.LeftCasingToRightShort);
				RightBounds = new Rect(x, RightBounds.Top, width, RightBounds.Height);

				// Mid based on Right long and left short
				width = Wellbore.Transform.ToDeltaXWellbore(System.Math.Abs(tubularInfo.RightLongToLeftShort));
				x = Wellbore.Transform.ToDeltaXWellbore(tubularInfo.LeftCasingToRightLong);
				MidBounds = new Rect(x, RightBounds.Top, width, RightBounds.Height);
			}
			else
			{
				// Right based on right long
				width = Wellbore.Transform.ToDeltaXWellbore(System.Math.Abs(tubularInfo.RightLongToRightCasing));
				var x = Wellbore.Transform.ToDeltaXWellbore(tubularInfo.LeftCasingToRightLong);
				RightBounds = new Rect(x, RightBounds.Top, width, RightBounds.Height);
			}

			Bounds = Rect.Union(RightBounds, LeftBounds);
		}

		private void CalculateBoundsForConcentric()
		{
			var tubularInfo = new ConcentricTubingTubularInfo(this);

			if (tubularInfo.OuterStringSection == null && tubularInfo.InnerStringSection == null)
				return;

			if (IsDragged)
			{
				if (tubularInfo.IsPointWithinOuterTubing(Wellbore, DragReferencePoint)
				    || tubularInfo.IsPointWithinInnerTubing(Wellbore, DragReferencePoint))
				{
					RightBounds = Rect.Empty;
					MidBounds = Rect.Empty;
					Bounds = Rect.Union(RightBounds, LeftBounds);
					return;
				}
			}

			// Each measure uses the outer string when it is present, else the inner string. No mid
			// part is set for concentric tubing.
			var legLeftWidth = Wellbore.Transform.ToDeltaXWellbore(
				System.Math.Abs(tubularInfo.OuterStringSection != null
					? tubularInfo.LeftCasingToLeftOuter
					: tubularInfo.LeftCasingToLeftInner));
			var rightWidth = Wellbore.Transform.ToDeltaXWellbore(
				System.Math.Abs(tubularInfo.OuterStringSection != null
					? tubularInfo.RightOuterToRightCasing
					: tubularInfo.RightInnerToRightCasing));
			var x = Wellbore.Transform.ToDeltaXWellbore(tubularInfo.OuterStringSection != null
				? tubularInfo.LeftCasingToRightOuter
				: tubularInfo.LeftCasingToRightInner);

			LeftBounds = new Rect(0, 0, legLeftWidth, LeftBounds.Height);
			RightBounds = new Rect(x, RightBounds.Top, rightWidth, RightBounds.Height);

			Bounds = Rect.Union(RightBounds, LeftBounds);
		}

		private Rect MidBounds { get; set; } = Rect.Empty;

		protected override Drawing CalculateDrawing()
		{
			// With no mid section, the base drawing is returned unchanged.
			if (MidBounds.Equals(Rect.Empty))
				return base.CalculateDrawing();

			var group = base.CalculateDrawing() as DrawingGroup;
			if (group == null)
				return base.CalculateDrawing();

			if (!group.Children.Any())
				return base.CalculateDrawing();

			// With empty right bounds and two children, the second child is dropped, leaving only
			// the first.
			if (RightBounds == Rect.Empty && group.Children.Count == 2)
				group.Children.RemoveAt(1);

			var firstChildClone = group.Children.First().Clone();

			var result = new DrawingGroup();
			result.Children.Add(group);

			// The clone of the first child is stretched along x by the ratio of mid width to left
			// width, then moved to MidBounds. For example, a left width of 20 and a mid width of
			// 10 scale x by 0.5.
			var scaleTransform = MidBounds.Width / LeftBounds.Width;
			var boundsTransform = new TransformGroup
			{
				Children =
				{
					new ScaleTransform(scaleTransform, 1, 0, 0),
					new TranslateTransform(MidBounds.X, MidBounds.Y)
				}
			};
			result.Children.Add(new DrawingGroup { Transform = boundsTransform, Children = { firstChildClone } });

			return result;
		}

		public WellHead WellHead { get; set; }
		public bool IsInTailPipe { get; set; }

		public ModelItem CreateWellStringItem(WellString wellString)
		{
			ModelItem newItem;
			using (INuTransaction transaction = NuDataManager.NewTransaction())
			{
				newItem = wellString.CreatePacker(TopDepth);
				transaction.Commit();
			}
			return newItem;
		}

		public bool CanCreateItem(WellString wellString)
		{
			// Only strings with a borehole and a Tubing sections type qualify.
			if (wellString == null || wellString.Borehole == null || wellString.TubingSectionsType != TubingSectionsType.Tubing)
				return false;

			// With a bottom gap, TopDepth must lie outside the gap's interior and not below its
			// maximum tubing section depth. Otherwise, with a well head, the tubing must be valid
			// and TopDepth within the longest string's tubing-only length. Without a well head,
			// any depth is accepted.
			var gap = wellString.Borehole.GetTubingBottomGap();
			if (gap != null)
				return !gap.GapRange.IsWithinExcludingStartEnd(TopDepth) && TopDepth <= gap.MaxTubingSectionDepth;
			if (wellString.Borehole.WellHead != null)
			{
				if (!wellString.Borehole.TubingWellString.IsValidTubing)
					return false;
				return TopDepth <= wellString.Borehole.GetLongestTubingString().CalcTotalLengthTubingOnly();
			}

			return true;
		}
	}
}
