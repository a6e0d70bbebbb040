/*
 * Extension helpers let the wellbore schematic attach items to tubular strings, find tubulars at a
 * measured depth, hit-test screen points against tubing, tail pipe and casing, and size a dropped
 * item. TubularString and Location on BaseWellboreItem are set through reflection, with both
 * properties looked up once in the static constructor. TryDocking drives a drop. It clears the
 * item's string, finds the tubing string under the point with
 * FindTubularStringFromDraggedItemPosition, attaches it, turns the point's Y into a depth, and
 * copies the size of the tubing at that depth, or shrinks the item to a small icon when nothing is
 * hit. Screen points go through item.Wellbore.Transform, where world Y is the measured depth.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using Velroren.Ocean.UI.WellboreSchematic;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Collections.Generic;
using Rect = System.Windows.Rect;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    public static class WellboreItemsHelper
    {
        /// <summary>
        /// Looked up with both public and non-public binding flags; if the property is not found
        /// this stays null and the setters below return without doing anything.
        /// </summary>
        private static readonly PropertyInfo TubularStringPropertyInfo;
        private static readonly PropertyInfo LocationPropertyInfo;
        /// <summary>
        /// Reference OD that shape geometry bounds correspond to; SetOpacityMask scales the bounds
        /// by the outer tubing's PrimaryOD divided by this value.
        /// </summary>
        private static readonly double DefaultODForGeometry = 0.127;
        /// <summary>
        /// Opacity of the gray brush used for the inner-string band of the mask.
        /// </summary>
        private static readonly double DimOpacityForShape = 0.3;

        static WellboreItemsHelper()
        {
            TubularStringPropertyInfo = typeof(BaseWellboreItem).GetProperty("TubularString", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            LocationPropertyInfo = typeof(BaseWellboreItem).GetProperty("Location", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        }

        /// <summary>
        /// Passing no argument detaches the item, since the default is null.
        /// </summary>
        public static void SetTubularString(this BaseWellboreItem item, TubularString tubularString = null)
        {
            if (TubularStringPropertyInfo == null)
                return;
            TubularStringPropertyInfo.SetValue(item, tubularString);
        }

        /// <summary>
        /// Uses the offset entry with the greatest depth: offsets ordered by Depth, last one taken,
        /// negated, then converted to a schematic X delta. Example: entries at depth 100 → 0.05 and
        /// 500 → 0.1 give -0.1 before conversion. Returns 0 when there is no string or no offsets.
        /// </summary>
        public static double Offset(this BaseWellboreItem item)
        {
            double offset = 0;
            if (item.TubularString != null && item.TubularString.Offsets.Any())
            {
                offset = item.TubularString.Offsets.OrderBy(o => o.Depth).Last().Offset * -1; // convert from pipesim offsets to schematic offsets
                offset = item.Wellbore.Transform.ToDeltaXWellbore(offset);
            }
            return offset;
        }

        /// <summary>
        /// Each call adds Offset() to the current Location.X, so repeated calls accumulate the
        /// shift; Y is kept.
        /// </summary>
        public static void CalculateLocationForTailPipe(this BaseWellboreItem item)
        {
            if (LocationPropertyInfo == null)
                return;
            Point tubularItemLocation = new Point(item.Location.X + item.Offset(), item.Location.Y);
            LocationPropertyInfo.SetValue(item, tubularItemLocation);
        }

        /// <summary>
        /// Open hole counts as casing here, so open-hole strings also take part in
        /// FindCasingTubularAtDepth.
        /// </summary>
        public static bool IsCasing(this TubularString tubularString)
        {
            return tubularString.TubularType == TubularType.OpenHole || tubularString.TubularType == TubularType.Casing;
        }

        /// <summary>
        /// Leaves any existing mask untouched unless setOpacityMask is true, a wellbore is given,
        /// and the well has both an outer tubing and an inner tubing string with a PrimaryOD that
        /// is neither NaN nor almost zero.
        /// </summary>
        public static void SetOpacityMask(this BaseWellboreItem item, Wellbore wellBore = null, bool setOpacityMask = false, Shape targetShape = null)
        {
            if (!setOpacityMask || wellBore == null)
                return;
            var dualTubing = wellBore.TubularStrings.FirstOrDefault(t => t.IsTubing && !t.IsInnerString);
            var dualTubingInner = wellBore.TubularStrings.FirstOrDefault(t => t.IsTubing && t.IsInnerString);
            if (dualTubing == null || dualTubingInner == null ||
               dualTubing.PrimaryOD.IsNaNOrAlmostZero() || dualTubingInner.PrimaryOD.IsNaNOrAlmostZero())
                return;
            var shape = targetShape ?? item.Shape;
            var geoBounds = shape.GetGeometryBounds();
            // Scales the geometry bounds from the reference OD to the outer tubing's real OD.
            var scale = dualTubing.PrimaryOD / WellboreItemsHelper.DefaultODForGeometry;
            var width = geoBounds.Width * scale;
            var height = geoBounds.Height * scale;
            var widthInner = width * dualTubingInner.PrimaryOD / dualTubing.PrimaryOD;
            // Worked example: bounds width 10 with outer OD twice the reference gives width 20;
            // inner OD half the outer gives widthInner 10 and deltaLength 5, so strips of width 5
            // sit on each side of a 10-wide inner band starting at x 5.
            var deltaLength = (width - widthInner) / 2;
            var innerRect = new RectangleGeometry { Rect = new Rect(deltaLength, geoBounds.Top, widthInner, height) };
            var rectLeft = new RectangleGeometry();
            rectLeft.Rect = new Rect(geoBounds.Left, geoBounds.Top, deltaLength, height);
            var rectRight = new RectangleGeometry();
            rectRight.Rect = new Rect(widthInner + deltaLength, geoBounds.Top, deltaLength, height);
            var shapeGeo = new GeometryGroup();
            shapeGeo.Children.Add(rectLeft);
            shapeGeo.Children.Add(rectRight);

            // In an opacity mask only alpha counts, so the black side strips keep the item fully
            // visible while the gray band at 0.3 opacity dims the item where the inner string
            // sits.
            var aGray = new SolidColorBrush(Colors.Gray);
            aGray.Opacity = DimOpacityForShape;

            var aPen = new Pen(Brushes.Black, 0.1);
            var kiterDrawing = new GeometryDrawing(aGray, aPen, innerRect);
            var shapeDrawing = new GeometryDrawing(Brushes.Black, aPen, shapeGeo);
            var kiterAndBackDrawing = new DrawingGroup();
            kiterAndBackDrawing.Children.Add(kiterDrawing);
            kiterAndBackDrawing.Children.Add(shapeDrawing);
            // With Stretch.None, top-left alignment and tiling, the drawing keeps its computed
            // size and repeats across the item instead of being stretched to fit it.
            var masker = new DrawingBrush
            {
                Drawing = kiterAndBackDrawing,
                ViewboxUnits = BrushMappingMode.RelativeToBoundingBox,
                AlignmentX = AlignmentX.Left,
                AlignmentY = AlignmentY.Top,
                TileMode = TileMode.Tile,
                Stretch = Stretch.None
            };

            item.OpacityMask = masker;
        }

        /// <summary>
        /// Casing has no branch in FindTubularAtDepth and falls into its throwing default; casing
        /// lookups go through FindCasingTubularAtDepth.
        /// </summary>
        public enum FindTubularType
        {
            Casing,
            Tubing,
            ShortTubing,
            OuterTubing,
            TailPipe
        }

        /// <summary>
        /// Picks one string for the requested type, then walks its Tubular items from smallest
        /// inner radius up and returns the first whose span TopDepth to TopDepth + Length contains
        /// md. Returns null when no string matches or no item covers md.
        /// </summary>
        public static Tubular FindTubularAtDepth(this BaseWellboreItem item, FindTubularType findType, double md)
        {
            TubularString tubularString;
            switch (findType)
            {
                case FindTubularType.Tubing:
                case FindTubularType.TailPipe:
                    // Because && binds tighter than ||, this matches tubing that is not short dual
                    // tubing, or any inner string; the first in list order wins.
                    tubularString = item.Wellbore.TubularStrings.FirstOrDefault(t => t.IsTubing && !t.IsShortDualTubing || t.IsInnerString);
                    break;
                case FindTubularType.ShortTubing:
                    tubularString = item.Wellbore.TubularStrings.FirstOrDefault(t => t.IsShortDualTubing);
                    break;
                case FindTubularType.OuterTubing:
                    tubularString = item.Wellbore.TubularStrings.FirstOrDefault(t => t.IsTubing && !t.IsInnerString);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(findType), findType, null);
            }

            if (tubularString == null)
                return null;
            // Ordering by inner radius means that when several items cover md, the narrowest bore
            // is returned.
            var orderedTubulars = tubularString.TubularItems.OfType<Tubular>().OrderBy(t => t.InnerRadius);
            foreach (var tubular in orderedTubulars)
            {
                // Tail pipe views are skipped for every type except TailPipe, which is the only
                // difference between the Tubing and TailPipe lookups.
                if (findType == FindTubularType.TailPipe || !(tubular is TailTubingWellboreItemView))
                {
                    var range = new DoubleRange(tubular.TopDepth, tubular.TopDepth + tubular.Length);
                    if (range.IsWithin(md))
                        return tubular;
                }
            }
            return null;
        }

        /// <summary>
        /// Gathers every Tubular covering md from all casing and open-hole strings, then orders
        /// them by inner radius; outerBoundary gets the smallest inner radius and innerBoundary the
        /// largest. Both are null when nothing covers md.
        /// </summary>
        public static (Tubular outerBoundary, Tubular innerBoundary) FindCasingTubularAtDepth(this BaseWellboreItem item, double md)
        {
            var casings = item.Wellbore.TubularStrings.Where(t => t.IsCasing());
            if (!casings.Any())
                return (null, null);
            var tubulars = new List<Tubular>();
            foreach (var casing in casings)
            {
                var ts = casing.TubularItems.OfType<Tubular>();
                foreach (var tubular in ts)
                {
                    var range = new DoubleRange(tubular.TopDepth, tubular.TopDepth + tubular.Length);
                    if (range.IsWithin(md))
                        tubulars.Add(tubular);
                }
            }
            if (tubulars.Count == 0)
                return (null, null);
            var orderedTubulars = tubulars.OrderBy(t => t.InnerRadius);
            return (orderedTubulars.FirstOrDefault(), orderedTubulars.LastOrDefault());
        }

        /// <summary>
        /// Returns false without changes if the TubularString property could not be resolved.
        /// </summary>
        public static bool TryDocking(this BaseWellboreItem item, Point position)
        {
            if (TubularStringPropertyInfo == null)
                return false;
            // Detaching first means a failed lookup leaves the item with no string.
            item.SetTubularString(null);
            var (tubularString, isInTailPipe) = item.Wellbore.FindTubularStringFromDraggedItemPosition(position);
            if (tubularString == null)
            {
                item.SetItemAsSmallIcon();
                return false;
            }
            item.SetTubularString(tubularString);
            if (item.TubularString == null)
                return false;

            if (item is ICreateWellStringItem creatorItem)
                creatorItem.IsInTailPipe = isInTailPipe;
            // The item's top depth is the depth at the drop point's screen Y.
            item.TopDepth = item.Wellbore.Transform.ToDepth(position.Y);
            item.TubularString.TubularItems.GetItemAtDepth(item.TopDepth, out var tubing, out var blockingTubing);
            // A blocking tubing at the depth takes priority over the plain tubing for sizing; when
            // neither exists the method returns false, though the string and depth stay set.
            if (blockingTubing != null)
                SetIDAndOD(item, blockingTubing);
            else if (tubing != null)
                SetIDAndOD(item, tubing);
            else
                return false;
            return true;
        }

        /// <summary>
        /// Marks the item as undocked: ID 0 and an OD equal to 1/75 of the view height converted to
        /// a radial distance, e.g. a view height of 750 passes 10 to ToRadialDistance.
        /// </summary>
        public static void SetItemAsSmallIcon(this BaseWellboreItem item)
        {
            item.ID = 0;
            item.OD = item.Wellbore.Transform.ToRadialDistance(item.Wellbore.Transform.ViewRect.Height / 75);
        }

        /// <summary>
        /// FloatCollar and BridgePlug copy both OD and ID of the tubing; every other item gets OD
        /// equal to the tubing's ID and ID 0, so it fills the bore.
        /// </summary>
        private static void SetIDAndOD(BaseWellboreItem item, BaseWellboreItem tubingItem)
        {
            if (item is FloatCollar || item is BridgePlug)
            {
                item.OD = tubingItem.OD;
                item.ID = tubingItem.ID;
            }
            else
            {
                item.OD = tubingItem.ID;
                item.ID = 0;
            }
        }

        /// <summary>
        /// Chooses the casing at the item's TopDepth, not at the point's depth, using the one with
        /// the largest inner radius. Builds a one-pixel X span from the point toward the centre:
        /// one pixel left when world X is positive, otherwise one pixel right. Then tests it for
        /// overlap with minus to plus that casing's OuterRadius.
        /// </summary>
        public static bool IsPointWithinCasing(this BaseWellboreItem item, Point position)
        {
            var casingTubular = item.FindCasingTubularAtDepth(item.TopDepth).innerBoundary;

            if (casingTubular == null)
                return false;

            var wellbore = item.Wellbore;
            var worldPosition = wellbore.Transform.ToWorld(position);
            var secondPosition = position.X + 1;
            if (worldPosition.X.AlmostGreaterThan(0))
                secondPosition = position.X - 1;
            var secondWorldPosition = wellbore.Transform.ToWorld(new Point(secondPosition, position.Y));
            var dWellbore = new DoubleRange(-casingTubular.OuterRadius, casingTubular.OuterRadius);
            return dWellbore.Overlap(new DoubleRange(worldPosition.X, secondWorldPosition.X));
        }

        public static bool IsPointInTailPipe(this BaseWellboreItem item, Point position)
        {
            var tubingString = item.Wellbore.TubularStrings.FirstOrDefault(t => t.IsTubing && !t.IsShortDualTubing);
            // the well doesn't have a tubing string
            if (tubingString == null)
                return false;
            // World Y is the measured depth; only tubular views flagged as tail pipe sections in
            // the first non-short tubing string are checked.
            var worldPosition = item.Wellbore.Transform.ToWorld(position);
            var weightDepth = worldPosition.Y;
            foreach (var tubular in tubingString.TubularItems.OfType<Tubular>())
            {
                if (tubular is BaseTubingWellboreItemView tubingWellbore && tubingWellbore.IsTailPipeSection)
                {
                    var range = new DoubleRange(tubular.TopDepth, tubular.TopDepth + tubular.Length);
                    if (range.IsWithin(weightDepth))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The main-tubing check only gates the call; the result is true for a hit in any tubing
        /// string that is not short dual tubing, tail pipe included, since the tail-pipe flag is
        /// discarded.
        /// </summary>
        public static bool IsPointInMainTubingWithTailPipe(this BaseWellboreItem item, Point position)
        {
            var mainTubingString = item.Wellbore.TubularStrings.FirstOrDefault(t => t.IsTubing && !t.IsShortDualTubing);
            // the well doesn't have a tubing string
            if (mainTubingString == null)
                return false;
            var (tubularString, _) = item.Wellbore.FindTubularStringFromDraggedItemPosition(position);
            return tubularString != null && tubularString.IsShortDualTubing == false;
        }

        public static bool IsPointInLongTubingBendedSection(this BaseWellboreItem item, Point position)
        {
            if (item.Wellbore == null)
                return false;
            var worldPosition = item.Wellbore.Transform.ToWorld(position);
            var depth = worldPosition.Y;
            // Passes excludeStartEnd false, so depths at the ends of the bending range also count
            // here.
            return IsDepthInLongTubingBendedSection(item, depth, false);
        }

        public static bool IsDepthInLongTubingBendedSection(this BaseWellboreItem item, double depth, bool excludeStartEnd = true)
        {
            var mainTubingString = item.Wellbore.TubularStrings.FirstOrDefault(t => t.IsTubing && !t.IsShortDualTubing);
            // Only a PipesimTubularString can report a bending range; any other string type gives
            // false.
            if (!(mainTubingString is PipesimTubularString tubingString))
                return false;
            return tubingString.InLongTubingBendingRange(depth, excludeStartEnd);
        }

        /// <summary>
        /// True only when none of the four tubing lookups finds a tubular at the point's depth;
        /// Casing is left out because FindTubularAtDepth throws for it.
        /// </summary>
        public static bool IsPointInSectionWithoutTubingSection(this BaseWellboreItem item, Point position)
        {
            var worldPosition = item.Wellbore.Transform.ToWorld(position);
            var md = worldPosition.Y;
            var findTubingTypeForChecking = new List<FindTubularType>
            {
                FindTubularType.Tubing,
                FindTubularType.TailPipe,
                FindTubularType.OuterTubing,
                FindTubularType.ShortTubing,
            };
            return findTubingTypeForChecking.All(findType => item.FindTubularAtDepth(findType, md) == null);
        }

        /// <summary>
        /// Screen-space hit test over tubing strings in list order, returning the first string
        /// whose item bore contains the point, plus whether that item is a tail pipe. Returns null
        /// and false when nothing is hit.
        /// </summary>
        private static (TubularString tubularString, bool isTailPipe) FindTubularStringFromDraggedItemPosition(this Wellbore wellbore, Point position)
        {
            foreach (var tubularString in wellbore.TubularStrings.Where(t => t.IsTubing))
            {
                foreach (var tubularItem in tubularString.TubularItems)
                {
                    var isTailPipe = tubularItem is TailTubingWellboreItemView;
                    var xOffset = 0.0;
                    // Tail pipe items ignore the string's offsets and stay centred.
                    if (tubularString.Offsets.Any() && !isTailPipe)
                        xOffset = tubularString.Offsets.GetOffsetAtDepth(tubularItem.TopDepth);

                    // Bore edges are the offset position plus and minus the inner radius, all in
                    // schematic units.
                    xOffset = wellbore.Transform.ToXWellbore(xOffset);
                    var xMax = wellbore.Transform.ToDeltaXWellbore(tubularItem.InnerRadius) + xOffset;
                    var xMin = wellbore.Transform.ToDeltaXWellbore(-tubularItem.InnerRadius) + xOffset;
                    var depthMin = wellbore.Transform.ToYWellbore(tubularItem.TopDepth);
                    var depthMax = wellbore.Transform.ToYWellbore(tubularItem.TopDepth + tubularItem.Length);
                    // Tail pipe and short dual tubing use a fixed rectangle built from the offset
                    // at the item's top depth.
                    if (isTailPipe || tubularString.IsShortDualTubing)
                    {
                        var rect = new Rect(new Point(xMin, depthMin), new Point(xMax, depthMax));
                        if (rect.Contains(position))
                            return (tubularString, isTailPipe);
                    }
                    else
                    {
                        var range = new DoubleRange(depthMin, depthMax);
                        if (range.IsWithin(position.Y))
                        {
                            var worldPosition = wellbore.Transform.ToWorld(position);
                            // For other tubing the offset is recomputed at the point's own depth,
                            // so a string whose offset changes along one item is tested where the
                            // cursor actually is.
                            xOffset = tubularString.Offsets.GetOffsetAtDepth(worldPosition.Y);
                            xOffset = wellbore.Transform.ToXWellbore(xOffset);
                            xMax = wellbore.Transform.ToDeltaXWellbore(tubularItem.InnerRadius) + xOffset;
                            xMin = wellbore.Transform.ToDeltaXWellbore(-tubularItem.InnerRadius) + xOffset;

                            var rangeX = new DoubleRange(xMin, xMax);
                            if (rangeX.IsWithin(position.X))
                                return (tubularString, false);
                        }
                    }
                }
            }
            return (null, false);
        }
    }
}
