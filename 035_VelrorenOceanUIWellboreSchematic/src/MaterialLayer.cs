/*
 * Holds the materials of one tubular string in an external and an internal collection and presents
 * them, together with a background drawing visual, as the visual children of a single element. The
 * child order sets the drawing order: external materials first, then the background, then internal
 * materials, so internal materials paint over the background and the background paints over
 * external ones. Each layout pass forces every material to remeasure and rebuild its drawing.
 * AfterAddChild and BeforeRemoveChild update the logical and visual trees and invalidate the
 * wellbore model.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Media;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Render the individual Materials in the Z Order specified.
    /// </summary>
    internal class MaterialLayer : FrameworkElement
    {
        private DrawingVisual backgroundVisual = new DrawingVisual();
        private MaterialCollection internalMaterials;
        private MaterialCollection externalMaterials;
        private TubularString tubularString;

        internal MaterialLayer(TubularString ts)
        {
            tubularString = ts;
            externalMaterials = new MaterialCollection(tubularString);
            internalMaterials = new MaterialCollection(tubularString);
            AddLogicalChild(backgroundVisual);
            AddVisualChild(backgroundVisual);
        }

        internal MaterialCollection ExternalMaterials
        {
            get
            {
                return externalMaterials;
            }
        }

        internal MaterialCollection InternalMaterials
        {
            get
            {
                return internalMaterials;
            }
        }

        internal DrawingVisual BackgroundVisual
        {
            get
            {
                return backgroundVisual;
            }
        }

        protected override int VisualChildrenCount
        {
            get
            {
                return externalMaterials.Count + internalMaterials.Count + 1;
            }
        }

        protected override IEnumerator LogicalChildren
        {
            get
            {
                return LogicalChildrenHelper.GetEnumerator(this);
            }
        }

        /// <summary>
        /// Example with 2 external and 3 internal materials: indices 0 and 1 are external, 2 is the
        /// background, and 3 to 5 map to internal indices 0 to 2 after subtracting 2 and then 1.
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            if (index < externalMaterials.Count)
            {
                return externalMaterials[index];
            }

            index -= externalMaterials.Count;
            if (index < 1)
            {
                return backgroundVisual;
            }

            index--;
            return internalMaterials[index];
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (Material material in externalMaterials)
            {
                // Invalidating first makes Measure run again even when the available size is
                // unchanged, a case layout would otherwise skip.
                material.InvalidateMeasure();
                material.Measure(availableSize);
            }

            foreach (Material material in internalMaterials)
            {
                material.InvalidateMeasure();
                material.Measure(availableSize);
            }

            // The layer reports the base element's desired size, not a size taken from its
            // materials.
            return base.MeasureOverride(availableSize);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (Material material in externalMaterials)
            {
                // Bounds and drawing are rebuilt before the visual is invalidated, so the next
                // render uses the new geometry. Each material is arranged at the origin with its
                // desired size.
                material.UpdateBounds();
                material.UpdateDrawing();
                material.InvalidateVisual();
                material.Arrange(new Rect(material.DesiredSize));
            }

            foreach (Material material in internalMaterials)
            {
                material.UpdateBounds();
                material.UpdateDrawing();
                material.InvalidateVisual();
                material.Arrange(new Rect(material.DesiredSize));
            }

            return finalSize;
        }

        internal void AfterAddChild(Material material)
        {
            // Membership in the external collection decides IsOutside, so this must run after the
            // material is already in its collection.
            material.IsOutside = externalMaterials.Contains(material);
            AddLogicalChild(material);
            AddVisualChild(material);
            if (tubularString.Wellbore == null)
            {
                return;
            }

            tubularString.Wellbore.InvalidateModel();
        }

        internal void BeforeRemoveChild(Material material)
        {
            RemoveVisualChild(material);
            RemoveLogicalChild(material);
            // The tubular string and top depth are recorded before the material leaves, so they
            // can still be read after removal.
            material.PreviouslyDockedToTubularString = material.TubularString;
            material.PreviousDepth = material.TopDepth;

            material.SetPrevDimension();

            if (tubularString.Wellbore == null)
            {
                return;
            }

            tubularString.Wellbore.InvalidateModel();
        }
    }
}
