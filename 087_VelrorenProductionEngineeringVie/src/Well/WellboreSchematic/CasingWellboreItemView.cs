/*
 * Draws a casing item that can be dragged onto the schematic and turned into a casing section.
 * When a dual-string well is being dragged in, or when no casing section exists yet, docking is
 * decided by this class's own hit test against the wellhead shape on the casing string, instead of
 * the base test. While such a drag is in progress, the top depth comes only from the mouse
 * position. Creating the item adds a uniquely named casing section inside a committed transaction.
 */
using Velroren.Ocean.UI.WellboreSchematic;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Common;
using System;
using System.Linq;
using System.Windows;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using WellHead = Velroren.Production.Engineering.Model.StandardDomain.WellHead;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    public class CasingWellboreItemView : Casing, ICreateWellStringItem
    {
        private double _topDepth;

        private WellHead wellHead;

        public override bool IsDocked
        {
            get
            {
                // The base test is used only when this is not a dual-string drag and casing
                // sections already exist; otherwise the wellhead hit test below decides.
                if (WellHead == null || !IsDragged || WellHead.TubingConfig != TubingConfigType.DualString)
                {
                    if (!IsFirstCasingSection)
                    {
                        return base.IsDocked;
                    }
                }

                if (!(Wellbore is OptimizedWellbore optWellbore))
                {
                    return base.IsDocked;
                }

                var casingString = optWellbore.Casing;

                if (casingString == null)
                {
                    return base.IsDocked;
                }

                // The wellhead drawn on the casing string is the target area for docking.
                var well = casingString.DownholeItems.OfType<Velroren.Ocean.UI.WellboreSchematic.WellHead>().FirstOrDefault();

                if (well == null)
                {
                    return base.IsDocked;
                }

                var point = DragReferencePoint;
                var depthFromPoint = Wellbore.Transform.ToDepth(point.Y);
                var xAxisFromPoint = Wellbore.Transform.ToXWellbore(point.X);

                // A point inside half the casing's primary OD is over the casing body, not the
                // wellhead, so it is rejected.
                if (Math.Abs(xAxisFromPoint) < casingString.PrimaryOD / 2)
                {
                    return false;
                }

                if (!IsPointWithinHorizontalRange(point, well))
                {
                    return false;
                }

                // The allowed depth window starts at the wellhead depth and is 10 units deep; with
                // a wellhead at 0 it spans 0 to 10.
                var depthRange = new DoubleRange(WellHead.WellheadDepth, WellHead.WellheadDepth + 10);
                if (!depthRange.IsWithin(depthFromPoint))
                {
                    return false;
                }

                // Reading IsDocked has side effects: a successful check attaches the item to the
                // casing string and connects it below the wellbore root.
                WellboreItemsHelper.SetTubularString(this, casingString);
                ConnectedAbove = Wellbore.Root;

                return true;
            }
        }

        /// <summary>
        /// Both edges of the wellhead's bounds count as inside.
        /// </summary>
        private bool IsPointWithinHorizontalRange(Point position, Velroren.Ocean.UI.WellboreSchematic.WellHead well)
        {
            if (position.X < well.Location.X)
            {
                return false;
            }

            if (position.X > well.Location.X + well.Bounds.Width)
            {
                return false;
            }

            return true;
        }

        public override double TopDepth
        {
            get => _topDepth;
            set
            {
                // During a dual-string drag, new values are ignored so that base drag logic cannot
                // overwrite the depth set in UpdateDragLocation.
                if (IsDualString && IsDragged)
                {
                    return;
                }

                _topDepth = value;
            }
        }

        protected override void UpdateDragLocation(Point ptMouse)
        {
            base.UpdateDragLocation(ptMouse);
            // While dragging, the length is fixed at 20000 and the top depth follows the mouse Y.
            // Writing the field directly skips the setter's guard.
            Length = 20000;
            _topDepth = Wellbore.Transform.ToDepth(ptMouse.Y);
        }

        protected override bool CanCreateHotSpot(BaseWellboreItem dragItem)
        {
            if (!IsDualString)
            {
                return base.CanCreateHotSpot(dragItem);
            }

            // In dual-string wells, being docked by the wellhead test is also enough to show hot
            // spots.
            return base.CanCreateHotSpot(dragItem) || IsDocked;
        }

        protected override bool CanShowTopHotSpot()
        {
            return IsDocked;
        }

        public WellHead WellHead
        {
            get => wellHead;
            set
            {
                wellHead = value;
                if (wellHead != null)
                {
                    // IsFirstCasingSection is recomputed only when WellHead is assigned. It is
                    // true while the default borehole's casing well string has no sections.
                    IsFirstCasingSection = !wellHead.DefaultBorehole.CasingWellString.Sections.Any();
                }
            }
        }

        private bool IsFirstCasingSection { get; set; }

        public bool IsInTailPipe { get; set; }

        private bool IsDualString => WellHead != null && WellHead.DefaultBorehole.HasDualStringTubingSection;

        public ModelItem CreateWellStringItem(WellString wellString)
        {
            TubingSection section;
            using (var transaction = NuDataManager.NewTransaction())
            {
                // The name is based on the casing section type string and made unique against the
                // borehole's existing casing section names.
                var sectionName =
                    DataHelper.GetUniqueName(CoreStrings.SectionType_Casing,
                        wellString.Borehole.GetExistingCasingSectionNames(), false);

                section = wellString.CreateCasingSection(sectionName, TopDepth);

                // For a concentric section, the cement top is set to the section's top measured
                // depth, so a new section starts fully cemented.
                section.InitializeTubularSection(wellString, false, SectionType.Concentric);
                if (section.SectionType == SectionType.Concentric)
                {
                    section.InsideTransaction(_ => { section.CementTop = section.TopMeasuredDepth; });
                }

                transaction.Commit();
            }

            return section;
        }

        /// <summary>
        /// Any well string may receive a casing section.
        /// </summary>
        public bool CanCreateItem(WellString wellString)
        {
            return true;
        }
    }
}
